using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    public class SimulatedDataControl : UserControl
    {
    }
}
