using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    public class TesterControl : UserControl
    {
    }
}
