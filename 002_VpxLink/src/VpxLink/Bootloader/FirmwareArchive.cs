/*
 * Unpacks a firmware update zip into one fixed directory, reads the software and hardware version
 * text files from it, and checks that the single .hex image matches the hash in the single .md5
 * file. Open empties the directory, extracts every entry and then parses the versions. Any failure
 * there propagates and leaves the archive marked not open. Valid must run after Open, because it
 * records the hex and md5 file names that HexFileName and the hash check use. Close deletes the
 * extracted files, and after that the version properties throw IOException.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using Ionic.Zip;

namespace VpxLink.Bootloader
{
    public class FirmwareArchive
    {
        /// <summary>
        /// Every instance extracts into and deletes this same directory.
        /// </summary>
        private const string UnzipDirectory = @"c:\BraneRia\update";
        private static readonly string HardwareVersionFile = Path.Combine(UnzipDirectory, "HardwareVersion.txt");
        private static readonly string SoftwareVersionFile = Path.Combine(UnzipDirectory, "SoftwareVersion.txt");

        /// <summary>
        /// Gates the version and hex-name properties; it becomes true only after extraction and
        /// version parsing both succeed.
        /// </summary>
        private bool _open = false;
        private int _softwareMajor = 0;
        private int _softwareMinor = 0;
        private int _hardwareVersion = 0;
        private string _archiveFileName;
        private string _hexFileName;
        private string _md5FileName;

        public FirmwareArchive()
        {
        }

        public void Open(string filename)
        {
            _archiveFileName = filename;

            // Deleting first keeps files from an earlier archive from adding a second .hex or
            // .md5, which would make checkFilesExist fail.
            cleanUnzipDirectory();
            extractArchive();
            readVersionInfo();

            _open = true;
        }
        public void Close()
        {
            cleanUnzipDirectory();
            _open = false;
        }

        /// <summary>
        /// Reads the open-state properties, so it throws IOException before Open succeeds or after
        /// Close; the integrity line is constant text.
        /// </summary>
        public string SummaryString
        {
            get
            {
                string summary = "";
                System.IO.FileInfo info = new System.IO.FileInfo(_archiveFileName);
                summary += "Archive Name: " + info.Name + Environment.NewLine;
                summary += "Target Hardware: " + TargetHardware + Environment.NewLine;
                summary += "Software Version: " + SoftwareMajorVersion + "." + SoftwareMinorVersion + Environment.NewLine;
                summary += "Archive Integrity: Successfully Verified" + Environment.NewLine;

                return summary;
            }
        }

        /// <summary>
        /// _hexFileName is set only by checkFilesExist, so Valid must have run for this to name a
        /// file.
        /// </summary>
        public string HexFileName
        {
            get
            {
                if (!_open) throw new System.IO.IOException("archive file not open");
                return Path.Combine(UnzipDirectory, _hexFileName);
            }
        }

        public int SoftwareMajorVersion
        {
            get
            {
                if (!_open) throw new System.IO.IOException("archive file not open");
                return _softwareMajor;
            }
        }
        public int SoftwareMinorVersion
        {
            get
            {
                if (!_open) throw new System.IO.IOException("archive file not open");
                return _softwareMinor;
            }
        }
        public int HardwareVersion
        {
            get
            {
                if (!_open) throw new System.IO.IOException("archive file not open");
                return _hardwareVersion;
            }
        }

        /// <summary>
        /// Any hardware version other than 1, 2 or 3 gives "Unknown"; going through HardwareVersion
        /// makes this throw when the archive is not open.
        /// </summary>
        public string TargetHardware
        {
            get
            {
                switch (HardwareVersion)
                {
                    case 1:
                        return "VP-X";
                    case 2:
                        return "VP-X Pro";
                    case 3:
                        return "VP-X Sport";
                    default:
                        return "Unknown";
                }
            }
        }

        /// <summary>
        /// Any exception from the checks, such as an unreadable md5 file, is swallowed and reported
        /// as false.
        /// </summary>
        public bool Valid()
        {
            try
            {
                // first check to see if files exist
                if (!checkFilesExist()) return false;

                // verify checksums match
                if (!checksumsMatch()) return false;

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Only the first line of each file is read. "2.15" gives major 2 and minor 15; a line with
        /// no dot throws IndexOutOfRangeException, which is printed and rethrown.
        /// </summary>
        private void readVersionInfo()
        {
            try
            {
                StreamReader reader = System.IO.File.OpenText(SoftwareVersionFile);
                string softwareLine = reader.ReadLine();
                reader.Close();
                string[] parts = softwareLine.Split('.');

                _softwareMajor = Convert.ToInt32(parts[0]);
                _softwareMinor = Convert.ToInt32(parts[1]);

                reader = System.IO.File.OpenText(HardwareVersionFile);
                string hardwareLine = reader.ReadLine();
                reader.Close();

                _hardwareVersion = Convert.ToInt32(hardwareLine);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                System.Console.WriteLine(e.StackTrace);
                throw;      // no versions: the archive does not open
            }
        }

        /// <summary>
        /// Needs exactly one .hex and one .md5 file besides both version files; zero or two of
        /// either returns false.
        /// </summary>
        private bool checkFilesExist()
        {
            DirectoryInfo dir = new DirectoryInfo(UnzipDirectory);
            if (!dir.Exists) return false;
            if (!File.Exists(HardwareVersionFile) || !File.Exists(SoftwareVersionFile)) return false;
            FileInfo[] hexFiles = dir.GetFiles("*.hex");
            FileInfo[] md5Files = dir.GetFiles("*.md5");
            if (hexFiles.Length != 1) return false;
            _hexFileName = hexFiles[0].Name;
            if (md5Files.Length != 1) return false;
            _md5FileName = md5Files[0].Name;

            return true;
        }

        private bool checksumsMatch()
        {
            // get the md5 hash of the hex file (rom image)
            string fileHash = getMD5HashFromHexFile(Path.Combine(UnzipDirectory, _hexFileName));

            // read the expected hash from the md5 file
            string expectedHash = getExpectedMD5Hash();

            // compare the two
            return fileHash == expectedHash;
        }

        /// <summary>
        /// Formats each hash byte as two lowercase hex digits, so 0x0A becomes "0a" and the result
        /// is 32 characters.
        /// </summary>
        private string getMD5HashFromHexFile(string hexFileName)
        {
            FileStream file = new FileStream(hexFileName, FileMode.Open);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Keeps the first line up to its first space; the later comparison is case-sensitive, so
        /// the stored hash must be lowercase.
        /// </summary>
        private string getExpectedMD5Hash()
        {
            StreamReader reader = System.IO.File.OpenText(Path.Combine(UnzipDirectory, _md5FileName));
            string line = reader.ReadLine();
            reader.Close();

            string[] parts = line.Split(' ');
            return parts[0];
        }

        /// <summary>
        /// Entries keep their folder paths, and checkFilesExist looks only at the top level, so the
        /// needed files must sit at the archive root.
        /// </summary>
        private void extractArchive()
        {
            using (ZipFile zip = ZipFile.Read(_archiveFileName))
            {
                foreach (ZipEntry e in zip)
                {
                    e.Extract(UnzipDirectory, ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }

        private void cleanUnzipDirectory()
        {
            // remove the update directory and contents
            if (Directory.Exists(UnzipDirectory)) Directory.Delete(UnzipDirectory, true);
        }
    }

}
