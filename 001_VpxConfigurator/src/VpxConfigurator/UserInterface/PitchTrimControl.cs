/*
 * Lets the user view, edit and save the pitch trim settings of a VP-X unit and shows the trim's
 * live status, reaching the unit through the connection from ConnectionManager.Instance. When the
 * control becomes visible while enabled, it reads the stored configuration into the form fields
 * and starts status polling. Edits are range-checked by the Validating handlers, and the Update
 * button sends the values read back from the form. _trimConfiguration holds the last values read
 * or accepted, and becoming hidden with different form values prompts to save. Holding a move
 * button repeats a move command on a timer until release.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using VpxLink;
using VpxLink.Configuration;
using VpxConfigurator.Connection;
using VpxLink.Message;

namespace VpxConfigurator.UserInterface
{
    public partial class PitchTrimControl : UserControl
    {
        /// <summary>
        /// Baseline for change detection: replaced only by a successful read or save, or by a blank
        /// default when reading fails.
        /// </summary>
        private TrimConfiguration _trimConfiguration = new TrimConfiguration();
        /// <summary>
        /// Written by the mouse-down handlers and read on every moveButtonTimer tick, so the
        /// direction of the last pressed button wins.
        /// </summary>
        private TrimDirection _moveDirection;

        /// <summary>
        /// The designer leaves enabledCheckBox unchecked, so the fields and group boxes start
        /// disabled until a loaded configuration says otherwise.
        /// </summary>
        public PitchTrimControl()
        {
            InitializeComponent();
            enableControls(enabledCheckBox.Checked);
        }

        /// <summary>
        /// Entering the first branch requires both Enabled and Visible, so a control shown while
        /// disabled neither loads nor polls.
        /// </summary>
        private void visibleChanged(object sender, EventArgs e)
        {
            if (Enabled && Visible)
            {
                updateConfiguration();
                startTimers();
            }
            else if (Visible == false && configurationChanged())
            {
                promptSaveConfiguration();
                stopTimers();
            }
        }

        private void startTimers()
        {
            statusTimer.Start();
        }

        private void stopTimers()
        {
            statusTimer.Stop();
        }

        /// <summary>
        /// Asks the connection to refresh its pitch trim settings, then takes its stored
        /// PitchTrimConfiguration as both the baseline and the form contents.
        /// </summary>
        private void updateConfiguration()
        {
            try
            {
                ConnectionManager connectionManager = ConnectionManager.Instance;
                VpxConnection connection = connectionManager.Connection();

                connection.UpdatePitchTrimConfiguration();
                _trimConfiguration = connection.Configuration.PitchTrimConfiguration;
                updateDisplay();
            }
            catch (System.InvalidOperationException)
            {
                MessageBox.Show("Unable to retrieve pitch trim configuration from VP-X.",
                    "Unable to Read Pitch Trim Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _trimConfiguration = new TrimConfiguration();
            }
        }

        /// <summary>
        /// Setting enabledCheckBox.Checked raises CheckedChanged, which enables or disables the
        /// editable fields to match the loaded value.
        /// </summary>
        private void updateDisplay()
        {
            enabledCheckBox.Checked = _trimConfiguration.Enabled;

            // Exactly one radio button is checked here, and the group clears the other one, so
            // polarity is always shown as one of the two.
            if (_trimConfiguration.ReversePolarity)
            {
                invertedRadioButton.Checked = true;
            }
            else
            {
                standardRadioButton.Checked = true;
            }

            downTextBox.Text = _trimConfiguration.DownEndpoint.ToString();
            upTextBox.Text = _trimConfiguration.UpEndpoint.ToString();
            neutralTextBox.Text = _trimConfiguration.NeutralPoint.ToString();
            powerTextBox.Text = _trimConfiguration.Power.ToString();
            speedTextBox.Text = _trimConfiguration.Speed.ToString();

            updateEnabledState();
        }

        private void updateEnabledState()
        {
        }

        /// <summary>
        /// Only a Yes answer saves; No leaves the unit unchanged and drops the edits from the
        /// comparison baseline's point of view.
        /// </summary>
        private void promptSaveConfiguration()
        {
            DialogResult result = MessageBox.Show("Pitch trim configuration not saved. Save Changes?",
                "Changes Not Saved", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                saveConfiguration();
            }
        }

        /// <summary>
        /// Every field except Type is compared against the baseline read from or accepted by the
        /// unit; any single difference counts as a change.
        /// </summary>
        private bool configurationChanged()
        {
            TrimConfiguration displayedConfiguration = getDisplayedConfiguration();

            if (displayedConfiguration.Enabled != _trimConfiguration.Enabled ||
                displayedConfiguration.ReversePolarity != _trimConfiguration.ReversePolarity ||
                displayedConfiguration.DownEndpoint != _trimConfiguration.DownEndpoint ||
                displayedConfiguration.NeutralPoint != _trimConfiguration.NeutralPoint ||
                displayedConfiguration.UpEndpoint != _trimConfiguration.UpEndpoint ||
                displayedConfiguration.Power != _trimConfiguration.Power ||
                displayedConfiguration.Speed != _trimConfiguration.Speed)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// No Interval is set for statusTimer, so it ticks at the Windows Forms default of 100 ms
        /// while running.
        /// </summary>
        private void statusTimerTick(object sender, EventArgs e)
        {
            try
            {
                ConnectionManager connectionManager = ConnectionManager.Instance;
                VpxConnection connection = connectionManager.Connection();
                FlapTrimStatusMessage flapTrimStatus = connection.FlapTrimStatus;
                SystemStatusMessage systemStatus = connection.SystemStatus;
                
                updateStatus(flapTrimStatus, systemStatus);
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// Pitch trim fields are read from the flap/trim status message; the system status is
        /// consulted only to refine one fault code.
        /// </summary>
        private void updateStatus(FlapTrimStatusMessage status, SystemStatusMessage systemStatus)
        {
            positionValueLabel.Text = status.PitchTrimPosition.ToString();
            runningValueLabel.Text = status.PitchTrimRunning ? "Yes" : "No";
            faultedValueLabel.Text = status.PitchTrimFaulted ? "Yes" : "No";
            // A TrimSwitchDisable fault reported while the startup check flag is set is shown as a
            // self-check failure instead of the generic fault text.
            if (status.PitchTrimFault == FaultCode.TrimSwitchDisable && systemStatus.PitchTrimStartupCheckFailed)
            {
                faultCodeValueLabel.Text = "Self-Check Failed";
            }
            else
            {
                faultCodeValueLabel.Text = FaultCodeHelper.FaultString(status.PitchTrimFault);
            }
        }

        private void updateButtonClicked(object sender, EventArgs e)
        {
            saveConfiguration();
        }

        /// <summary>
        /// Sends the values as currently shown, not the baseline, so the user's unsaved edits are
        /// what reach the unit.
        /// </summary>
        private void saveConfiguration()
        {
            try
            {
                TrimConfiguration displayedConfiguration = getDisplayedConfiguration();
                ConnectionManager connectionManager = ConnectionManager.Instance;
                VpxConnection connection = connectionManager.Connection();

                ConfigurationError error = connection.ConfigurePitchTrim(displayedConfiguration);
                if (error == ConfigurationError.None)
                {
                    // After acceptance the baseline is taken from the connection's stored
                    // configuration, so a later configurationChanged compares against what the
                    // connection now holds.
                    _trimConfiguration = connection.Configuration.PitchTrimConfiguration;
                    checkMarkControl.AutoShow();
                }
                else
                {
                    updateFailedDialog(error);
                }
            }
            catch (System.TimeoutException)
            {
                updateFailedDialog(ConfigurationError.ConnectionTimeout);
            }
            catch (System.SystemException)
            {
                updateFailedDialog(ConfigurationError.ConnectionTimeout);
            }
        }

        private void updateCompleteDialog()
        {
            MessageBox.Show("Pitch trim configuration successfully updated.", "Pitch Trim Configuration Updated",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void updateFailedDialog(ConfigurationError error)
        {
            // The error text from CircuitConfiguration.ErrorString is followed by a period and a
            // newline, then the failure line.
            string message = CircuitConfiguration.ErrorString(error) + ".\nPitch trim configuration update failed.";
            MessageBox.Show(message, "Pitch Trim Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Recover by displaying the current configuration as read from VPX.
            updateDisplay();
        }
        
        /// <summary>
        /// Builds a TrimConfiguration from the form, always marked as pitch trim.
        /// </summary>
        private TrimConfiguration getDisplayedConfiguration()
        {
            TrimConfiguration displayedConfiguration = new TrimConfiguration();

            displayedConfiguration.Type = TrimType.Pitch;
            displayedConfiguration.Enabled = enabledCheckBox.Checked;
            if (invertedRadioButton.Checked)
            {
                displayedConfiguration.ReversePolarity = true;
            }
            else
            {
                displayedConfiguration.ReversePolarity = false;
            }

            // Fields are parsed in this order and parsing stops at the first non-numeric text; for
            // example, if upTextBox holds "abc", DownEndpoint is set but UpEndpoint, NeutralPoint,
            // Power and Speed keep the values of a new TrimConfiguration.
            try
            {
                displayedConfiguration.DownEndpoint = Convert.ToInt32(downTextBox.Text);
                displayedConfiguration.UpEndpoint = Convert.ToInt32(upTextBox.Text);
                displayedConfiguration.NeutralPoint = Convert.ToInt32(neutralTextBox.Text);
                displayedConfiguration.Power = Convert.ToInt32(powerTextBox.Text);
                displayedConfiguration.Speed = Convert.ToInt32(speedTextBox.Text);
            }
            catch (System.FormatException)
            {
            }
            return displayedConfiguration;
        }

        /// <summary>
        /// A failed reset is silently ignored; the next status tick shows whether the fault
        /// cleared.
        /// </summary>
        private void resetFaultButtonClicked(object sender, EventArgs e)
        {
            try
            {
                ConnectionManager connectionManager = ConnectionManager.Instance;
                VpxConnection connection = connectionManager.Connection();
                connection.ResetTrimFault(TrimType.Pitch);
            }
            catch (System.TimeoutException)
            {
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// The first move command is sent only after one 250 ms interval; holding the button for
        /// one second sends about four commands.
        /// </summary>
        private void moveUpButtonMouseDown(object sender, MouseEventArgs e)
        {
            _moveDirection = TrimDirection.Up;
            moveButtonTimer.Start();
        }

        /// <summary>
        /// Releasing stops further commands; any command already sent is not cancelled here.
        /// </summary>
        private void moveUpButtonMouseUp(object sender, MouseEventArgs e)
        {
            moveButtonTimer.Stop();
        }

        private void moveDownButtonMouseDown(object sender, MouseEventArgs e)
        {
            _moveDirection = TrimDirection.Down;
            moveButtonTimer.Start();
        }

        private void moveDownButtonMouseUp(object sender, MouseEventArgs e)
        {
            moveButtonTimer.Stop();
        }

        private void moveButtonTimerTick(object sender, EventArgs e)
        {
            try
            {
                ConnectionManager connectionManager = ConnectionManager.Instance;
                VpxConnection connection = connectionManager.Connection();
                connection.MoveTrim(TrimType.Pitch, _moveDirection);
            }
            catch (System.TimeoutException)
            {
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// Setting Cancel keeps focus in the box, and selecting all the text lets the user retype
        /// at once while the error icon stays shown.
        /// </summary>
        private void downEndpointValidating(object sender, CancelEventArgs e)
        {
            String errorMsg;
            if (positionValid(downTextBox.Text, out errorMsg) == false)
            {
                e.Cancel = true;
                downTextBox.Select(0, downTextBox.Text.Length);
                this.downErrorProvider.SetError(downTextBox, errorMsg);
            }
        }

        /// <summary>
        /// Runs only after validation passed; an empty string removes the error icon.
        /// </summary>
        private void downEndpointValidated(object sender, EventArgs e)
        {
            this.downErrorProvider.SetError(downTextBox, "");
        }

        private void neutralEndpointValidating(object sender, CancelEventArgs e)
        {
            String errorMsg;
            if (positionValid(neutralTextBox.Text, out errorMsg) == false)
            {
                e.Cancel = true;
                neutralTextBox.Select(0, neutralTextBox.Text.Length);
                this.neutralErrorProvider.SetError(neutralTextBox, errorMsg);
            }
        }

        private void neutralEndpointValidated(object sender, EventArgs e)
        {
            this.neutralErrorProvider.SetError(neutralTextBox, "");
        }

        private void upEndpointValidating(object sender, CancelEventArgs e)
        {
            String errorMsg;
            if (positionValid(upTextBox.Text, out errorMsg) == false)
            {
                e.Cancel = true;
                upTextBox.Select(0, upTextBox.Text.Length);
                this.upErrorProvider.SetError(upTextBox, errorMsg);
            }
        }

        private void upEndpointValidated(object sender, EventArgs e)
        {
            this.upErrorProvider.SetError(upTextBox, "");
        }

        /// <summary>
        /// Accepts whole numbers from 0 to 255 inclusive. For example, "300" parses but fails the
        /// range test, and "" or "abc" throws and is caught; both cases fall through to the same
        /// message.
        /// </summary>
        private bool positionValid(string value, out string errorMsg)
        {
            try
            {
                int intValue = Convert.ToInt32(value);
                if (intValue >= 0 && intValue <= 255)
                {
                    errorMsg = "";
                    return true;
                }
            }
            catch (System.Exception)
            {
                // exception handled at 'return false'
            }
            errorMsg = "Value must be between 0 and 255";
            return false;
        }

        /// <summary>
        /// Same pattern as the endpoint handlers, with the 40 to 90 range from powerValid.
        /// </summary>
        private void powerValidating(object sender, CancelEventArgs e)
        {
            String errorMsg;
            if (powerValid(powerTextBox.Text, out errorMsg) == false)
            {
                e.Cancel = true;
                powerTextBox.Select(0, powerTextBox.Text.Length);
                this.powerErrorProvider.SetError(powerTextBox, errorMsg);
            }
        }

        private void powerValidated(object sender, EventArgs e)
        {
            this.powerErrorProvider.SetError(powerTextBox, "");
        }

        /// <summary>
        /// Accepts 40 to 90 inclusive. For example, "39" and "91" fail, while "40" and "90" pass.
        /// </summary>
        private bool powerValid(string value, out string errorMsg)
        {
            try
            {
                int intValue = Convert.ToInt32(value);
                if (intValue >= 40 && intValue <= 90)
                {
                    errorMsg = "";
                    return true;
                }
            }
            catch (System.Exception)
            {
                // exception handled at 'return false'
            }
            errorMsg = "% Power must be between 40 and 90";
            return false;
        }

        private void speedValidating(object sender, CancelEventArgs e)
        {
            String errorMsg;
            if (speedValid(speedTextBox.Text, out errorMsg) == false)
            {
                e.Cancel = true;
                speedTextBox.Select(0, speedTextBox.Text.Length);
                this.speedErrorProvider.SetError(speedTextBox, errorMsg);
            }
        }

        private void speedValidated(object sender, EventArgs e)
        {
            this.speedErrorProvider.SetError(speedTextBox, "");
        }

        /// <summary>
        /// Accepts 0 to 300 inclusive, matching the "(0-300)" hint label beside the box.
        /// </summary>
        private bool speedValid(string value, out string errorMsg)
        {
            try
            {
                int intValue = Convert.ToInt32(value);
                if (intValue >= 0 && intValue <= 300)
                {
                    errorMsg = "";
                    return true;
                }
            }
            catch (System.Exception)
            {
                // exception handled at 'return false'
            }
            errorMsg = "Speed must be between 0 and 300";
            return false;
        }

        private void enterKeyPress(object sender, KeyPressEventArgs e)
        {
            // Windows.Forms has a bug where the validating event will
            // not be called if the user presses the enter key in a
            // text box. To ensure the validating method gets called
            // we call Validate manually.
            // (http://support.microsoft.com/kb/820794)
            if (e.KeyChar == (char)Keys.Enter)
            {
                Validate();
            }
        }

        /// <summary>
        /// Disabling always stops status polling; re-enabling restarts it only when the control is
        /// also visible.
        /// </summary>
        private void PitchTrimControl_EnabledChanged(object sender, EventArgs e)
        {
            if (Enabled == false)
            {
                stopTimers();
            }
            else if (Visible)
            {
                startTimers();      // re-enabled while shown, as when a dialog over it closes
            }
        }

        private void enabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            enableControls(enabledCheckBox.Checked);
        }

        /// <summary>
        /// enabledCheckBox and the Update button are not touched, so the user can always turn the
        /// feature back on and save with the fields disabled.
        /// </summary>
        private void enableControls(bool enable)
        {
            trimStatusGroupBox.Enabled = enable;
            trimControlGroupBox.Enabled = enable;
            polarityGroupBox.Enabled = enable;
            upTextBox.Enabled = enable;
            neutralTextBox.Enabled = enable;
            downTextBox.Enabled = enable;
            powerTextBox.Enabled = enable;
            speedTextBox.Enabled = enable;
        }
    }
}
