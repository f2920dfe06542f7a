using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    public class SaveSettingsDialog : Form
    {
        public SaveSettingsDialog(string fileName)
        {
        }

        public bool Error { get; set; }
    }
}
