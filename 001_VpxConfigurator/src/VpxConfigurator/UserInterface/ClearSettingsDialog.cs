using VpxConfigurator.Log;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// Clears the VP-X's settings (an EEPROM erase), back to its factory values.
    /// </summary>
    public class ClearSettingsDialog : SettingsProgressDialog
    {
        public ClearSettingsDialog()
            : base("Clear Settings", "Clearing settings...")
        {
        }

        protected override string run()
        {
            reportProgress(30, "Clearing settings...");
            _connection.ClearSettings();
            Logger.Log(LogLevel.INFO, "settings cleared");
            return "Settings cleared. The VP-X now holds its factory settings.";
        }
    }
}
