/*
 * Edits and monitors the roll trim settings of a VP-X unit through the shared connection from
 * ConnectionManager.Instance. When the control is shown while enabled, it reads the roll trim
 * configuration into the enable check box, the polarity buttons and three 0-255 text boxes, then
 * starts statusTimer, whose ticks refresh the position, running, faulted and fault code labels.
 * The Update button sends the displayed values back to the device. Hiding the control stops
 * polling and offers to save if the display differs from the last configuration read or saved.
 * Holding a move button repeats a move command on every moveButtonTimer tick until the mouse is
 * released.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxLink;
using VpxLink.Configuration;
using VpxLink.Message;

namespace VpxConfigurator.UserInterface 
{
    public partial class RollTrimControl : UserControl
    {   
        /// <summary>
        /// Last configuration read from or accepted by the device; configurationChanged compares
        /// the display against it, and failed saves restore the display from it.
        /// </summary>
        private TrimConfiguration _trimConfiguration = new TrimConfiguration();
        /// <summary>
        /// Written on mouse down and read by every moveButtonTimer tick, so it holds the direction
        /// of the button last pressed.
        /// </summary>
        private TrimDirection _moveDirection;

        public RollTrimControl() 
        {
            InitializeComponent();
            // Applies the check box's designer default before any configuration is read;
            // afterwards the CheckedChanged handler keeps the dependent controls in step.
            enableControls(enabledCheckBox.Checked);
        }      

        // Called when control becomes visible
        private void visibleChanged(object sender, EventArgs e) 
        {
            // Each showing while enabled re-reads from the device and overwrites the text boxes,
            // so edits left unsaved are replaced.
            if (Enabled && Visible) 
            {
                updateConfiguration();
                startTimers();
            } 
            else if (!Visible) 
            {
                stopTimers();
            }

            // Runs after polling has stopped; the comparison uses the values still in the controls
            // against _trimConfiguration.
            if (!Visible && configurationChanged()) 
            {
                promptSaveConfiguration();
            }
        }

        private void startTimers() 
        {                       
            // Only the status timer is managed here; moveButtonTimer is started and stopped by the
            // move button mouse handlers.
            statusTimer.Start();
        }

        private void stopTimers() 
        {                        
            statusTimer.Stop();
        }

        private bool configurationChanged() 
        {
            TrimConfiguration currentConfiguration = getDisplayedConfiguration();

            // Type, Power and Speed are not compared, so only these five fields decide whether the
            // save prompt appears.
            if (currentConfiguration.Enabled != _trimConfiguration.Enabled
                || currentConfiguration.ReversePolarity != _trimConfiguration.ReversePolarity
                || currentConfiguration.DownEndpoint != _trimConfiguration.DownEndpoint
                || currentConfiguration.NeutralPoint != _trimConfiguration.NeutralPoint
                || currentConfiguration.UpEndpoint != _trimConfiguration.UpEndpoint) 
            {
                return true;
            }
            else 
            {
                return false;
            }
        }

        private void promptSaveConfiguration() 
        {
            DialogResult result = MessageBox.Show("Roll trim configuration not saved. Save Changes?", "Changes Not Saved", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // On No nothing is written and the edits stay in the controls until the next showing
            // reloads them.
            if (result == DialogResult.Yes) 
            {
                saveConfiguration();
            }
        }

        private void updateConfiguration() 
        {                                    
            try 
            {
                ConnectionManager cm = ConnectionManager.Instance;
                VpxConnection connection = cm.Connection();
                // Asks the device to refresh its roll trim settings, then takes the copy held in
                // connection.Configuration rather than a returned value.
                connection.UpdateRollTrimConfiguration();
                _trimConfiguration = connection.Configuration.RollTrimConfiguration;
                updateDisplay();
            } 
            catch (InvalidOperationException) 
            {
                MessageBox.Show("Unable to retrieve roll trim configuration from " + "VP-X.", "Unable to Read Roll Trim Configuration", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The display is not refreshed here, so the controls keep their earlier values
                // while the stored configuration becomes a fresh default.
                _trimConfiguration = new TrimConfiguration();
            }
        }

        private void updateDisplay() 
        {           
            // Setting Checked raises CheckedChanged when the value changes, which re-runs
            // enableControls.
            enabledCheckBox.Checked = _trimConfiguration.Enabled;
            if (_trimConfiguration.ReversePolarity) 
            {
                invertedPolarityButton.Checked = true;
            } 
            else 
            {
                standardPolarityButton.Checked = true;
            }

            // The Left box maps to DownEndpoint and the Right box to UpEndpoint, matching the move
            // buttons' Down and Up directions.
            leftTextBox.Text = _trimConfiguration.DownEndpoint.ToString();
            rightTextBox.Text = _trimConfiguration.UpEndpoint.ToString();
            neutralTextBox.Text = _trimConfiguration.NeutralPoint.ToString();

            updateEnabledState();
        }

        private void updateEnabledState() 
        {
            
        }

        private void updateButtonClicked(object sender, EventArgs e) 
        {
            saveConfiguration();            
        }

        // Write configuration to VP-X
        private void saveConfiguration() 
        {
            try 
            {
                TrimConfiguration configuration = getDisplayedConfiguration();                                   
                ConnectionManager cm = ConnectionManager.Instance;
                VpxConnection connection = cm.Connection();
                // ConfigurationError.None means success; the stored copy is then taken back from
                // the connection, not from the object just sent.
                ConfigurationError errors = connection.ConfigureRollTrim(configuration);
                if (errors == ConfigurationError.None) 
                {
                    _trimConfiguration = connection.Configuration.RollTrimConfiguration;
                    checkMarkControl.AutoShow();
                }
                else 
                {
                    updateFailedDialog(errors);
                }
            } 
            catch (TimeoutException) 
            {               
                updateFailedDialog(ConfigurationError.ConnectionTimeout);
            } 
            catch (SystemException) 
            {                
                updateFailedDialog(ConfigurationError.ConnectionTimeout);
            }
        }

        // Tell user configuration succeeded
        private void updateCompleteDialog() 
        {
            MessageBox.Show("Roll trim configuration successfully updated.", "Roll Trim Configuration Updated"
                    , MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Tell user configuration failed
        private void updateFailedDialog(ConfigurationError error) 
        {
            // Example message: the error text, a period, a newline, then the fixed failure line.
            String message = CircuitConfiguration.ErrorString(error) + ".\n" +
                    "Roll trim configuration update failed.";

            MessageBox.Show(message, "Roll Trim Update Failed", MessageBoxButtons.OK, 
                MessageBoxIcon.Error);
            // Restores the controls to the last known configuration, discarding the values that
            // failed to save.
            updateDisplay();
        }

        // Reads control values into config object.
        private TrimConfiguration getDisplayedConfiguration() 
        {
            // Returned object starts default-constructed, so any field not set below keeps its
            // constructed value.
            TrimConfiguration configuration = new TrimConfiguration();
            configuration.Type = TrimType.Roll;

            configuration.Enabled = enabledCheckBox.Checked;

            if (invertedPolarityButton.Checked) 
            {
                configuration.ReversePolarity = true;
            } 
            else 
            {
                configuration.ReversePolarity = false;
            }

            try 
            {
                // Conversions run in order; if one throws FormatException, the later fields are
                // skipped. Example: left "12", right "abc" gives DownEndpoint 12 while UpEndpoint,
                // NeutralPoint, Power and Speed stay as constructed.
                configuration.DownEndpoint = Convert.ToInt32(leftTextBox.Text);
                configuration.UpEndpoint = Convert.ToInt32(rightTextBox.Text);
                configuration.NeutralPoint = Convert.ToInt32(neutralTextBox.Text);                
                // Power and Speed are not on the form; they are fixed here at 90 and 0.
                configuration.Power = 90;
                configuration.Speed = 0;
            } 
            catch (FormatException) 
            {
                // Leave configuration as is
            }

            return configuration;
        }             

        // Called on timer events
        private void statusTimerTick(object sender, EventArgs e) 
        {         
            try 
            {
                ConnectionManager cm = ConnectionManager.Instance;
                VpxConnection connection = cm.Connection();
                // Roll trim fields are read from the connection's flap trim status message
                // together with the system status.
                updateStatus(connection.FlapTrimStatus, connection.SystemStatus);
            } 
            catch (SystemException) 
            {
            }
        }

        // Update controls with these values.
        private void updateStatus(FlapTrimStatusMessage status, SystemStatusMessage systemStatus) 
        {                                           
            positionValueLabel.Text = status.RollTrimPosition.ToString();
            runningValueLabel.Text = status.RollTrimRunning ? "Yes" : "No";
            faultedValueLabel.Text = status.RollTrimFaulted ? "Yes" : "No";
                        
            // A trim switch disable fault is shown as a self-check failure only when the system
            // status also flags the roll trim startup check as failed.
            if (status.RollTrimFault == FaultCode.TrimSwitchDisable && systemStatus.RollTrimStartupCheckFailed) 
            {
                faultCodeValueLabel.Text = "Self-Check Failed";
            } 
            else 
            {
                faultCodeValueLabel.Text = FaultCodeHelper.FaultString(status.RollTrimFault);
            }                           
        }        

        // Tell VP-X to move trim
        private void moveButtonTimerTick(object sender, EventArgs e) 
        {
            try 
            {
                ConnectionManager cm = ConnectionManager.Instance;
                VpxConnection connection = cm.Connection();                
                // The designer sets no Interval, so the Timer's default applies, and the first
                // command goes out on the first tick after the press, not at the press itself.
                connection.MoveTrim(TrimType.Roll, _moveDirection);
            } 
            catch (TimeoutException) 
            {                
            } 
            catch (SystemException) 
            {                
            }
        }

        // Capture movement commands
        private void moveLeftButtonMouseDown(object sender, MouseEventArgs e) 
        {
            // Left maps to TrimDirection.Down and right to TrimDirection.Up.
            _moveDirection = TrimDirection.Down;
            moveButtonTimer.Start();            
        }

        private void moveLeftButtonMouseUp(object sender, MouseEventArgs e) 
        {
            // Movement stops only when the mouse is released over the pressed button, because only
            // MouseUp stops the timer.
            moveButtonTimer.Stop();
        }

        private void moveRightButtonMouseDown(object sender, MouseEventArgs e) 
        {
            _moveDirection = TrimDirection.Up;
            moveButtonTimer.Start();            
        }

        private void moveRightButtonMouseUp(object sender, MouseEventArgs e) 
        {
            moveButtonTimer.Stop();            
        }

        private void resetFaultButtonClicked(object sender, EventArgs e) 
        {
            try 
            {
                ConnectionManager cm = ConnectionManager.Instance;
                VpxConnection connection = cm.Connection();
                // Failures are ignored silently; the user sees the result only through later
                // status updates.
                connection.ResetTrimFault(TrimType.Roll);
            } 
            catch (TimeoutException) 
            {                
            } 
            catch (SystemException) 
            {                
            }
        }  

        /// <summary>
        /// Accepts whole numbers from 0 to 255 inclusive. Example: "255" passes, "256" fails the
        /// range check, and "abc" or "" throw inside the try and fall through to the failure
        /// message.
        /// </summary>
        private bool positionValid(String value, out String errorMsg) 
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
            catch (Exception) 
            {
            }
            errorMsg = "Value must be between 0 and 255";
            return false;
        }

        private void leftEndpointValidating(object sender, CancelEventArgs e) 
        {
            String errorMsg;
            if (!positionValid(leftTextBox.Text, out errorMsg)) 
            {
                // Cancelling keeps focus in the box until the value is valid, and selecting all
                // the text lets the next keystroke replace it.
                e.Cancel = true;
                leftTextBox.Select(0, leftTextBox.Text.Length);
                leftErrorProvider.SetError(leftTextBox, errorMsg);
            }
        }

        private void leftEndpointValidated(object sender, EventArgs e) 
        {
            // Validated fires only after Validating was not cancelled, so the error icon is
            // cleared only once the value is in range.
            leftErrorProvider.SetError(leftTextBox, "");
        }

        private void neutralPointValidating(object sender, CancelEventArgs e) 
        {
            String errorMsg;
            if (!positionValid(neutralTextBox.Text, out errorMsg)) 
            {
                e.Cancel = true;
                neutralTextBox.Select(0, neutralTextBox.Text.Length);
                neutralErrorProvider.SetError(neutralTextBox, errorMsg);
            }
        }

        private void neutralPointValidated(object sender, EventArgs e) 
        {
            neutralErrorProvider.SetError(neutralTextBox, "");
        }

        private void rightEndpointValidating(object sender, CancelEventArgs e) 
        {
            String errorMsg;
            if (!positionValid(rightTextBox.Text, out errorMsg)) 
            {
                e.Cancel = true;
                rightTextBox.Select(0, rightTextBox.Text.Length);
                rightErrorProvider.SetError(rightTextBox, errorMsg);
            }
        }

        private void rightEndpointValidated(object sender, EventArgs e) 
        {
            rightErrorProvider.SetError(rightTextBox, "");
        }

        private void enterKeyPress(object sender, KeyPressEventArgs e) 
        {
            // Validate checks the control that has focus, so pressing Enter shows a range error
            // without leaving the box.
            if (e.KeyChar == (char)Keys.Enter) 
            {
                Validate();
            }
        }

        private void RollTrimControl_EnabledChanged(object sender, EventArgs e) 
        {
            // Re-enabling while visible restarts polling but, unlike visibleChanged, does not
            // reload the configuration.
            if (!Enabled) 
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

        private void enableControls(bool enable) 
        {
            // The status and control group boxes follow the check box too, so unchecking it also
            // disables the move buttons and status labels, while the check box and the Update and
            // Reset buttons stay usable.
            rollTrimStatusGroupBox.Enabled = enable;
            rollTrimControlGroupBox.Enabled = enable;
            polarityGroupBox.Enabled = enable;
            leftTextBox.Enabled = enable;
            neutralTextBox.Enabled = enable;
            rightTextBox.Enabled = enable;
        }
        
    }
}
