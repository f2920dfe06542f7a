using VpxConfigurator.Connection;
using VpxConfigurator.Log;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// Restores the VP-X's settings from a settings file with VpxConnection.RestoreSettings, showing
    /// its progress; without UserConfirmation it closes by itself when done.
    /// </summary>
    public class RestoreSettingsDialog : SettingsProgressDialog
    {
        private string _fileName;
        private int _progress;

        public RestoreSettingsDialog(string fileName)
            : base("Restore Settings", "Restoring settings...")
        {
            _fileName = fileName;
            UserConfirmation = true;
        }

        public bool UserConfirmation
        {
            get { return !_closeWhenDone; }
            set { _closeWhenDone = !value; }
        }

        protected override string run()
        {
            string message;
            _connection.RestoreSettingsProgress += restoreSettingsProgress;
            try
            {
                Error = !_connection.RestoreSettings(_fileName, out message);
            }
            finally
            {
                _connection.RestoreSettingsProgress -= restoreSettingsProgress;
            }
            Logger.Log(Error ? LogLevel.ERROR : LogLevel.INFO, "restore settings from " + _fileName + ": " + message);
            return Error ? "Restore settings failed: " + message : "Settings restored.";
        }

        // both callers connect again after a restore; closed after the owner's screens have refreshed (Mono re-enables them)
        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            ConnectionManager.Instance.Disconnect(_connection);
        }

        private void restoreSettingsProgress(object sender, string message)
        {
            _progress = System.Math.Min(_progress + 3, 98);
            reportProgress(_progress, message);
        }
    }
}
