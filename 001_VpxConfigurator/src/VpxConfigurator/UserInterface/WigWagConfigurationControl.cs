/*
 * Shows and edits the wig-wag settings: two circuit selections, a warm-up period and a speed. It
 * reads them whenever the control becomes visible while enabled and compares them against
 * _wigWagConfiguration to decide whether to ask about saving on hide. The Update button and a Yes
 * to that prompt both send the displayed values with ConfigureWigWag. On success the baseline is
 * replaced from the connection; on failure the display is reset to the baseline. The Auto and
 * Steady buttons stand apart from this. They are set from the live system status on each read and
 * send SetWigWagMode as soon as one is clicked. They take no part in change detection or in the
 * Update button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxLink;
using VpxLink.Configuration;
using VpxConfigurator.Connection;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// The Wig-Wag Configuration screen: the two circuits that alternate, their warm-up period and
    /// speed, and the wig-wag mode (auto or steady).
    /// </summary>
    public class WigWagConfigurationControl : UserControl
    {
        /// <summary>
        /// Baseline of the four compared fields; replaced on each read, each successful save, and
        /// with a default when a read fails.
        /// </summary>
        private WigWagConfiguration _wigWagConfiguration = new WigWagConfiguration();

        public WigWagConfigurationControl()
        {
            InitializeComponent();
        }

        private void visibleChanged(object sender, EventArgs e)
        {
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

                // Reuses the system screen's list, so both device selections treat VP-X Sport
                // circuits the same way.
                List<CircuitId> notOnVpxSport = SystemConfigurationControl.circuitsNotOnVpxSport();
                device1Selection.CircuitSelectionVisible(notOnVpxSport, !connection.VpxSport);
                device2Selection.CircuitSelectionVisible(notOnVpxSport, !connection.VpxSport);
                connection.UpdateWigWagConfiguration();
                _wigWagConfiguration = connection.Configuration.WigWagConfiguration;
                updateDisplay();

                // The mode comes from the system status, not from the wig-wag configuration. If
                // the read throws before this point, the mode buttons keep whatever they showed
                // before.
                bool steady = connection.SystemStatus.WigWagSteady;
                steadyRadioButton.Checked = steady;
                autoRadioButton.Checked = !steady;
            }
            catch (System.InvalidOperationException)
            {
                MessageBox.Show("Unable to retrieve wig-wag configuration from VP-X.",
                    "Unable to Read Wig-Wag Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _wigWagConfiguration = new WigWagConfiguration();
                updateDisplay();
            }
        }

        private void updateDisplay()
        {
            device1Selection.SelectedCircuit = _wigWagConfiguration.Device1;
            device2Selection.SelectedCircuit = _wigWagConfiguration.Device2;
            // Shown as plain integers. getDisplayedConfiguration parses them back with
            // Convert.ToInt32.
            warmUpPeriodTextBox.Text = _wigWagConfiguration.WarmUpPeriod.ToString();
            speedTextBox.Text = _wigWagConfiguration.Speed.ToString();
        }

        private void promptSaveConfiguration()
        {
            DialogResult result = MessageBox.Show("Wig-wag configuration not saved. Save Changes?",
                "Changes Not Saved", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                saveConfiguration();
            }
        }

        private bool configurationChanged()
        {
            WigWagConfiguration displayedConfiguration = getDisplayedConfiguration();

            // The mode is not compared, because clicking a mode button sends it at once.
            return displayedConfiguration.Device1 != _wigWagConfiguration.Device1 ||
                displayedConfiguration.Device2 != _wigWagConfiguration.Device2 ||
                displayedConfiguration.WarmUpPeriod != _wigWagConfiguration.WarmUpPeriod ||
                displayedConfiguration.Speed != _wigWagConfiguration.Speed;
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

                // The displayed values are sent as one configuration; the returned error decides
                // between the check mark and the failure box.
                ConfigurationError error = connection.ConfigureWigWag(getDisplayedConfiguration());
                if (error == ConfigurationError.None)
                {
                    _wigWagConfiguration = connection.Configuration.WigWagConfiguration;
                    checkMarkControl.AutoShow();
                }
                else
                {
                    updateFailedDialog(error);
                }
            }
            catch (System.SystemException)
            {
                // Any SystemException during the save is shown as ConnectionTimeout.
                updateFailedDialog(ConfigurationError.ConnectionTimeout);
            }
        }

        private void updateFailedDialog(ConfigurationError error)
        {
            string message = CircuitConfiguration.ErrorString(error) + ".\nWig-wag configuration update failed.";
            MessageBox.Show(message, "Wig-Wag Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Recover by displaying the current configuration as read from VPX.
            updateDisplay();
        }

        private WigWagConfiguration getDisplayedConfiguration()
        {
            WigWagConfiguration displayedConfiguration = new WigWagConfiguration();
            displayedConfiguration.Device1 = device1Selection.SelectedCircuit;
            displayedConfiguration.Device2 = device2Selection.SelectedCircuit;
            // The two parses run in order, so a FormatException stops at the first failure. For
            // example, with warm-up "abc" and speed "10", both keep the WigWagConfiguration
            // defaults. With warm-up "5" and speed "x", the warm-up becomes 5 and the speed keeps
            // its default.
            try
            {
                displayedConfiguration.WarmUpPeriod = Convert.ToInt32(warmUpPeriodTextBox.Text);
                displayedConfiguration.Speed = Convert.ToInt32(speedTextBox.Text);
            }
            catch (System.FormatException)
            {
            }
            return displayedConfiguration;
        }

        // the warm-up period and speed: a byte each in the wig-wag message
        private void warmUpPeriodValidating(object sender, CancelEventArgs e)
        {
            FlapControl.validate(errorProvider, warmUpPeriodTextBox, 0, 255, "Warm-up period must be between 0 and 255", e);
        }

        private void speedValidating(object sender, CancelEventArgs e)
        {
            FlapControl.validate(errorProvider, speedTextBox, 0, 255, "Speed must be between 0 and 255", e);
        }

        /// <summary>
        /// Sends the mode on every click of either button, even when it is already checked. A
        /// SystemException is dropped silently, and the button stays as clicked.
        /// </summary>
        private void modeClicked(object sender, EventArgs e)
        {
            try
            {
                ConnectionManager.Instance.Connection().SetWigWagMode(steadyRadioButton.Checked ? WigWagMode.Steady : WigWagMode.Auto);
            }
            catch (System.SystemException)
            {
            }
        }

        private TableLayoutPanel devicesPanel;
        private CircuitSelectionControl device1Selection;
        private CircuitSelectionControl device2Selection;
        private Label warmUpPeriodLabel;
        private TextBox warmUpPeriodTextBox;
        private Label speedLabel;
        private TextBox speedTextBox;
        private GroupBox modeGroupBox;
        private RadioButton autoRadioButton;
        private RadioButton steadyRadioButton;
        private Button updateButton;
        private CheckMarkControl checkMarkControl;
        private ErrorProvider errorProvider;

        /// <summary>
        /// The mode buttons are wired to Click, not CheckedChanged. Setting Checked in
        /// updateConfiguration therefore does not send a mode back to the VP-X.
        /// </summary>
        private void InitializeComponent()
        {
            this.devicesPanel = new TableLayoutPanel();
            this.device1Selection = new CircuitSelectionControl();
            this.device2Selection = new CircuitSelectionControl();
            this.warmUpPeriodLabel = new Label();
            this.warmUpPeriodTextBox = new TextBox();
            this.speedLabel = new Label();
            this.speedTextBox = new TextBox();
            this.modeGroupBox = new GroupBox();
            this.autoRadioButton = new RadioButton();
            this.steadyRadioButton = new RadioButton();
            this.updateButton = new Button();
            this.checkMarkControl = new CheckMarkControl();
            this.errorProvider = new ErrorProvider { ContainerControl = this };
            this.SuspendLayout();
            // 
            // devicesPanel: the two circuit selections side by side
            // 
            this.devicesPanel.ColumnCount = 2;
            this.devicesPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.devicesPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.devicesPanel.Controls.Add(this.device1Selection, 0, 0);
            this.devicesPanel.Controls.Add(this.device2Selection, 1, 0);
            this.devicesPanel.Location = new Point(5, 5);
            this.devicesPanel.RowCount = 1;
            this.devicesPanel.Size = new Size(585, 330);
            this.device1Selection.ButtonMargin = 2;
            this.device1Selection.Dock = DockStyle.Fill;
            this.device1Selection.GroupName = "Device 1";
            this.device1Selection.Name = "device1Selection";
            this.device1Selection.ShortDisplayNames = true;
            this.device2Selection.ButtonMargin = 2;
            this.device2Selection.Dock = DockStyle.Fill;
            this.device2Selection.GroupName = "Device 2";
            this.device2Selection.Name = "device2Selection";
            this.device2Selection.ShortDisplayNames = true;
            // 
            // warm-up period and speed
            // 
            this.warmUpPeriodLabel.AutoSize = true;
            this.warmUpPeriodLabel.Location = new Point(15, 350);
            this.warmUpPeriodLabel.Text = "Warm-Up Period";
            this.warmUpPeriodTextBox.Location = new Point(120, 347);
            this.warmUpPeriodTextBox.Name = "warmUpPeriodTextBox";
            this.warmUpPeriodTextBox.Size = new Size(50, 20);
            this.warmUpPeriodTextBox.Validating += new CancelEventHandler(this.warmUpPeriodValidating);
            this.speedLabel.AutoSize = true;
            this.speedLabel.Location = new Point(15, 380);
            this.speedLabel.Text = "Speed";
            this.speedTextBox.Location = new Point(120, 377);
            this.speedTextBox.Name = "speedTextBox";
            this.speedTextBox.Size = new Size(50, 20);
            this.speedTextBox.Validating += new CancelEventHandler(this.speedValidating);
            // 
            // modeGroupBox
            // 
            this.modeGroupBox.Controls.Add(this.autoRadioButton);
            this.modeGroupBox.Controls.Add(this.steadyRadioButton);
            this.modeGroupBox.Location = new Point(300, 340);
            this.modeGroupBox.Size = new Size(285, 60);
            this.modeGroupBox.Text = "Wig-Wag Mode";
            this.autoRadioButton.AutoSize = true;
            this.autoRadioButton.Location = new Point(20, 25);
            this.autoRadioButton.Name = "autoRadioButton";
            this.autoRadioButton.Text = "Auto";
            this.autoRadioButton.Click += new EventHandler(this.modeClicked);
            this.steadyRadioButton.AutoSize = true;
            this.steadyRadioButton.Location = new Point(150, 25);
            this.steadyRadioButton.Name = "steadyRadioButton";
            this.steadyRadioButton.Text = "Steady";
            this.steadyRadioButton.Click += new EventHandler(this.modeClicked);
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
            // WigWagConfigurationControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.devicesPanel);
            this.Controls.Add(this.warmUpPeriodLabel);
            this.Controls.Add(this.warmUpPeriodTextBox);
            this.Controls.Add(this.speedLabel);
            this.Controls.Add(this.speedTextBox);
            this.Controls.Add(this.modeGroupBox);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.checkMarkControl);
            this.Name = "WigWagConfigurationControl";
            this.Size = new Size(595, 505);
            this.VisibleChanged += new EventHandler(this.visibleChanged);
            this.ResumeLayout(false);
        }
    }
}
