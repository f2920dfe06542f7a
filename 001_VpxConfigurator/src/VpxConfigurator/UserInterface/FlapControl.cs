/*
 * Edits the VP-X's flaps configuration and shows the flaps status while the screen is visible. On
 * showing, the connection's flaps settings are refreshed, kept as a baseline in _flapConfiguration
 * and _advancedSettings, and written onto the form. Update sends the form's values and then reads
 * the baseline again. On hiding, the form is compared with the baseline and the user is offered a
 * save if they differ. One 250 ms timer polls the flaps status, and another repeats a move command
 * while a move button is held.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxLink;
using VpxLink.Configuration;
using VpxLink.Message;
using VpxConfigurator.Connection;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// The Flaps Configuration screen: the flaps settings and advanced settings, the flaps status,
    /// moving the flaps and resetting a flaps fault.
    /// </summary>
    public class FlapControl : UserControl
    {
        /// <summary>
        /// The baseline: the flaps settings last read from the connection, which
        /// configurationChanged compares the form against. It becomes an empty FlapConfiguration
        /// when a read fails.
        /// </summary>
        private FlapConfiguration _flapConfiguration = new FlapConfiguration();
        /// <summary>
        /// The baseline of the four advanced flags in this fixed order: continuous flaps, reflex,
        /// slow retract, slow retract at high RPM. readConfiguration, updateDisplay and
        /// configurationChanged all use these indices.
        /// </summary>
        private bool[] _advancedSettings = new bool[4];
        /// <summary>
        /// Set by whichever move button is pressed and read on every move timer tick.
        /// </summary>
        private FlapDirection _moveDirection;

        public FlapControl()
        {
            InitializeComponent();
            // The check box starts unchecked, so the group boxes start disabled. Later,
            // updateDisplay sets the box, and its CheckedChanged brings the groups into line.
            enableControls(enabledCheckBox.Checked);
        }

        /// <summary>
        /// Becoming visible while disabled matches neither branch, so nothing is read.
        /// FlapControl_EnabledChanged starts the status timer once the control is enabled again.
        /// </summary>
        private void visibleChanged(object sender, EventArgs e)
        {
            if (Enabled && Visible)
            {
                updateConfiguration();
                statusTimer.Start();
            }
            else if (Visible == false)
            {
                statusTimer.Stop();
                // Asked only on hiding, because the next showing replaces both the baseline and
                // the form with a fresh read.
                if (configurationChanged())
                {
                    promptSaveConfiguration();
                }
            }
        }

        /// <summary>
        /// If the connection is missing, the form keeps its previous values but the baseline
        /// becomes an empty configuration, and the next hide compares the form against that.
        /// </summary>
        private void updateConfiguration()
        {
            try
            {
                VpxConnection connection = ConnectionManager.Instance.Connection();

                connection.UpdateFlapsConfiguration();
                readConfiguration(connection);
                updateDisplay();
            }
            catch (System.InvalidOperationException)
            {
                MessageBox.Show("Unable to retrieve flaps configuration from VP-X.",
                    "Unable to Read Flaps Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _flapConfiguration = new FlapConfiguration();
            }
        }

        /// <summary>
        /// Changes only the baseline; the form changes solely through updateDisplay.
        /// </summary>
        private void readConfiguration(VpxConnection connection)
        {
            VpxConfigurator.Configuration.VpxConfiguration configuration = connection.Configuration;
            _flapConfiguration = configuration.FlapConfiguration;
            _advancedSettings = new bool[] { configuration.ContinuousFlaps, configuration.FlapReflex,
                configuration.FlapSlowRetract, configuration.FlapSlowRetractHighRpm };
        }

        /// <summary>
        /// Writes every baseline value onto the form. The group boxes' enabled state follows
        /// through enabledCheckBox's CheckedChanged whenever the box's value changes.
        /// </summary>
        private void updateDisplay()
        {
            enabledCheckBox.Checked = _flapConfiguration.Enabled;
            positionRadioButton.Checked = _flapConfiguration.Type == FlapType.Position;
            momentaryRadioButton.Checked = _flapConfiguration.Type == FlapType.Momentary;
            invertedRadioButton.Checked = _flapConfiguration.ReversePolarity;
            standardRadioButton.Checked = !_flapConfiguration.ReversePolarity;

            upTextBox.Text = _flapConfiguration.UpEndpoint.ToString();
            midPoint1TextBox.Text = _flapConfiguration.MidPoint1.ToString();
            midPoint2TextBox.Text = _flapConfiguration.MidPoint2.ToString();
            downTextBox.Text = _flapConfiguration.DownEndpoint.ToString();
            breakerTextBox.Text = _flapConfiguration.BreakerValue.ToString();
            overspeedPositionTextBox.Text = _flapConfiguration.OverspeedPosition.ToString();
            maxSpeedTextBox.Text = _flapConfiguration.MaxSpeed.ToString();
            endDurationTextBox.Text = _flapConfiguration.EndDuration.ToString();

            continuousFlapsCheckBox.Checked = _advancedSettings[0];
            flapReflexCheckBox.Checked = _advancedSettings[1];
            slowRetractCheckBox.Checked = _advancedSettings[2];
            slowRetractHighRpmCheckBox.Checked = _advancedSettings[3];
        }

        /// <summary>
        /// Yes saves through saveConfiguration, with its error dialogs. No drops the edits, which
        /// the next showing overwrites with a fresh read.
        /// </summary>
        private void promptSaveConfiguration()
        {
            DialogResult result = MessageBox.Show("Flaps configuration not saved. Save Changes?",
                "Changes Not Saved", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                saveConfiguration();
            }
        }

        /// <summary>
        /// Any differing field counts as a change, including the four advanced check boxes.
        /// </summary>
        private bool configurationChanged()
        {
            FlapConfiguration displayed = getDisplayedConfiguration();

            return displayed.Enabled != _flapConfiguration.Enabled ||
                displayed.Type != _flapConfiguration.Type ||
                displayed.ReversePolarity != _flapConfiguration.ReversePolarity ||
                displayed.UpEndpoint != _flapConfiguration.UpEndpoint ||
                displayed.MidPoint1 != _flapConfiguration.MidPoint1 ||
                displayed.MidPoint2 != _flapConfiguration.MidPoint2 ||
                displayed.DownEndpoint != _flapConfiguration.DownEndpoint ||
                displayed.BreakerValue != _flapConfiguration.BreakerValue ||
                displayed.OverspeedPosition != _flapConfiguration.OverspeedPosition ||
                displayed.MaxSpeed != _flapConfiguration.MaxSpeed ||
                displayed.EndDuration != _flapConfiguration.EndDuration ||
                continuousFlapsCheckBox.Checked != _advancedSettings[0] ||
                flapReflexCheckBox.Checked != _advancedSettings[1] ||
                slowRetractCheckBox.Checked != _advancedSettings[2] ||
                slowRetractHighRpmCheckBox.Checked != _advancedSettings[3];
        }

        /// <summary>
        /// Any SystemException leaves the status labels as they were until a later tick succeeds.
        /// </summary>
        private void statusTimerTick(object sender, EventArgs e)
        {
            try
            {
                FlapTrimStatusMessage status = ConnectionManager.Instance.Connection().FlapTrimStatus;

                positionValueLabel.Text = status.FlapPosition.ToString();
                runningValueLabel.Text = status.FlapsRunning ? "Yes" : "No";
                faultedValueLabel.Text = status.FlapsFaulted ? "Yes" : "No";
                faultCodeValueLabel.Text = FaultCodeHelper.FaultString(status.FlapFault);
            }
            catch (System.SystemException)
            {
            }
        }

        private void updateButtonClicked(object sender, EventArgs e)
        {
            saveConfiguration();
        }

        /// <summary>
        /// Sends the flaps settings first. Only if they are accepted and the hardware version is
        /// above 1 are the advanced flags sent. On success the baseline is re-read so the form no
        /// longer counts as changed, the entered values stay on the form, and the check mark shows.
        /// On an error the baseline is also re-read and the error dialog writes it back onto the
        /// form. Any SystemException is reported as a connection timeout.
        /// </summary>
        private void saveConfiguration()
        {
            try
            {
                VpxConnection connection = ConnectionManager.Instance.Connection();

                ConfigurationError error = connection.ConfigureFlaps(getDisplayedConfiguration());
                if (error == ConfigurationError.None && connection.HardwareVersion > 1)
                {
                    // the advanced settings, which the VP-X Pro and Sport hold
                    error = connection.ConfigureAdvancedSettings(continuousFlapsCheckBox.Checked, flapReflexCheckBox.Checked,
                        slowRetractCheckBox.Checked, slowRetractHighRpmCheckBox.Checked);
                }
                if (error == ConfigurationError.None)
                {
                    readConfiguration(connection);
                    checkMarkControl.AutoShow();
                }
                else
                {
                    readConfiguration(connection);      // what the VP-X holds: the flaps settings may have been saved
                    updateFailedDialog(error);
                }
            }
            catch (System.SystemException)
            {
                updateFailedDialog(ConfigurationError.ConnectionTimeout);
            }
        }

        /// <summary>
        /// The error text comes from CircuitConfiguration.ErrorString. The closing updateDisplay
        /// replaces the rejected entries with the baseline that readConfiguration just took.
        /// </summary>
        private void updateFailedDialog(ConfigurationError error)
        {
            string message = CircuitConfiguration.ErrorString(error) + ".\nFlaps configuration update failed.";
            MessageBox.Show(message, "Flaps Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Recover by displaying the current configuration as read from VPX.
            updateDisplay();
        }

        /// <summary>
        /// Builds a fresh FlapConfiguration from the form. The check box and radio buttons always
        /// carry over. The numeric fields are parsed in order, and at the first text that fails to
        /// convert, that field and every field after it keep the values a new FlapConfiguration
        /// starts with. For example, if MidPoint2 holds "abc", DownEndpoint through EndDuration
        /// also keep those starting values.
        /// </summary>
        private FlapConfiguration getDisplayedConfiguration()
        {
            FlapConfiguration displayed = new FlapConfiguration();

            displayed.Enabled = enabledCheckBox.Checked;
            displayed.Type = positionRadioButton.Checked ? FlapType.Position : FlapType.Momentary;
            displayed.ReversePolarity = invertedRadioButton.Checked;
            try
            {
                displayed.UpEndpoint = Convert.ToInt32(upTextBox.Text);
                displayed.MidPoint1 = Convert.ToInt32(midPoint1TextBox.Text);
                displayed.MidPoint2 = Convert.ToInt32(midPoint2TextBox.Text);
                displayed.DownEndpoint = Convert.ToInt32(downTextBox.Text);
                displayed.BreakerValue = Convert.ToInt32(breakerTextBox.Text);
                displayed.OverspeedPosition = Convert.ToInt32(overspeedPositionTextBox.Text);
                displayed.MaxSpeed = Convert.ToInt32(maxSpeedTextBox.Text);
                // Only the end duration is parsed as a float, so it can hold fractions such as
                // 1.5.
                displayed.EndDuration = Convert.ToSingle(endDurationTextBox.Text);
            }
            catch (System.FormatException)
            {
            }
            return displayed;
        }

        /// <summary>
        /// A failed reset is ignored; the status poll shows whether the fault cleared.
        /// </summary>
        private void resetFaultButtonClicked(object sender, EventArgs e)
        {
            try
            {
                ConnectionManager.Instance.Connection().ResetFlapsFault();
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// The first move command goes out one tick (250 ms) after the press, then one every 250 ms
        /// until the button is released.
        /// </summary>
        private void moveUpButtonMouseDown(object sender, MouseEventArgs e)
        {
            _moveDirection = FlapDirection.Up;
            moveButtonTimer.Start();
        }

        private void moveDownButtonMouseDown(object sender, MouseEventArgs e)
        {
            _moveDirection = FlapDirection.Down;
            moveButtonTimer.Start();
        }

        /// <summary>
        /// Shared by both move buttons; stopping the timer ends the stream of move commands.
        /// </summary>
        private void moveButtonMouseUp(object sender, MouseEventArgs e)
        {
            moveButtonTimer.Stop();
        }

        /// <summary>
        /// Each tick sends one move in the held direction, and a failure skips only that tick.
        /// </summary>
        private void moveButtonTimerTick(object sender, EventArgs e)
        {
            try
            {
                ConnectionManager.Instance.Connection().MoveFlaps(_moveDirection);
            }
            catch (System.SystemException)
            {
            }
        }

        // positions: as the trim screens' endpoints
        private void positionValidating(object sender, CancelEventArgs e)
        {
            // Shared by the four position boxes and the overspeed position box.
            validate(errorProvider, (TextBox)sender, 0, 255, "Value must be between 0 and 255", e);
        }

        // the maximum speed: as the trim screens' speed
        private void speedValidating(object sender, CancelEventArgs e)
        {
            validate(errorProvider, (TextBox)sender, 0, 300, "Speed must be between 0 and 300", e);
        }

        // the breaker: as the Device Configuration screen allows the flaps circuit
        private void breakerValidating(object sender, CancelEventArgs e)
        {
            // The upper limit is looked up on every check from CircuitDefaults for the flaps
            // circuit. With a maximum of 10, for example, "0" and "11" are rejected.
            int maximum = VpxConfigurator.Configuration.CircuitDefaults.BreakerMax(CircuitId.Flaps);
            validate(errorProvider, breakerTextBox, 1, maximum, "Breaker must be between 1 and " + maximum, e);
        }

        // the end duration: tenths of a second in the message's 16 bits
        private void endDurationValidating(object sender, CancelEventArgs e)
        {
            float value;
            // Checked as a float rather than through the integer overload, so "1.5" passes while
            // "-0.1" and "3276.8" fail.
            validate(errorProvider, endDurationTextBox, float.TryParse(endDurationTextBox.Text, out value) && value >= 0 && value <= 3276.7f,
                "End duration must be between 0 and 3276.7", e);
        }

        // as the trim screens check a field; the Wig-Wag and Simulated Data screens check theirs so too
        internal static void validate(ErrorProvider errorProvider, TextBox textBox, int minimum, int maximum, string errorMsg, CancelEventArgs e)
        {
            int value;
            // Text that is not a whole number fails just like an out-of-range value. With the
            // range 0 to 255, "12.5", "" and "256" all fail.
            validate(errorProvider, textBox, int.TryParse(textBox.Text, out value) && value >= minimum && value <= maximum, errorMsg, e);
        }

        /// <summary>
        /// On success the box's error is cleared. On failure, Cancel keeps the focus in the box,
        /// its whole text is selected for retyping, and the error provider shows the message.
        /// </summary>
        private static void validate(ErrorProvider errorProvider, TextBox textBox, bool valid, string errorMsg, CancelEventArgs e)
        {
            if (valid)
            {
                errorProvider.SetError(textBox, "");
                return;
            }
            e.Cancel = true;
            textBox.Select(0, textBox.Text.Length);
            errorProvider.SetError(textBox, errorMsg);
        }

        private void enterKeyPress(object sender, KeyPressEventArgs e)
        {
            // as on the trim screens: Enter in a text box validates it
            if (e.KeyChar == (char)Keys.Enter)
            {
                Validate();
            }
        }

        /// <summary>
        /// Disabling pauses the status poll; enabling restarts it only while the screen is shown.
        /// </summary>
        private void FlapControl_EnabledChanged(object sender, EventArgs e)
        {
            if (Enabled == false)
            {
                statusTimer.Stop();
            }
            else if (Visible)
            {
                statusTimer.Start();    // re-enabled while shown, as when a dialog over it closes
            }
        }

        private void enabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            enableControls(enabledCheckBox.Checked);
        }

        /// <summary>
        /// Covers every group that edits or drives the flaps. The Update and Reset Fault buttons
        /// sit outside these groups and stay usable when flaps are unchecked.
        /// </summary>
        private void enableControls(bool enable)
        {
            typeGroupBox.Enabled = enable;
            polarityGroupBox.Enabled = enable;
            settingsGroupBox.Enabled = enable;
            advancedGroupBox.Enabled = enable;
            statusGroupBox.Enabled = enable;
            controlGroupBox.Enabled = enable;
        }

        private CheckBox enabledCheckBox;
        private GroupBox typeGroupBox;
        private RadioButton momentaryRadioButton;
        private RadioButton positionRadioButton;
        private GroupBox polarityGroupBox;
        private RadioButton standardRadioButton;
        private RadioButton invertedRadioButton;
        private GroupBox settingsGroupBox;
        private TextBox upTextBox;
        private TextBox midPoint1TextBox;
        private TextBox midPoint2TextBox;
        private TextBox downTextBox;
        private TextBox breakerTextBox;
        private TextBox overspeedPositionTextBox;
        private TextBox maxSpeedTextBox;
        private TextBox endDurationTextBox;
        private GroupBox advancedGroupBox;
        private CheckBox continuousFlapsCheckBox;
        private CheckBox flapReflexCheckBox;
        private CheckBox slowRetractCheckBox;
        private CheckBox slowRetractHighRpmCheckBox;
        private GroupBox statusGroupBox;
        private Label positionValueLabel;
        private Label runningValueLabel;
        private Label faultedValueLabel;
        private Label faultCodeValueLabel;
        private GroupBox controlGroupBox;
        private Button moveUpButton;
        private Button moveDownButton;
        private Button resetFaultButton;
        private Button updateButton;
        private CheckMarkControl checkMarkControl;
        private ErrorProvider errorProvider;
        private Timer statusTimer;
        private Timer moveButtonTimer;

        /// <summary>
        /// Both radio buttons of a group share one row (y 20) and differ only in x.
        /// </summary>
        private RadioButton radioButton(GroupBox group, string name, string text, int x)
        {
            RadioButton button = new RadioButton();
            button.AutoSize = true;
            button.Location = new Point(x, 20);
            button.Name = name;
            button.Text = text;
            group.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Adds the caption label and the box, plus a range label just right of the box only when a
        /// validator is given. Every box gets the Enter handler.
        /// </summary>
        private TextBox textBox(string name, string label, string range, int x, int boxX, int y, CancelEventHandler validating)
        {
            settingsGroupBox.Controls.Add(new Label { AutoSize = true, Location = new Point(x, y + 3), Text = label });
            TextBox box = new TextBox { Location = new Point(boxX, y), Name = name, Size = new Size(40, 20) };
            box.KeyPress += new KeyPressEventHandler(this.enterKeyPress);
            if (validating != null)
            {
                box.Validating += validating;
                settingsGroupBox.Controls.Add(new Label { AutoSize = true, Location = new Point(boxX + 42, y + 3), Text = range });
            }
            settingsGroupBox.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// The caption and the value label share a row; the value stays empty until the first
        /// status tick fills it.
        /// </summary>
        private Label statusLabel(string name, string label, int y)
        {
            statusGroupBox.Controls.Add(new Label { AutoSize = true, Location = new Point(15, y), Text = label });
            Label value = new Label { AutoSize = true, Location = new Point(90, y), Name = name, Text = "" };
            statusGroupBox.Controls.Add(value);
            return value;
        }

        private CheckBox advancedCheckBox(string name, string text, int y)
        {
            CheckBox box = new CheckBox { AutoSize = true, Location = new Point(10, y), Name = name, Text = text };
            advancedGroupBox.Controls.Add(box);
            return box;
        }

        private Button button(string name, string text, int y)
        {
            Button button = new Button { Location = new Point(15, y), Name = name, Size = new Size(90, 23), Text = text };
            controlGroupBox.Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.enabledCheckBox = new CheckBox { AutoSize = true, Location = new Point(10, 8), Name = "enabledCheckBox", Text = "Flaps Enabled" };
            this.enabledCheckBox.CheckedChanged += new EventHandler(this.enabledCheckBox_CheckedChanged);

            this.typeGroupBox = new GroupBox { Location = new Point(10, 32), Size = new Size(180, 48), Text = "Flaps Type" };
            this.momentaryRadioButton = radioButton(typeGroupBox, "momentaryRadioButton", "Momentary", 10);
            this.positionRadioButton = radioButton(typeGroupBox, "positionRadioButton", "Position", 110);
            this.polarityGroupBox = new GroupBox { Location = new Point(200, 32), Size = new Size(180, 48), Text = "Motor Polarity" };
            this.standardRadioButton = radioButton(polarityGroupBox, "standardRadioButton", "Standard", 10);
            this.invertedRadioButton = radioButton(polarityGroupBox, "invertedRadioButton", "Inverted", 110);

            this.settingsGroupBox = new GroupBox { Location = new Point(10, 88), Size = new Size(375, 135), Text = "Flaps Configuration" };
            CancelEventHandler position = new CancelEventHandler(this.positionValidating);
            this.upTextBox = textBox("upTextBox", "Up Endpoint", "(0-255)", 10, 90, 20, position);
            this.midPoint1TextBox = textBox("midPoint1TextBox", "Mid Point 1", "(0-255)", 10, 90, 48, position);
            this.midPoint2TextBox = textBox("midPoint2TextBox", "Mid Point 2", "(0-255)", 10, 90, 76, position);
            this.downTextBox = textBox("downTextBox", "Down Endpoint", "(0-255)", 10, 90, 104, position);
            this.breakerTextBox = textBox("breakerTextBox", "Breaker", null, 195, 312, 20, new CancelEventHandler(this.breakerValidating));
            this.overspeedPositionTextBox = textBox("overspeedPositionTextBox", "Overspeed Position", null, 195, 312, 48, null);
            this.maxSpeedTextBox = textBox("maxSpeedTextBox", "Maximum Speed", null, 195, 312, 76, new CancelEventHandler(this.speedValidating));
            this.endDurationTextBox = textBox("endDurationTextBox", "End Duration (s)", null, 195, 312, 104, new CancelEventHandler(this.endDurationValidating));
            this.overspeedPositionTextBox.Validating += position;

            this.advancedGroupBox = new GroupBox { Location = new Point(390, 32), Size = new Size(195, 120), Text = "Advanced Settings" };
            this.continuousFlapsCheckBox = advancedCheckBox("continuousFlapsCheckBox", "Continuous Flaps", 20);
            this.flapReflexCheckBox = advancedCheckBox("flapReflexCheckBox", "Flap Reflex", 44);
            this.slowRetractCheckBox = advancedCheckBox("slowRetractCheckBox", "Slow Retract", 68);
            this.slowRetractHighRpmCheckBox = advancedCheckBox("slowRetractHighRpmCheckBox", "Slow Retract at High RPM", 92);

            this.statusGroupBox = new GroupBox { Location = new Point(10, 231), Size = new Size(370, 110), Text = "Flaps Status" };
            this.positionValueLabel = statusLabel("positionValueLabel", "Position:", 20);
            this.runningValueLabel = statusLabel("runningValueLabel", "Running:", 42);
            this.faultedValueLabel = statusLabel("faultedValueLabel", "Faulted:", 64);
            this.faultCodeValueLabel = statusLabel("faultCodeValueLabel", "Fault:", 86);

            this.controlGroupBox = new GroupBox { Location = new Point(390, 160), Size = new Size(195, 85), Text = "Flaps Control" };
            this.moveUpButton = button("moveUpButton", "Move Up", 20);
            this.moveUpButton.MouseDown += new MouseEventHandler(this.moveUpButtonMouseDown);
            this.moveUpButton.MouseUp += new MouseEventHandler(this.moveButtonMouseUp);
            this.moveDownButton = button("moveDownButton", "Move Down", 50);
            this.moveDownButton.MouseDown += new MouseEventHandler(this.moveDownButtonMouseDown);
            this.moveDownButton.MouseUp += new MouseEventHandler(this.moveButtonMouseUp);
            this.resetFaultButton = new Button { Location = new Point(405, 283), Name = "resetFaultButton", Size = new Size(90, 23), Text = "Reset Fault" };
            this.resetFaultButton.Click += new EventHandler(this.resetFaultButtonClicked);

            this.updateButton = new Button { Location = new Point(505, 461), Name = "updateButton", Size = new Size(75, 23), Text = "Update" };
            this.updateButton.Click += new EventHandler(this.updateButtonClicked);
            this.checkMarkControl = new CheckMarkControl { Location = new Point(473, 458), Name = "checkMarkControl", Size = new Size(29, 30), TabStop = false };
            this.errorProvider = new ErrorProvider { ContainerControl = this };
            this.statusTimer = new Timer { Interval = 250 };
            this.statusTimer.Tick += new EventHandler(this.statusTimerTick);
            this.moveButtonTimer = new Timer { Interval = 250 };
            this.moveButtonTimer.Tick += new EventHandler(this.moveButtonTimerTick);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.AddRange(new Control[] { enabledCheckBox, typeGroupBox, polarityGroupBox, settingsGroupBox,
                advancedGroupBox, statusGroupBox, controlGroupBox, resetFaultButton, updateButton, checkMarkControl });
            this.Name = "FlapControl";
            this.Size = new Size(595, 505);
            this.EnabledChanged += new EventHandler(this.FlapControl_EnabledChanged);
            this.VisibleChanged += new EventHandler(this.visibleChanged);
            this.ResumeLayout(false);
        }
    }
}
