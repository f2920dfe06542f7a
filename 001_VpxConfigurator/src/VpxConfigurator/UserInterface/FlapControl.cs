using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    public class FlapControl : UserControl
    {
    }
}
