/*
 * Shows one remote circuit as a user control: its name on a check box, its current in an amps
 * label and any fault on a reset button with an error provider and tooltip. A user toggle raises
 * CircuitStateChange and opens a pending window in which On assignments are dropped. The reset
 * button raises ResetFault. CircuitEnabled gates the control, and each Fault assignment reapplies
 * it to the check box.
 */
using System;
using System.Windows.Forms;
using VpxLink;
using VpxLink.Message;

namespace VpxConfigurator.UserInterface
{
    public partial class CircuitControl : UserControl
    {
        private CircuitId _id;
        private string _name;
        private float _current;
        private FaultCode _fault;
        private bool _enabled;

        /// <summary>
        ///  pendingRequest implements a few seconds wait time before taking updated 
        /// values of the remote device, so that the user receives a direct response 
        /// to their pressing the on / off switch.
        /// </summary>
        private bool _requestPending;
        /// <summary>
        /// Counts the On assignments dropped since the last user toggle; the On setter compares it
        /// with 10.
        /// </summary>
        private int _requestCounter;

        /// <summary>
        /// Raised with this control as sender after the check box changes, so handlers can read
        /// CircuitId and On.
        /// </summary>
        public EventHandler CircuitStateChange;
        public EventHandler ResetFault;

        public CircuitControl(CircuitId id)
        {
            InitializeComponent();

            _id = id;
            Fault = FaultCode.None;
            Current = 0.0f;
            // Runs after Fault = None, which set the check box from CircuitEnabled; a later Fault
            // of None can enable the check box again for an enabled circuit.
            circuitCheckBox.Enabled = false;   // don't allow pilots to control the circuit on / off
        }

        public CircuitId CircuitId
        {
            get { return _id; }
            set { _id = value; }
        }

        public string CircuitName
        {
            get { return _name; }
            set
            {
                _name = value;
                circuitCheckBox.Text = _name;
            }
        }

        public bool On
        {
            get { return circuitCheckBox.Checked; }
            set
            {
                // Example: right after a toggle the counter is 0; the next ten assignments raise
                // it to 1 through 10 and are dropped, and the eleventh is applied and ends the
                // window.
                if (_requestPending)
                {
                    ++_requestCounter;
                    if (_requestCounter <= 10)
                    {
                        return;
                    }
                }
                circuitCheckBox.Checked = value;
                _requestPending = false;
                _requestCounter = 0;
            }
        }

        public float Current
        {
            get { return _current; }
            set
            {
                _current = value;
                // Uses one decimal in the current culture, so 12.34 shows as "12.3A".
                string current = String.Format("{0:0.0}", _current);
                ampsValueLabel.Text = current + "A";
            }
        }

        public FaultCode Fault
        {
            get { return _fault; }
            set
            {
                _fault = value;
                resetButton.Text = FaultCodeHelper.FaultString(_fault);
                // Any fault blocks the switch; clearing it restores the switch from CircuitEnabled
                // rather than enabling it unconditionally.
                if (_fault == FaultCode.None)
                {
                    resetButton.Enabled = false;
                    errorProvider.SetError(resetButton, "");
                    resetFaultToolTip.SetToolTip(resetButton, "");
                    circuitCheckBox.Enabled = CircuitEnabled;
                }
                else
                {
                    resetButton.Enabled = true;
                    resetFaultToolTip.SetToolTip(resetButton, "Press button to reset device fault");
                    // The short text from FaultCodeHelper.FaultString goes on the button, and the
                    // longer text from getErrorString goes on the error icon.
                    errorProvider.SetError(resetButton, getErrorString(_fault));
                    circuitCheckBox.Enabled = false;
                }
            }
        }

        private void circuitOnOffStateChanged(object sender, EventArgs e)
        {
            // Opens the window read by the On setter, restarting the count even if a window is
            // already open.
            _requestPending = true;
            _requestCounter = 0;
            if (CircuitStateChange != null)
            {
                CircuitStateChange(this, new EventArgs());
            }
        }

        private void resetFault(object sender, EventArgs e)
        {
            if (ResetFault != null)
            {
                ResetFault(this, new EventArgs());
            }
        }

        private string getErrorString(FaultCode fault)
        {
            // Device fault messages include _name, so a fault shown before CircuitName is set
            // names no device; flap and trim messages name none anyway.
            switch (fault)
            {
                case FaultCode.None:
                    return "No fault";

                case FaultCode.ShortCircuit:
                    return "A short circuit occurred on device \"" + _name + "\"";

                case FaultCode.OverCurrent:
                    return "An over-current fault occurred on device \"" + _name + "\"";

                case FaultCode.CurrentFault:
                    return "No current was detected for device \"" + _name + "\" (current fault)";

                case FaultCode.OverVoltage:
                    return "An over-voltage fault was detected for device \"" + _name + "\"";

                //
                // flap faults
                //
                case FaultCode.FlapRunaway:
                    return "A flap runaway condition has occurred";

                case FaultCode.FlapSwitchDisable:
                    return "A flap switch was active at system start and both flap switches have been disabled";

                case FaultCode.FlapActive:
                    return "The flap fault could not be reset because a flap switch is still active";

                //
                // trim faults
                //
                case FaultCode.TrimRunaway:
                    return "A trim runaway condition has occurred";

                case FaultCode.TrimSwitchDisable:
                    return "A trim switch was active at system start and both trim switches have been disabled";

                case FaultCode.TrimActive:
                    return "The trim fault could not be reset because a trim switch is still active";


                default:
                    return "A fault has occurred";
            }
        }

        public bool CircuitEnabled
        {
            get
            {
                // default circuits are not enabled
                if (_id == CircuitId.NoCircuit || _id == CircuitId.WigWagSpec || _id == CircuitId.LastCircuitId || _id == CircuitId.Unknown)
                {
                    return false;
                }

                // battery circuit is always enabled
                else if (_id == CircuitId.Starter)
                {
                    return true;
                }

                else
                {
                    return _enabled;
                }
            }
            set
            {
                // For these ids the setter returns before changing _enabled or the control, so the
                // current Enabled state is kept.
                if (_id == CircuitId.NoCircuit || _id == CircuitId.WigWagSpec || _id == CircuitId.LastCircuitId || _id == CircuitId.Unknown)
                {
                    return;
                }

                // battery circuit is always enabled
                else if (_id == CircuitId.Starter)
                {
                    _enabled = true;
                }

                else
                {
                    _enabled = value;
                }

                // Disabling the UserControl also disables its children; the check box's own
                // Enabled is only recomputed on the next Fault assignment.
                this.Enabled = _enabled;
                ampsValueLabel.Enabled = _enabled;
            }
        }
    }
}
