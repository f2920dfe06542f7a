/*
 * Edits a SimulatedData object through five rows, each with a text box and a Valid check box, plus
 * a send check box. Whenever the control becomes visible and enabled, it takes the connection's
 * object, keeping its current one if that fails, and copies the object into the controls. After
 * that, every text or check change writes straight back into that object. A flag raised during the
 * copy keeps those writes from running while the controls are being filled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxConfigurator.Connection;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// The Simulated Data screen: edits the connection's SimulatedData (airspeed, ground speed,
    /// altitude, fuel pressure and RPM, each with its valid flag), which the main window sends to
    /// the VP-X while Send Data is on.
    /// </summary>
    public class SimulatedDataControl : UserControl
    {
        /// <summary>
        /// Starts as a private instance, so the screen can show and edit values before any
        /// connection's object replaces it.
        /// </summary>
        private SimulatedData _simulatedData = new SimulatedData();
        private bool _updatingDisplay;

        public SimulatedDataControl()
        {
            InitializeComponent();
        }

        private void visibleChanged(object sender, EventArgs e)
        {
            if (Enabled && Visible)
            {
                try
                {
                    // On InvalidOperationException the previous object is kept and is still shown
                    // below.
                    _simulatedData = ConnectionManager.Instance.Connection().SimulatedData;
                }
                catch (System.InvalidOperationException)
                {
                    // the connection is not established
                }
                updateDisplay();
            }
        }

        private void updateDisplay()
        {
            // Setting Text and Checked fires valueChanged for each control, and each such call
            // would read every control and store it. Without the flag, the first field set would
            // write the other controls' old values into the object before they were shown.
            _updatingDisplay = true;
            airSpeedTextBox.Text = _simulatedData.AirSpeed.ToString();
            airSpeedValidCheckBox.Checked = _simulatedData.AirSpeedValid;
            groundSpeedTextBox.Text = _simulatedData.GroundSpeed.ToString();
            groundSpeedValidCheckBox.Checked = _simulatedData.GroundSpeedValid;
            altitudeTextBox.Text = _simulatedData.Altitude.ToString();
            altitudeValidCheckBox.Checked = _simulatedData.AltitudeValid;
            fuelPressureTextBox.Text = _simulatedData.FuelPressure.ToString();
            fuelPressureValidCheckBox.Checked = _simulatedData.FuelPressureValid;
            rpmTextBox.Text = _simulatedData.Rpm.ToString();
            rpmValidCheckBox.Checked = _simulatedData.RpmValid;
            sendDataCheckBox.Checked = _simulatedData.SendData;
            _updatingDisplay = false;
        }

        // every change goes straight to the data the main window sends
        private void valueChanged(object sender, EventArgs e)
        {
            if (_updatingDisplay) return;

            // Each call reparses every field, not just the one that changed. Text that does not
            // parse, such as an empty box or "70000" in a 16-bit field, leaves the stored value as
            // it was, while the check boxes are always copied.
            int value;
            short value16;      // what the external data message carries in 16 bits
            if (short.TryParse(airSpeedTextBox.Text, out value16)) _simulatedData.AirSpeed = value16;
            if (short.TryParse(groundSpeedTextBox.Text, out value16)) _simulatedData.GroundSpeed = value16;
            if (int.TryParse(altitudeTextBox.Text, out value)) _simulatedData.Altitude = value;
            if (short.TryParse(fuelPressureTextBox.Text, out value16)) _simulatedData.FuelPressure = value16;
            if (short.TryParse(rpmTextBox.Text, out value16)) _simulatedData.Rpm = value16;
            _simulatedData.AirSpeedValid = airSpeedValidCheckBox.Checked;
            _simulatedData.GroundSpeedValid = groundSpeedValidCheckBox.Checked;
            _simulatedData.AltitudeValid = altitudeValidCheckBox.Checked;
            _simulatedData.FuelPressureValid = fuelPressureValidCheckBox.Checked;
            _simulatedData.RpmValid = rpmValidCheckBox.Checked;
            _simulatedData.SendData = sendDataCheckBox.Checked;
        }

        private GroupBox dataGroupBox;
        private TextBox airSpeedTextBox;
        private CheckBox airSpeedValidCheckBox;
        private TextBox groundSpeedTextBox;
        private CheckBox groundSpeedValidCheckBox;
        private TextBox altitudeTextBox;
        private CheckBox altitudeValidCheckBox;
        private TextBox fuelPressureTextBox;
        private CheckBox fuelPressureValidCheckBox;
        private TextBox rpmTextBox;
        private CheckBox rpmValidCheckBox;
        private CheckBox sendDataCheckBox;
        private ErrorProvider errorProvider;

        /// <summary>
        /// Builds one labelled row at height y and wires both of its controls to valueChanged; the
        /// check box is returned through the out parameter.
        /// </summary>
        private TextBox row(string name, string label, int y, int minimum, int maximum, out CheckBox valid)
        {
            dataGroupBox.Controls.Add(new Label { AutoSize = true, Location = new Point(15, y + 3), Text = label });
            TextBox value = new TextBox { Location = new Point(140, y), Name = name + "TextBox", Size = new Size(70, 20) };
            value.TextChanged += new EventHandler(this.valueChanged);
            value.Validating += delegate(object sender, CancelEventArgs e)
            {
                // Range checking on leaving the box goes to FlapControl.validate with this row's
                // limits and message. It is separate from valueChanged, which has already stored
                // or skipped the value during typing.
                FlapControl.validate(errorProvider, value, minimum, maximum, label + " must be between " + minimum + " and " + maximum, e);
            };
            valid = new CheckBox { AutoSize = true, Location = new Point(230, y + 2), Name = name + "ValidCheckBox", Text = "Valid" };
            valid.CheckedChanged += new EventHandler(this.valueChanged);
            dataGroupBox.Controls.Add(value);
            dataGroupBox.Controls.Add(valid);
            return value;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dataGroupBox = new GroupBox { Location = new Point(10, 10), Size = new Size(340, 190), Text = "Simulated Data" };
            this.errorProvider = new ErrorProvider { ContainerControl = this };
            this.airSpeedTextBox = row("airSpeed", "Indicated Airspeed", 25, short.MinValue, short.MaxValue, out this.airSpeedValidCheckBox);
            this.groundSpeedTextBox = row("groundSpeed", "Ground Speed", 55, short.MinValue, short.MaxValue, out this.groundSpeedValidCheckBox);
            this.altitudeTextBox = row("altitude", "Altitude", 85, int.MinValue, int.MaxValue, out this.altitudeValidCheckBox);
            this.fuelPressureTextBox = row("fuelPressure", "Fuel Pressure", 115, short.MinValue, short.MaxValue, out this.fuelPressureValidCheckBox);
            this.rpmTextBox = row("rpm", "RPM", 145, short.MinValue, short.MaxValue, out this.rpmValidCheckBox);
            this.sendDataCheckBox = new CheckBox { AutoSize = true, Location = new Point(20, 215), Name = "sendDataCheckBox", Text = "Send Data to VP-X" };
            this.sendDataCheckBox.CheckedChanged += new EventHandler(this.valueChanged);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGroupBox);
            this.Controls.Add(this.sendDataCheckBox);
            this.Name = "SimulatedDataControl";
            this.Size = new Size(595, 505);
            this.VisibleChanged += new EventHandler(this.visibleChanged);
            this.ResumeLayout(false);
        }
    }
}
