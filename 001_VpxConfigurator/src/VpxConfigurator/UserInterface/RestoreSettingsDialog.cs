using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    public class RestoreSettingsDialog : Form
    {
        public RestoreSettingsDialog(string fileName)
        {
        }

        public bool Error { get; set; }
        public bool UserConfirmation { get; set; }
    }
}
