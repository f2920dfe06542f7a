/*
 * Shows the live state of each circuit of the connected VP-X and sends circuit commands. When the
 * control is shown and enabled, it builds one CircuitControl per configured circuit. A 500 ms
 * timer then copies the connection's device and fault status into the shared VpxState and onto
 * each control. A toggle or fault reset on a control raises an event, which this screen turns into
 * a PowerCircuit or ResetFault call on the connection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxLink;
using VpxLink.Configuration;
using VpxLink.Message;
using VpxConfigurator.Connection;
using VpxConfigurator.State;
using PowerState = VpxLink.PowerState;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// The Device Status / Control screen: a CircuitControl for each circuit of the connected VP-X,
    /// showing whether it is on, its current and its fault; it powers a circuit on or off and
    /// resets a fault.
    /// </summary>
    public class CircuitStatus : UserControl
    {
        public CircuitStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The controls are rebuilt every time the screen is shown, so they follow the circuit list
        /// the connection holds at that moment. Hiding the screen only stops the timer.
        /// </summary>
        private void visibleChanged(object sender, EventArgs e)
        {
            if (Enabled && Visible)
            {
                createCircuitControls();
                statusTimer.Start();
            }
            else
            {
                statusTimer.Stop();
            }
        }

        private void createCircuitControls()
        {
            while (circuitsPanel.Controls.Count > 0) circuitsPanel.Controls[0].Dispose();     // disposing takes each out of the panel
            // With no connection the panel stays empty, and later timer ticks fail inside
            // updateStatus and are swallowed by statusTimerTick.
            try
            {
                VpxConnection connection = ConnectionManager.Instance.Connection();
                foreach (CircuitConfiguration configuration in connection.Configuration.CircuitConfigurations)
                {
                    CircuitControl circuitControl = new CircuitControl(configuration.Id);
                    circuitControl.AutoSize = true;
                    circuitControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    circuitControl.Name = configuration.Id.ToString();
                    circuitControl.CircuitName = configuration.DisplayName;
                    circuitControl.CircuitEnabled = configuration.Enabled;
                    // Both handlers cast sender to CircuitControl to read its CircuitId.
                    circuitControl.CircuitStateChange += new EventHandler(circuitStateChanged);
                    circuitControl.ResetFault += new EventHandler(resetFault);
                    circuitsPanel.Controls.Add(circuitControl);
                }
                // Fills the new controls at once instead of waiting up to 500 ms for the first
                // tick.
                updateStatus();
            }
            catch (System.InvalidOperationException)
            {
                // the connection is not established
            }
        }

        private void statusTimerTick(object sender, EventArgs e)
        {
            try
            {
                updateStatus();
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// Every circuit in one pass is filled from the same status messages. A circuit with no
        /// fault entry (null) counts as FaultCode.None. The on/off state is written into VpxState
        /// first and then read back from it, while current and fault come straight from the
        /// messages.
        /// </summary>
        private void updateStatus()
        {
            VpxConnection connection = ConnectionManager.Instance.Connection();
            DeviceStatusMessage deviceStatus = connection.DeviceStatus;
            FaultStatusMessage faultStatus = connection.FaultStatus;
            VpxState state = connection.State;

            foreach (CircuitControl circuitControl in circuitsPanel.Controls)
            {
                CircuitId id = circuitControl.CircuitId;
                CircuitFault fault = faultStatus.getFault(id);
                FaultCode faultCode = fault == null ? FaultCode.None : fault.Code;
                FaultState faultState;
                // When the name matches no FaultState member, TryParse returns false and leaves
                // faultState at its default value.
                Enum.TryParse(faultCode.ToString(), out faultState);     // the breaker faults; a flap or trim fault has no fault state

                state.CircuitSetPowerState(id, deviceStatus.getDeviceStatus(id) ? PowerState.On : PowerState.Off);
                state.CircuitSetFaultState(id, faultState);

                circuitControl.On = state.CircuitPowerState(id) == PowerState.On;
                circuitControl.Current = deviceStatus.getDeviceCurrent(id);
                circuitControl.Fault = faultCode;
            }
        }

        /// <summary>
        /// Overwritten by the next poll: updateStatus sets On from what the device status reports.
        /// </summary>
        private void circuitStateChanged(object sender, EventArgs e)
        {
            CircuitControl circuitControl = (CircuitControl)sender;
            try
            {
                ConnectionManager.Instance.Connection().PowerCircuit(circuitControl.CircuitId, circuitControl.On);
            }
            catch (System.SystemException)
            {
            }
        }

        private void resetFault(object sender, EventArgs e)
        {
            CircuitControl circuitControl = (CircuitControl)sender;
            try
            {
                ConnectionManager.Instance.Connection().ResetFault(circuitControl.CircuitId);
            }
            catch (System.SystemException)
            {
            }
        }

        private FlowLayoutPanel circuitsPanel;
        private Timer statusTimer;

        private void InitializeComponent()
        {
            this.circuitsPanel = new FlowLayoutPanel();
            this.statusTimer = new Timer();
            this.SuspendLayout();
            this.circuitsPanel.Dock = DockStyle.Fill;
            this.circuitsPanel.FlowDirection = FlowDirection.TopDown;
            this.circuitsPanel.Name = "circuitsPanel";
            this.statusTimer.Interval = 500;
            this.statusTimer.Tick += new EventHandler(this.statusTimerTick);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.circuitsPanel);
            this.Name = "CircuitStatus";
            this.Size = new Size(595, 505);
            this.VisibleChanged += new EventHandler(this.visibleChanged);
            this.ResumeLayout(false);
        }
    }
}
