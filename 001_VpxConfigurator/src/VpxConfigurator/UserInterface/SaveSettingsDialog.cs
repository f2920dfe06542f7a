using System.IO;
using VpxConfigurator.Log;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// Saves the VP-X's settings, read fresh from it, to a settings file (before a firmware update),
    /// and closes when done.
    /// </summary>
    public class SaveSettingsDialog : SettingsProgressDialog
    {
        private string _fileName;

        public SaveSettingsDialog(string fileName)
            : base("Save Settings", "Saving settings...")
        {
            _fileName = fileName;
            _closeWhenDone = true;
        }

        protected override string run()
        {
            reportProgress(10, "Reading settings from the VP-X...");
            _connection.UpdateCircuitConfigurations();      // before a firmware update the circuits are not yet downloaded
            using (FileStream fileStream = new FileStream(_fileName, FileMode.Create))
            {
                _connection.SaveSettings(fileStream);
            }
            Logger.Log(LogLevel.INFO, "settings saved to " + _fileName);
            return "Settings saved.";
        }
    }
}
