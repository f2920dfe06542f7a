/*
 * Hosts a set of screens stacked in one work area and shows one at a time, chosen by its Tag
 * string. After the designer code builds them, the constructor lists them, docks each to fill the
 * area and shows the circuit configuration screen. Display shows the screen whose Tag matches and
 * hides every other one.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    public partial class WorkAreaControl : System.Windows.Forms.UserControl
    {

        public CircuitConfigurationControl circuitConfigurationControl;
        public SystemConfigurationControl systemConfigurationControl;
        public WigWagConfigurationControl wigWagConfigurationControl;
        public PitchTrimControl pitchTrimControl;
        public RollTrimControl rollTrimControl;
        public FlapControl flapControl;
        public SystemStatusControl systemStatusControl;
        public SimulatedDataControl simulatedDataControl;
        public LogControl logControl;
        public CircuitStatus circuitStatus;
        public TesterControl testerControl;

        /// <summary>
        /// Display looks only through this list, so a screen not added here is never shown or
        /// hidden by it.
        /// </summary>
        private List<UserControl> _controls = new List<UserControl>();

        public WorkAreaControl()
        {
            InitializeComponent();
            // InitializeComponent must run first, since these fields are null until it creates the
            // screens.
            _controls.Add(this.circuitConfigurationControl);
            _controls.Add(this.systemConfigurationControl);
            _controls.Add(this.wigWagConfigurationControl);
            _controls.Add(this.pitchTrimControl);
            _controls.Add(this.rollTrimControl);
            _controls.Add(this.flapControl);
            _controls.Add(this.systemStatusControl);
            _controls.Add(this.simulatedDataControl);
            _controls.Add(this.logControl);
            _controls.Add(this.circuitStatus);
            _controls.Add(this.testerControl);
            // Mono scales a screen's fields but not the screen: fill the work area instead
            Dock = DockStyle.Fill;
            foreach (UserControl userControl in _controls) userControl.Dock = DockStyle.Fill;

            // Unknown tags match nothing, so every screen ends up hidden.
            Display("CircuitConfigurationControl");
        }

        public void Display (string tag)
        {
            // Only show the one User Control
            foreach (UserControl userControl in _controls)
            {
                // Each listed screen needs a non-null Tag; the match is exact and case-sensitive.
                if (userControl.Tag.ToString() == tag)
                {
                    userControl.Show();
                }
                else
                {
                    userControl.Hide();
                }
            }
        }
    }
}
