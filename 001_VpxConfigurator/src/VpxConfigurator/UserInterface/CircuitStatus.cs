using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    public class CircuitStatus : UserControl
    {
    }
}
