/*
 * Keeps the user's name and tail number in a two-line text file under the per-user application
 * data folder. The constructor reads the file once, and each property setter writes both values
 * back, so the file always holds the latest pair.
 */
using System;
using System.IO;

namespace VpxConfigurator.Admin
{
    /// <summary>
    /// The user's name and tail number, kept per user between runs.
    /// </summary>
    public class UserInformation
    {
        private static readonly string FileName = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BraneRia", "UserInformation.txt");

        private string _name = "";
        private string _tailNumber = "";

        public UserInformation()
        {
            if (File.Exists(FileName))
            {
                string[] lines = File.ReadAllLines(FileName);
                // A file with fewer than two lines is ignored, which leaves both values empty, so
                // UserInformationExists stays false.
                if (lines.Length >= 2)
                {
                    _name = lines[0];
                    _tailNumber = lines[1];
                }
            }
        }

        public bool UserInformationExists
        {
            get { return _name.Length > 0 && _tailNumber.Length > 0; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; save(); }
        }

        public string TailNumber
        {
            get { return _tailNumber; }
            set { _tailNumber = value; save(); }
        }

        private void save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllLines(FileName, new string[] { _name, _tailNumber });
        }
    }
}
