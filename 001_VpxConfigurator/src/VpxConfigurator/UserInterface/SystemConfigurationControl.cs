/*
 * Shows and edits the VP-X system settings, the voltage limit and the secondary alternator,
 * reading them each time the control becomes visible while enabled. _systemConfiguration is the
 * baseline: the values last read from the connection or accepted by it. getDisplayedConfiguration
 * builds the same shape from the controls. Comparing the two when the control is hidden decides
 * whether to ask about saving. Saving goes through ConfigureSystem. On success the baseline is
 * replaced from the connection. On failure an error box names the error and the display is reset
 * to the baseline, discarding the edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VpxLink;
using VpxLink.Configuration;
using VpxConfigurator.Connection;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// The System Configuration screen: the VP-X's voltage limit and its secondary alternator.
    /// </summary>
    public class SystemConfigurationControl : UserControl
    {
        /// <summary>
        /// Baseline for change detection; replaced on every read, on every successful save, and
        /// with a fresh default when a read fails.
        /// </summary>
        private SystemConfiguration _systemConfiguration = new SystemConfiguration();

        public SystemConfigurationControl()
        {
            InitializeComponent();
        }

        private void visibleChanged(object sender, EventArgs e)
        {
            // Shown while disabled does nothing; hidden prompts only when the controls differ from
            // the baseline.
            if (Enabled && Visible)
            {
                updateConfiguration();
            }
            else if (Visible == false && configurationChanged())
            {
                promptSaveConfiguration();
            }
        }

        private void updateConfiguration()
        {
            try
            {
                VpxConnection connection = ConnectionManager.Instance.Connection();

                // Passes the circuits a VP-X Sport lacks, together with whether this unit is not a
                // Sport.
                secondaryAlternatorSelection.CircuitSelectionVisible(circuitsNotOnVpxSport(), !connection.VpxSport);
                volts32RadioButton.Enabled = !connection.VpxSport;     // a VP-X Sport is a 16 volt system (as RestoreSettings keeps it)
                // The connection's configuration is refreshed first, and the next line takes the
                // system part from it.
                connection.UpdateSystemConfiguration();
                _systemConfiguration = connection.Configuration.SystemConfiguration;
                updateDisplay();
            }
            catch (System.InvalidOperationException)
            {
                // Only InvalidOperationException is caught here. The default configuration becomes
                // both display and baseline, so hiding straight afterwards does not prompt.
                MessageBox.Show("Unable to retrieve system configuration from VP-X.",
                    "Unable to Read System Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _systemConfiguration = new SystemConfiguration();
                updateDisplay();
            }
        }

        /// <summary>
        /// Builds a CircuitConfiguration for each id from Flaps up to, but not including,
        /// LastCircuitId, only to read OnVpxSport. It is internal static so the wig-wag screen can
        /// reuse it.
        /// </summary>
        internal static List<CircuitId> circuitsNotOnVpxSport()
        {
            List<CircuitId> ids = new List<CircuitId>();
            for (CircuitId id = CircuitId.Flaps; id < CircuitId.LastCircuitId; id++)
            {
                if (!new CircuitConfiguration(id).OnVpxSport) ids.Add(id);
            }
            return ids;
        }

        private void updateDisplay()
        {
            // If the limit is neither value, both buttons end up unchecked.
            volts16RadioButton.Checked = _systemConfiguration.VoltageLimit == SystemVoltageLimit.Volts16;
            volts32RadioButton.Checked = _systemConfiguration.VoltageLimit == SystemVoltageLimit.Volts32;
            secondaryAlternatorSelection.SelectedCircuit = _systemConfiguration.SecondaryAlternator;
        }

        private void promptSaveConfiguration()
        {
            DialogResult result = MessageBox.Show("System configuration not saved. Save Changes?",
                "Changes Not Saved", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                saveConfiguration();
            }
        }

        private bool configurationChanged()
        {
            SystemConfiguration displayedConfiguration = getDisplayedConfiguration();

            // Only these two fields count as a change; anything else in SystemConfiguration is
            // ignored.
            return displayedConfiguration.VoltageLimit != _systemConfiguration.VoltageLimit ||
                displayedConfiguration.SecondaryAlternator != _systemConfiguration.SecondaryAlternator;
        }

        private void updateButtonClicked(object sender, EventArgs e)
        {
            saveConfiguration();
        }

        private void saveConfiguration()
        {
            try
            {
                VpxConnection connection = ConnectionManager.Instance.Connection();

                ConfigurationError error = connection.ConfigureSystem(getDisplayedConfiguration());
                if (error == ConfigurationError.None)
                {
                    // The baseline comes from the connection, not from the displayed values, so
                    // later checks compare against what the connection holds.
                    _systemConfiguration = connection.Configuration.SystemConfiguration;
                    checkMarkControl.AutoShow();
                }
                else
                {
                    updateFailedDialog(error);
                }
            }
            catch (System.SystemException)
            {
                // Any SystemException during the save is reported as ConnectionTimeout, whatever
                // its actual cause.
                updateFailedDialog(ConfigurationError.ConnectionTimeout);
            }
        }

        private void updateFailedDialog(ConfigurationError error)
        {
            string message = CircuitConfiguration.ErrorString(error) + ".\nSystem configuration update failed.";
            MessageBox.Show(message, "System Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Recover by displaying the current configuration as read from VPX.
            updateDisplay();
        }

        private SystemConfiguration getDisplayedConfiguration()
        {
            SystemConfiguration displayedConfiguration = new SystemConfiguration();
            // Anything but a checked 32 volt button reads as 16 volts, including neither button
            // checked. Compared with a baseline holding some other limit, that counts as a change.
            displayedConfiguration.VoltageLimit = volts32RadioButton.Checked ? SystemVoltageLimit.Volts32 : SystemVoltageLimit.Volts16;
            displayedConfiguration.SecondaryAlternator = secondaryAlternatorSelection.SelectedCircuit;
            return displayedConfiguration;
        }

        private GroupBox voltageLimitGroupBox;
        private RadioButton volts16RadioButton;
        private RadioButton volts32RadioButton;
        private Panel secondaryAlternatorPanel;
        private CircuitSelectionControl secondaryAlternatorSelection;
        private Button updateButton;
        private CheckMarkControl checkMarkControl;

        /// <summary>
        /// VisibleChanged is wired here; it is what triggers both the read on show and the save
        /// prompt on hide.
        /// </summary>
        private void InitializeComponent()
        {
            this.voltageLimitGroupBox = new GroupBox();
            this.volts16RadioButton = new RadioButton();
            this.volts32RadioButton = new RadioButton();
            this.secondaryAlternatorPanel = new Panel();
            this.secondaryAlternatorSelection = new CircuitSelectionControl();
            this.updateButton = new Button();
            this.checkMarkControl = new CheckMarkControl();
            this.SuspendLayout();
            // 
            // voltageLimitGroupBox
            // 
            this.voltageLimitGroupBox.Controls.Add(this.volts16RadioButton);
            this.voltageLimitGroupBox.Controls.Add(this.volts32RadioButton);
            this.voltageLimitGroupBox.Location = new Point(10, 10);
            this.voltageLimitGroupBox.Name = "voltageLimitGroupBox";
            this.voltageLimitGroupBox.Size = new Size(575, 50);
            this.voltageLimitGroupBox.Text = "System Voltage Limit";
            this.volts16RadioButton.AutoSize = true;
            this.volts16RadioButton.Location = new Point(20, 20);
            this.volts16RadioButton.Name = "volts16RadioButton";
            this.volts16RadioButton.Text = "16 Volts";
            this.volts32RadioButton.AutoSize = true;
            this.volts32RadioButton.Location = new Point(200, 20);
            this.volts32RadioButton.Name = "volts32RadioButton";
            this.volts32RadioButton.Text = "32 Volts";
            // 
            // secondaryAlternatorSelection, in a panel that Mono scales
            // 
            this.secondaryAlternatorPanel.Controls.Add(this.secondaryAlternatorSelection);
            this.secondaryAlternatorPanel.Location = new Point(10, 70);
            this.secondaryAlternatorPanel.Size = new Size(575, 320);
            this.secondaryAlternatorSelection.Dock = DockStyle.Fill;
            this.secondaryAlternatorSelection.GroupName = "Secondary Alternator";
            this.secondaryAlternatorSelection.Name = "secondaryAlternatorSelection";
            // 
            // updateButton
            // 
            this.updateButton.Location = new Point(505, 461);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new Size(75, 23);
            this.updateButton.Text = "Update";
            this.updateButton.Click += new EventHandler(this.updateButtonClicked);
            // 
            // checkMarkControl
            // 
            this.checkMarkControl.Location = new Point(473, 458);
            this.checkMarkControl.Name = "checkMarkControl";
            this.checkMarkControl.Size = new Size(29, 30);
            this.checkMarkControl.TabStop = false;
            // 
            // SystemConfigurationControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.voltageLimitGroupBox);
            this.Controls.Add(this.secondaryAlternatorPanel);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.checkMarkControl);
            this.Name = "SystemConfigurationControl";
            this.Size = new Size(595, 505);
            this.VisibleChanged += new EventHandler(this.visibleChanged);
            this.ResumeLayout(false);
        }
    }
}
