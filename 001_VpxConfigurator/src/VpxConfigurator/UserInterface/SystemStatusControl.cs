/*
 * A WinForms control that shows a connected unit's status once a second: readings, fault flags and
 * the state of 16 external switches. Polling runs only while the control is both visible and
 * enabled; the VisibleChanged and EnabledChanged handlers start and stop one timer. Each tick
 * reads SystemStatus from the ConnectionManager singleton's connection and passes that message to
 * three display methods, one per group box. The switch labels are found by index in a dictionary
 * built after InitializeComponent, so the constructor's order matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxLink;
using VpxLink.Message;

namespace VpxConfigurator.UserInterface
{
    public class SystemStatusControl : UserControl
    {
        private IContainer components;
        private GroupBox systemStatusGroupBox;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label systemCurrentValueLabel;
        private Label mainBusVoltsValueLabel;
        private Label wigWagModeValueLabel;
        private Label tempValueLabel;
        private Label auxBatteryVoltageValueLabel;
        private Label wigWagActiveValueLabel;
        private Label starterAnnunciatorValueLabel;
        private Label softwareUpdateValueLabel;
        /// <summary>
        /// Interval is 1000 ms, set in InitializeComponent; it belongs to components, so it is
        /// disposed with the control.
        /// </summary>
        private Timer statusTimer;
        private GroupBox systemFaultGroupBox;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Each fault label has its own ErrorProvider, so each icon and message is set or cleared
        /// on its own.
        /// </summary>
        private Label sysCurrentGt48Label;
        private ErrorProvider sysCurrentGt48ErrorProvider;
        private Label sysCurrentGt60Label;
        private ErrorProvider sysCurrentGt60ErrorProvider;
        private Label dataIntegrityFailLabel;
        private Label extDataMissingLabel;
        private Label xbusCommFailureLabel;
        private Label resetLabel;
        private ErrorProvider dataIntegrityFailErrorProvider;
        private ErrorProvider extDataMissingErrorProvider;
        private ErrorProvider xbusCommFailureErrorProvider;
        private ErrorProvider resetErrorProvider;
        private Label busDeltaVoltageLabel;
        private Label starterDeltaVoltageLabel;
        private ErrorProvider busDeltaVoltageErrorProvider;
        private ErrorProvider starterDeltaVoltageErrorProvider;
        private GroupBox switchStatusGroupBox;
        private TableLayoutPanel tableLayoutPanel3;
        private Label swt1Label;
        private Label swt2Label;
        private Label swt3Label;
        private Label swt4Label;
        private Label swt5Label;
        private Label swt6Label;
        private Label swt7Label;
        private Label swt8Label;
        private Label swt9Label;
        private Label swt10Label;
        private Label flapsUpLabel;
        private Label flapsDownLabel;
        private Label pitchTrimUpLabel;
        private Label pitchTrimDownLabel;
        private Label rollTrimLeftLabel;
        private Label rollTrimRightLabel;
        private Label swt1Value;
        private Label swt2Value;
        private Label swt3Value;
        private Label swt4Value;
        private Label swt5Value;
        private Label swt6Value;
        private Label swt7Value;
        private Label swt8Value;
        private Label swt9Value;
        private Label swt10Value;
        private Label flapsUpValue;
        private Label flapsDownValue;
        private Label pitchUpValue;
        private Label pitchDownValue;
        private Label rollLeftValue;
        private Label rollRightValue;
        /// <summary>
        /// Keys run from 0 to 15, and each key is the switch index passed to isSwitchOn.
        /// updateSwitchDisplay reads keys 0 to Constants.NumberOfSwitches - 1, so every index in
        /// that range needs an entry here.
        /// </summary>
        private Dictionary<int, Label> _switches = new Dictionary<int, Label>();
        public SystemStatusControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the value labels are null until it creates
            // them.
            initializeSwitchList();
        }

        /// <summary>
        /// Keys 0–9 are switches 1–10, then flaps up/down, pitch trim up/down and roll trim
        /// left/right. Dictionary.Add throws on a duplicate key, so this runs once only.
        /// </summary>
        private void initializeSwitchList()
        {
            _switches.Add(0, swt1Value);
            _switches.Add(1, swt2Value);
            _switches.Add(2, swt3Value);
            _switches.Add(3, swt4Value);
            _switches.Add(4, swt5Value);
            _switches.Add(5, swt6Value);
            _switches.Add(6, swt7Value);
            _switches.Add(7, swt8Value);
            _switches.Add(8, swt9Value);
            _switches.Add(9, swt10Value);
            _switches.Add(10, flapsUpValue);
            _switches.Add(11, flapsDownValue);
            _switches.Add(12, pitchUpValue);
            _switches.Add(13, pitchDownValue);
            _switches.Add(14, rollLeftValue);
            _switches.Add(15, rollRightValue);
        }
        /// <summary>
        /// Refreshes at once when shown, instead of leaving the designer defaults until the first
        /// tick. If the control is visible but disabled, nothing starts here;
        /// SystemStatusControl_EnabledChanged starts the timer when it is enabled again.
        /// </summary>
        private void visibleChanged(object sender, EventArgs e)
        {
            if (Enabled && Visible)
            {
                updateStatus();
                startTimers();
            }
            else if (!Visible)
            {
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
        /// Any SystemException is swallowed, such as a NullReferenceException if the connection or
        /// its SystemStatus is null. The labels then keep their last values, and the next tick
        /// tries again. An exception partway through leaves the labels already written with new
        /// values and the rest with old ones.
        /// </summary>
        private void updateStatus()
        {
            try 
            {
                ConnectionManager cm = ConnectionManager.Instance;
                var conn = cm.Connection();

                updateDisplay(conn.SystemStatus);
            }
            catch (SystemException) { }
        }

        /// <summary>
        /// Runs in this fixed order, so an exception in an earlier step skips the later group boxes
        /// for that tick.
        /// </summary>
        private void updateDisplay(SystemStatusMessage status)
        {
            updateStatusDisplay(status);
            updateFaultDisplay(status);
            updateSwitchDisplay(status);
        }

        private void updateStatusDisplay(SystemStatusMessage status)
        {
            // The numbers use default ToString with no unit; only the temperature gets a suffix.
            systemCurrentValueLabel.Text = status.SystemCurrent.ToString();
            mainBusVoltsValueLabel.Text = status.MainBusVoltage.ToString();
            tempValueLabel.Text = status.InternalTemperature.ToString() + " C";
            auxBatteryVoltageValueLabel.Text = status.AuxBatteryVoltage.ToString();
            starterAnnunciatorValueLabel.Text = status.StarterActive ? "On" : "Off";
            wigWagModeValueLabel.Text = status.WigWagSteady ? "Steady" : "Auto";
            wigWagActiveValueLabel.Text = status.WigWagActive ? "Yes" : "No";
            softwareUpdateValueLabel.Text = status.SoftwareUpdate ? "Yes" : "No";
        }

        /// <summary>
        /// Every flag is written on every tick. A non-empty message shows the provider's icon
        /// beside the label, with the message as its tooltip. An empty string removes the icon, so
        /// a fault the unit clears disappears on the next tick. The 48A and 60A flags are
        /// independent, and both can show at once.
        /// </summary>
        private void updateFaultDisplay(SystemStatusMessage status)
        {
            if (status.CurrentOver48A)
            {
                sysCurrentGt48ErrorProvider.SetError(sysCurrentGt48Label, "Total system current is over 48A");
            }
            else
            {
                sysCurrentGt48ErrorProvider.SetError(sysCurrentGt48Label, "");
            }

            if (status.CurrentOver60A)
            {
                sysCurrentGt60ErrorProvider.SetError(sysCurrentGt60Label, "Total system current is over 60A");
            }
            else
            {
                sysCurrentGt60ErrorProvider.SetError(sysCurrentGt60Label, "");
            }

            if (status.DataIntegrityFailure)
            {
                dataIntegrityFailErrorProvider.SetError(dataIntegrityFailLabel, "A data integrity error has occurred");
            }
            else
            {
                dataIntegrityFailErrorProvider.SetError(dataIntegrityFailLabel, "");
            }

            if (status.ExternalDataMissing)
            {
                extDataMissingErrorProvider.SetError(extDataMissingLabel, "External data is currently not being received from the EFIS");
            }
            else
            {
                extDataMissingErrorProvider.SetError(extDataMissingLabel, "");
            }

            if (status.XBusCommFailure)
            {
                xbusCommFailureErrorProvider.SetError(xbusCommFailureLabel, "An X-Bus communications failure has occurred");
            }
            else
            {
                xbusCommFailureErrorProvider.SetError(xbusCommFailureLabel, "");
            }

            if (status.ControlUnitReset)
            {
                resetErrorProvider.SetError(resetLabel, "A VP-X reset has occurred");
            }
            else
            {
                resetErrorProvider.SetError(resetLabel, "");
            }

            if (status.BusDeltaVoltageExceeded)
            {
                busDeltaVoltageErrorProvider.SetError(busDeltaVoltageLabel, "The X-Bus bus voltage delta limit has been exceeded");
            }
            else
            {
                busDeltaVoltageErrorProvider.SetError(busDeltaVoltageLabel, "");
            }

            if (status.StarterDeltaVoltageExceeded)
            {
                starterDeltaVoltageErrorProvider.SetError(starterDeltaVoltageLabel, "The X-Bus starter voltage delta limit has been exceeded");
            }
            else
            {
                starterDeltaVoltageErrorProvider.SetError(starterDeltaVoltageLabel, "");
            }
        }

        private void updateSwitchDisplay(SystemStatusMessage status)
        {
            // The bound is Constants.NumberOfSwitches, not _switches.Count. With a value of 16, i
            // runs 0..15 and matches every key. A larger value would throw KeyNotFoundException,
            // which updateStatus swallows.
            for (int i = 0; i < Constants.NumberOfSwitches; i++)
            {
                Label display = _switches[i];
                display.Text = status.isSwitchOn(i) ? "On" : "Off";
            }
        }

        /// <summary>
        /// A WinForms Timer raises Tick on the UI thread, so the labels are set directly without
        /// Invoke.
        /// </summary>
        private void statusTimerTick(object sender, EventArgs e)
        {
            updateStatus();
        }

        /// <summary>
        /// Disabling stops polling even while the control is shown. Re-enabling a hidden control
        /// starts nothing, because visibleChanged handles that case when it is shown.
        /// </summary>
        private void SystemStatusControl_EnabledChanged(object sender, EventArgs e)
        {
            if (!Enabled)
            {
                stopTimers();
            }
            else if (Visible)
            {
                // No updateStatus call here, so the first refresh after re-enabling comes one
                // interval later.
                startTimers();      // re-enabled while shown, as when a dialog over it closes
            }
        }

        /// <summary>
        /// components owns the timer and the eight ErrorProviders, so disposing it stops the timer
        /// and removes the icons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three group boxes of TableLayoutPanels, with name labels beside value labels. It
        /// sets the timer's 1000 ms interval and Tick handler and wires the EnabledChanged and
        /// VisibleChanged handlers, but does not start the timer.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            systemStatusGroupBox = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            systemCurrentValueLabel = new Label();
            mainBusVoltsValueLabel = new Label();
            wigWagModeValueLabel = new Label();
            tempValueLabel = new Label();
            auxBatteryVoltageValueLabel = new Label();
            wigWagActiveValueLabel = new Label();
            starterAnnunciatorValueLabel = new Label();
            softwareUpdateValueLabel = new Label();
            statusTimer = new Timer(components);
            systemFaultGroupBox = new GroupBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            sysCurrentGt48Label = new Label();
            sysCurrentGt60Label = new Label();
            dataIntegrityFailLabel = new Label();
            extDataMissingLabel = new Label();
            xbusCommFailureLabel = new Label();
            resetLabel = new Label();
            busDeltaVoltageLabel = new Label();
            starterDeltaVoltageLabel = new Label();
            sysCurrentGt48ErrorProvider = new ErrorProvider(components);
            sysCurrentGt60ErrorProvider = new ErrorProvider(components);
            dataIntegrityFailErrorProvider = new ErrorProvider(components);
            extDataMissingErrorProvider = new ErrorProvider(components);
            xbusCommFailureErrorProvider = new ErrorProvider(components);
            resetErrorProvider = new ErrorProvider(components);
            busDeltaVoltageErrorProvider = new ErrorProvider(components);
            starterDeltaVoltageErrorProvider = new ErrorProvider(components);
            switchStatusGroupBox = new GroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            swt1Label = new Label();
            swt2Label = new Label();
            swt3Label = new Label();
            swt4Label = new Label();
            swt5Label = new Label();
            swt6Label = new Label();
            swt7Label = new Label();
            swt8Label = new Label();
            swt9Label = new Label();
            swt10Label = new Label();
            flapsUpLabel = new Label();
            flapsDownLabel = new Label();
            pitchTrimUpLabel = new Label();
            pitchTrimDownLabel = new Label();
            rollTrimLeftLabel = new Label();
            rollTrimRightLabel = new Label();
            swt1Value = new Label();
            swt2Value = new Label();
            swt3Value = new Label();
            swt4Value = new Label();
            swt5Value = new Label();
            swt6Value = new Label();
            swt7Value = new Label();
            swt8Value = new Label();
            swt9Value = new Label();
            swt10Value = new Label();
            flapsUpValue = new Label();
            flapsDownValue = new Label();
            pitchUpValue = new Label();
            pitchDownValue = new Label();
            rollLeftValue = new Label();
            rollRightValue = new Label();
            systemStatusGroupBox.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            systemFaultGroupBox.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(sysCurrentGt48ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sysCurrentGt60ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataIntegrityFailErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(extDataMissingErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xbusCommFailureErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(resetErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(busDeltaVoltageErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(starterDeltaVoltageErrorProvider)).BeginInit();
            switchStatusGroupBox.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // systemStatusGroupBox
            // 
            systemStatusGroupBox.Controls.Add(tableLayoutPanel1);
            systemStatusGroupBox.Location = new Point(3, 0);
            systemStatusGroupBox.Name = "systemStatusGroupBox";
            systemStatusGroupBox.Size = new Size(589, 164);
            systemStatusGroupBox.TabIndex = 0;
            systemStatusGroupBox.TabStop = false;
            systemStatusGroupBox.Text = "System Status";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 6;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.79693F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.05169F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 23.52941F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.199643F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 26.38146F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.734403F));
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(label3, 2, 0);
            tableLayoutPanel1.Controls.Add(label4, 2, 1);
            tableLayoutPanel1.Controls.Add(label5, 4, 0);
            tableLayoutPanel1.Controls.Add(label6, 4, 1);
            tableLayoutPanel1.Controls.Add(label7, 0, 2);
            tableLayoutPanel1.Controls.Add(label8, 2, 2);
            tableLayoutPanel1.Controls.Add(systemCurrentValueLabel, 1, 0);
            tableLayoutPanel1.Controls.Add(mainBusVoltsValueLabel, 1, 1);
            tableLayoutPanel1.Controls.Add(wigWagModeValueLabel, 1, 2);
            tableLayoutPanel1.Controls.Add(tempValueLabel, 3, 0);
            tableLayoutPanel1.Controls.Add(auxBatteryVoltageValueLabel, 3, 1);
            tableLayoutPanel1.Controls.Add(wigWagActiveValueLabel, 3, 2);
            tableLayoutPanel1.Controls.Add(starterAnnunciatorValueLabel, 5, 0);
            tableLayoutPanel1.Controls.Add(softwareUpdateValueLabel, 5, 1);
            tableLayoutPanel1.Location = new Point(13, 26);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 39F));
            tableLayoutPanel1.Size = new Size(561, 117);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(16, 13);
            label1.Name = "label1";
            label1.Size = new Size(108, 13);
            label1.TabIndex = 0;
            label1.Text = "Total System Current:";
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(31, 52);
            label2.Name = "label2";
            label2.Size = new Size(93, 13);
            label2.TabIndex = 1;
            label2.Text = "Main Bus Voltage:";
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new Point(208, 13);
            label3.Name = "label3";
            label3.Size = new Size(108, 13);
            label3.TabIndex = 2;
            label3.Text = "Internal Temperature:";
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new Point(213, 52);
            label4.Name = "label4";
            label4.Size = new Size(103, 13);
            label4.TabIndex = 3;
            label4.Text = "Aux Battery Voltage:";
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Right;
            label5.AutoSize = true;
            label5.Location = new Point(406, 13);
            label5.Name = "label5";
            label5.Size = new Size(101, 13);
            label5.TabIndex = 4;
            label5.Text = "Starter Annunciator:";
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Right;
            label6.AutoSize = true;
            label6.Location = new Point(370, 52);
            label6.Name = "label6";
            label6.Size = new Size(137, 13);
            label6.TabIndex = 5;
            label6.Text = "Firmware Update Detected:";
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Right;
            label7.AutoSize = true;
            label7.Location = new Point(39, 91);
            label7.Name = "label7";
            label7.Size = new Size(85, 13);
            label7.TabIndex = 6;
            label7.Text = "Wig-Wag Mode:";
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Right;
            label8.AutoSize = true;
            label8.Location = new Point(228, 91);
            label8.Name = "label8";
            label8.Size = new Size(88, 13);
            label8.TabIndex = 7;
            label8.Text = "Wig-Wag Active:";
            // 
            // systemCurrentValueLabel
            // 
            systemCurrentValueLabel.Anchor = AnchorStyles.Left;
            systemCurrentValueLabel.AutoSize = true;
            systemCurrentValueLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            systemCurrentValueLabel.Location = new Point(130, 13);
            systemCurrentValueLabel.Name = "systemCurrentValueLabel";
            systemCurrentValueLabel.Size = new Size(22, 13);
            systemCurrentValueLabel.TabIndex = 8;
            systemCurrentValueLabel.Text = "0.0";
            // 
            // mainBusVoltsValueLabel
            // 
            mainBusVoltsValueLabel.Anchor = AnchorStyles.Left;
            mainBusVoltsValueLabel.AutoSize = true;
            mainBusVoltsValueLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            mainBusVoltsValueLabel.Location = new Point(130, 52);
            mainBusVoltsValueLabel.Name = "mainBusVoltsValueLabel";
            mainBusVoltsValueLabel.Size = new Size(22, 13);
            mainBusVoltsValueLabel.TabIndex = 9;
            mainBusVoltsValueLabel.Text = "0.0";
            // 
            // wigWagModeValueLabel
            // 
            wigWagModeValueLabel.Anchor = AnchorStyles.Left;
            wigWagModeValueLabel.AutoSize = true;
            wigWagModeValueLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wigWagModeValueLabel.Location = new Point(130, 91);
            wigWagModeValueLabel.Name = "wigWagModeValueLabel";
            wigWagModeValueLabel.Size = new Size(29, 13);
            wigWagModeValueLabel.TabIndex = 10;
            wigWagModeValueLabel.Text = "Auto";
            // 
            // tempValueLabel
            // 
            tempValueLabel.Anchor = AnchorStyles.Left;
            tempValueLabel.AutoSize = true;
            tempValueLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            tempValueLabel.Location = new Point(322, 13);
            tempValueLabel.Name = "tempValueLabel";
            tempValueLabel.Size = new Size(13, 13);
            tempValueLabel.TabIndex = 11;
            tempValueLabel.Text = "0";
            // 
            // auxBatteryVoltageValueLabel
            // 
            auxBatteryVoltageValueLabel.Anchor = AnchorStyles.Left;
            auxBatteryVoltageValueLabel.AutoSize = true;
            auxBatteryVoltageValueLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            auxBatteryVoltageValueLabel.Location = new Point(322, 52);
            auxBatteryVoltageValueLabel.Name = "auxBatteryVoltageValueLabel";
            auxBatteryVoltageValueLabel.Size = new Size(22, 13);
            auxBatteryVoltageValueLabel.TabIndex = 12;
            auxBatteryVoltageValueLabel.Text = "0.0";
            // 
            // wigWagActiveValueLabel
            // 
            wigWagActiveValueLabel.Anchor = AnchorStyles.Left;
            wigWagActiveValueLabel.AutoSize = true;
            wigWagActiveValueLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wigWagActiveValueLabel.Location = new Point(322, 91);
            wigWagActiveValueLabel.Name = "wigWagActiveValueLabel";
            wigWagActiveValueLabel.Size = new Size(21, 13);
            wigWagActiveValueLabel.TabIndex = 13;
            wigWagActiveValueLabel.Text = "No";
            // 
            // starterAnnunciatorValueLabel
            // 
            starterAnnunciatorValueLabel.Anchor = AnchorStyles.Left;
            starterAnnunciatorValueLabel.AutoSize = true;
            starterAnnunciatorValueLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            starterAnnunciatorValueLabel.Location = new Point(513, 13);
            starterAnnunciatorValueLabel.Name = "starterAnnunciatorValueLabel";
            starterAnnunciatorValueLabel.Size = new Size(21, 13);
            starterAnnunciatorValueLabel.TabIndex = 14;
            starterAnnunciatorValueLabel.Text = "Off";
            // 
            // softwareUpdateValueLabel
            // 
            softwareUpdateValueLabel.Anchor = AnchorStyles.Left;
            softwareUpdateValueLabel.AutoSize = true;
            softwareUpdateValueLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            softwareUpdateValueLabel.Location = new Point(513, 52);
            softwareUpdateValueLabel.Name = "softwareUpdateValueLabel";
            softwareUpdateValueLabel.Size = new Size(21, 13);
            softwareUpdateValueLabel.TabIndex = 15;
            softwareUpdateValueLabel.Text = "No";
            // 
            // statusTimer
            // 
            statusTimer.Interval = 1000;
            statusTimer.Tick += statusTimerTick;
            // 
            // systemFaultGroupBox
            // 
            systemFaultGroupBox.Controls.Add(tableLayoutPanel2);
            systemFaultGroupBox.Location = new Point(3, 167);
            systemFaultGroupBox.Name = "systemFaultGroupBox";
            systemFaultGroupBox.Size = new Size(588, 137);
            systemFaultGroupBox.TabIndex = 1;
            systemFaultGroupBox.TabStop = false;
            systemFaultGroupBox.Text = "System Faults";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Controls.Add(sysCurrentGt48Label, 0, 0);
            tableLayoutPanel2.Controls.Add(sysCurrentGt60Label, 0, 1);
            tableLayoutPanel2.Controls.Add(dataIntegrityFailLabel, 0, 2);
            tableLayoutPanel2.Controls.Add(extDataMissingLabel, 1, 0);
            tableLayoutPanel2.Controls.Add(xbusCommFailureLabel, 1, 1);
            tableLayoutPanel2.Controls.Add(resetLabel, 1, 2);
            tableLayoutPanel2.Controls.Add(busDeltaVoltageLabel, 2, 0);
            tableLayoutPanel2.Controls.Add(starterDeltaVoltageLabel, 2, 1);
            tableLayoutPanel2.Location = new Point(58, 19);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanel2.Size = new Size(482, 100);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // sysCurrentGt48Label
            // 
            sysCurrentGt48Label.Anchor = AnchorStyles.Left;
            sysCurrentGt48Label.AutoSize = true;
            sysCurrentGt48Label.Location = new Point(3, 10);
            sysCurrentGt48Label.Name = "sysCurrentGt48Label";
            sysCurrentGt48Label.Size = new Size(106, 13);
            sysCurrentGt48Label.TabIndex = 0;
            sysCurrentGt48Label.Text = "System Current >48A";
            // 
            // sysCurrentGt60Label
            // 
            sysCurrentGt60Label.Anchor = AnchorStyles.Left;
            sysCurrentGt60Label.AutoSize = true;
            sysCurrentGt60Label.Location = new Point(3, 43);
            sysCurrentGt60Label.Name = "sysCurrentGt60Label";
            sysCurrentGt60Label.Size = new Size(106, 13);
            sysCurrentGt60Label.TabIndex = 1;
            sysCurrentGt60Label.Text = "System Current >60A";
            // 
            // dataIntegrityFailLabel
            // 
            dataIntegrityFailLabel.Anchor = AnchorStyles.Left;
            dataIntegrityFailLabel.AutoSize = true;
            dataIntegrityFailLabel.Location = new Point(3, 76);
            dataIntegrityFailLabel.Name = "dataIntegrityFailLabel";
            dataIntegrityFailLabel.Size = new Size(89, 13);
            dataIntegrityFailLabel.TabIndex = 2;
            dataIntegrityFailLabel.Text = "Data Integrity Fail";
            // 
            // extDataMissingLabel
            // 
            extDataMissingLabel.Anchor = AnchorStyles.Left;
            extDataMissingLabel.AutoSize = true;
            extDataMissingLabel.Location = new Point(163, 10);
            extDataMissingLabel.Name = "extDataMissingLabel";
            extDataMissingLabel.Size = new Size(109, 13);
            extDataMissingLabel.TabIndex = 3;
            extDataMissingLabel.Text = "EFIS Data Missing";
            // 
            // xbusCommFailureLabel
            // 
            xbusCommFailureLabel.Anchor = AnchorStyles.Left;
            xbusCommFailureLabel.AutoSize = true;
            xbusCommFailureLabel.Location = new Point(163, 43);
            xbusCommFailureLabel.Name = "xbusCommFailureLabel";
            xbusCommFailureLabel.Size = new Size(101, 13);
            xbusCommFailureLabel.TabIndex = 4;
            xbusCommFailureLabel.Text = "X-Bus Comm Failure";
            // 
            // resetLabel
            // 
            resetLabel.Anchor = AnchorStyles.Left;
            resetLabel.AutoSize = true;
            resetLabel.Location = new Point(163, 76);
            resetLabel.Name = "resetLabel";
            resetLabel.Size = new Size(62, 13);
            resetLabel.TabIndex = 5;
            resetLabel.Text = "VP-X Reset";
            // 
            // busDeltaVoltageLabel
            // 
            busDeltaVoltageLabel.Anchor = AnchorStyles.Left;
            busDeltaVoltageLabel.AutoSize = true;
            busDeltaVoltageLabel.Location = new Point(323, 10);
            busDeltaVoltageLabel.Name = "busDeltaVoltageLabel";
            busDeltaVoltageLabel.Size = new Size(92, 13);
            busDeltaVoltageLabel.TabIndex = 6;
            busDeltaVoltageLabel.Text = "Bus Delta Voltage";
            // 
            // starterDeltaVoltageLabel
            // 
            starterDeltaVoltageLabel.Anchor = AnchorStyles.Left;
            starterDeltaVoltageLabel.AutoSize = true;
            starterDeltaVoltageLabel.Location = new Point(323, 43);
            starterDeltaVoltageLabel.Name = "starterDeltaVoltageLabel";
            starterDeltaVoltageLabel.Size = new Size(105, 13);
            starterDeltaVoltageLabel.TabIndex = 7;
            starterDeltaVoltageLabel.Text = "Starter Delta Voltage";
            // 
            // sysCurrentGt48ErrorProvider
            // 
            sysCurrentGt48ErrorProvider.ContainerControl = this;
            // 
            // sysCurrentGt60ErrorProvider
            // 
            sysCurrentGt60ErrorProvider.ContainerControl = this;
            // 
            // dataIntegrityFailErrorProvider
            // 
            dataIntegrityFailErrorProvider.ContainerControl = this;
            // 
            // extDataMissingErrorProvider
            // 
            extDataMissingErrorProvider.ContainerControl = this;
            // 
            // xbusCommFailureErrorProvider
            // 
            xbusCommFailureErrorProvider.ContainerControl = this;
            // 
            // resetErrorProvider
            // 
            resetErrorProvider.ContainerControl = this;
            // 
            // busDeltaVoltageErrorProvider
            // 
            busDeltaVoltageErrorProvider.ContainerControl = this;
            // 
            // starterDeltaVoltageErrorProvider
            // 
            starterDeltaVoltageErrorProvider.ContainerControl = this;
            // 
            // switchStatusGroupBox
            // 
            switchStatusGroupBox.Controls.Add(tableLayoutPanel3);
            switchStatusGroupBox.Location = new Point(3, 310);
            switchStatusGroupBox.Name = "switchStatusGroupBox";
            switchStatusGroupBox.Size = new Size(588, 184);
            switchStatusGroupBox.TabIndex = 2;
            switchStatusGroupBox.TabStop = false;
            switchStatusGroupBox.Text = "External Switch Status";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 8;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.08264F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 7.438016F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.32231F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 7.024794F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.73554F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 7.85124F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19.6281F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.297521F));
            tableLayoutPanel3.Controls.Add(swt1Label, 0, 0);
            tableLayoutPanel3.Controls.Add(swt2Label, 0, 1);
            tableLayoutPanel3.Controls.Add(swt3Label, 0, 2);
            tableLayoutPanel3.Controls.Add(swt4Label, 0, 3);
            tableLayoutPanel3.Controls.Add(swt5Label, 2, 0);
            tableLayoutPanel3.Controls.Add(swt6Label, 2, 1);
            tableLayoutPanel3.Controls.Add(swt7Label, 2, 2);
            tableLayoutPanel3.Controls.Add(swt8Label, 2, 3);
            tableLayoutPanel3.Controls.Add(swt9Label, 4, 0);
            tableLayoutPanel3.Controls.Add(swt10Label, 4, 1);
            tableLayoutPanel3.Controls.Add(flapsUpLabel, 4, 2);
            tableLayoutPanel3.Controls.Add(flapsDownLabel, 4, 3);
            tableLayoutPanel3.Controls.Add(pitchTrimUpLabel, 6, 0);
            tableLayoutPanel3.Controls.Add(pitchTrimDownLabel, 6, 1);
            tableLayoutPanel3.Controls.Add(rollTrimLeftLabel, 6, 2);
            tableLayoutPanel3.Controls.Add(rollTrimRightLabel, 6, 3);
            tableLayoutPanel3.Controls.Add(swt1Value, 1, 0);
            tableLayoutPanel3.Controls.Add(swt2Value, 1, 1);
            tableLayoutPanel3.Controls.Add(swt3Value, 1, 2);
            tableLayoutPanel3.Controls.Add(swt4Value, 1, 3);
            tableLayoutPanel3.Controls.Add(swt5Value, 3, 0);
            tableLayoutPanel3.Controls.Add(swt6Value, 3, 1);
            tableLayoutPanel3.Controls.Add(swt7Value, 3, 2);
            tableLayoutPanel3.Controls.Add(swt8Value, 3, 3);
            tableLayoutPanel3.Controls.Add(swt9Value, 5, 0);
            tableLayoutPanel3.Controls.Add(swt10Value, 5, 1);
            tableLayoutPanel3.Controls.Add(flapsUpValue, 5, 2);
            tableLayoutPanel3.Controls.Add(flapsDownValue, 5, 3);
            tableLayoutPanel3.Controls.Add(pitchUpValue, 7, 0);
            tableLayoutPanel3.Controls.Add(pitchDownValue, 7, 1);
            tableLayoutPanel3.Controls.Add(rollLeftValue, 7, 2);
            tableLayoutPanel3.Controls.Add(rollRightValue, 7, 3);
            tableLayoutPanel3.Location = new Point(42, 30);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 4;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel3.Size = new Size(484, 132);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // swt1Label
            // 
            swt1Label.Anchor = AnchorStyles.Right;
            swt1Label.AutoSize = true;
            swt1Label.Location = new Point(19, 10);
            swt1Label.Name = "swt1Label";
            swt1Label.Size = new Size(51, 13);
            swt1Label.TabIndex = 0;
            swt1Label.Text = "Switch 1:";
            // 
            // swt2Label
            // 
            swt2Label.Anchor = AnchorStyles.Right;
            swt2Label.AutoSize = true;
            swt2Label.Location = new Point(19, 43);
            swt2Label.Name = "swt2Label";
            swt2Label.Size = new Size(51, 13);
            swt2Label.TabIndex = 1;
            swt2Label.Text = "Switch 2:";
            // 
            // swt3Label
            // 
            swt3Label.Anchor = AnchorStyles.Right;
            swt3Label.AutoSize = true;
            swt3Label.Location = new Point(19, 76);
            swt3Label.Name = "swt3Label";
            swt3Label.Size = new Size(51, 13);
            swt3Label.TabIndex = 2;
            swt3Label.Text = "Switch 3:";
            // 
            // swt4Label
            // 
            swt4Label.Anchor = AnchorStyles.Right;
            swt4Label.AutoSize = true;
            swt4Label.Location = new Point(19, 109);
            swt4Label.Name = "swt4Label";
            swt4Label.Size = new Size(51, 13);
            swt4Label.TabIndex = 3;
            swt4Label.Text = "Switch 4:";
            // 
            // swt5Label
            // 
            swt5Label.Anchor = AnchorStyles.Right;
            swt5Label.AutoSize = true;
            swt5Label.Location = new Point(134, 10);
            swt5Label.Name = "swt5Label";
            swt5Label.Size = new Size(51, 13);
            swt5Label.TabIndex = 4;
            swt5Label.Text = "Switch 5:";
            // 
            // swt6Label
            // 
            swt6Label.Anchor = AnchorStyles.Right;
            swt6Label.AutoSize = true;
            swt6Label.Location = new Point(134, 43);
            swt6Label.Name = "swt6Label";
            swt6Label.Size = new Size(51, 13);
            swt6Label.TabIndex = 5;
            swt6Label.Text = "Switch 6:";
            // 
            // swt7Label
            // 
            swt7Label.Anchor = AnchorStyles.Right;
            swt7Label.AutoSize = true;
            swt7Label.Location = new Point(134, 76);
            swt7Label.Name = "swt7Label";
            swt7Label.Size = new Size(51, 13);
            swt7Label.TabIndex = 6;
            swt7Label.Text = "Switch 7:";
            // 
            // swt8Label
            // 
            swt8Label.Anchor = AnchorStyles.Right;
            swt8Label.AutoSize = true;
            swt8Label.Location = new Point(134, 109);
            swt8Label.Name = "swt8Label";
            swt8Label.Size = new Size(51, 13);
            swt8Label.TabIndex = 7;
            swt8Label.Text = "Switch 8:";
            // 
            // swt9Label
            // 
            swt9Label.Anchor = AnchorStyles.Right;
            swt9Label.AutoSize = true;
            swt9Label.Location = new Point(249, 10);
            swt9Label.Name = "swt9Label";
            swt9Label.Size = new Size(51, 13);
            swt9Label.TabIndex = 8;
            swt9Label.Text = "Switch 9:";
            // 
            // swt10Label
            // 
            swt10Label.Anchor = AnchorStyles.Right;
            swt10Label.AutoSize = true;
            swt10Label.Location = new Point(243, 43);
            swt10Label.Name = "swt10Label";
            swt10Label.Size = new Size(57, 13);
            swt10Label.TabIndex = 9;
            swt10Label.Text = "Switch 10:";
            // 
            // flapsUpLabel
            // 
            flapsUpLabel.Anchor = AnchorStyles.Right;
            flapsUpLabel.AutoSize = true;
            flapsUpLabel.Location = new Point(248, 76);
            flapsUpLabel.Name = "flapsUpLabel";
            flapsUpLabel.Size = new Size(52, 13);
            flapsUpLabel.TabIndex = 10;
            flapsUpLabel.Text = "Flaps Up:";
            // 
            // flapsDownLabel
            // 
            flapsDownLabel.Anchor = AnchorStyles.Right;
            flapsDownLabel.AutoSize = true;
            flapsDownLabel.Location = new Point(234, 109);
            flapsDownLabel.Name = "flapsDownLabel";
            flapsDownLabel.Size = new Size(66, 13);
            flapsDownLabel.TabIndex = 11;
            flapsDownLabel.Text = "Flaps Down:";
            // 
            // pitchTrimUpLabel
            // 
            pitchTrimUpLabel.Anchor = AnchorStyles.Right;
            pitchTrimUpLabel.AutoSize = true;
            pitchTrimUpLabel.Location = new Point(359, 10);
            pitchTrimUpLabel.Name = "pitchTrimUpLabel";
            pitchTrimUpLabel.Size = new Size(74, 13);
            pitchTrimUpLabel.TabIndex = 12;
            pitchTrimUpLabel.Text = "Pitch Trim Up:";
            // 
            // pitchTrimDownLabel
            // 
            pitchTrimDownLabel.Anchor = AnchorStyles.Right;
            pitchTrimDownLabel.AutoSize = true;
            pitchTrimDownLabel.Location = new Point(345, 43);
            pitchTrimDownLabel.Name = "pitchTrimDownLabel";
            pitchTrimDownLabel.Size = new Size(88, 13);
            pitchTrimDownLabel.TabIndex = 13;
            pitchTrimDownLabel.Text = "Pitch Trim Down:";
            // 
            // rollTrimLeftLabel
            // 
            rollTrimLeftLabel.Anchor = AnchorStyles.Right;
            rollTrimLeftLabel.AutoSize = true;
            rollTrimLeftLabel.Location = new Point(361, 76);
            rollTrimLeftLabel.Name = "rollTrimLeftLabel";
            rollTrimLeftLabel.Size = new Size(72, 13);
            rollTrimLeftLabel.TabIndex = 14;
            rollTrimLeftLabel.Text = "Roll Trim Left:";
            // 
            // rollTrimRightLabel
            // 
            rollTrimRightLabel.Anchor = AnchorStyles.Right;
            rollTrimRightLabel.AutoSize = true;
            rollTrimRightLabel.Location = new Point(354, 109);
            rollTrimRightLabel.Name = "rollTrimRightLabel";
            rollTrimRightLabel.Size = new Size(79, 13);
            rollTrimRightLabel.TabIndex = 15;
            rollTrimRightLabel.Text = "Roll Trim Right:";
            // 
            // swt1Value
            // 
            swt1Value.Anchor = AnchorStyles.Left;
            swt1Value.AutoSize = true;
            swt1Value.Location = new Point(76, 10);
            swt1Value.Name = "swt1Value";
            swt1Value.Size = new Size(21, 13);
            swt1Value.TabIndex = 16;
            swt1Value.Text = "Off";
            // 
            // swt2Value
            // 
            swt2Value.Anchor = AnchorStyles.Left;
            swt2Value.AutoSize = true;
            swt2Value.Location = new Point(76, 43);
            swt2Value.Name = "swt2Value";
            swt2Value.Size = new Size(21, 13);
            swt2Value.TabIndex = 17;
            swt2Value.Text = "Off";
            // 
            // swt3Value
            // 
            swt3Value.Anchor = AnchorStyles.Left;
            swt3Value.AutoSize = true;
            swt3Value.Location = new Point(76, 76);
            swt3Value.Name = "swt3Value";
            swt3Value.Size = new Size(21, 13);
            swt3Value.TabIndex = 18;
            swt3Value.Text = "Off";
            // 
            // swt4Value
            // 
            swt4Value.Anchor = AnchorStyles.Left;
            swt4Value.AutoSize = true;
            swt4Value.Location = new Point(76, 109);
            swt4Value.Name = "swt4Value";
            swt4Value.Size = new Size(21, 13);
            swt4Value.TabIndex = 19;
            swt4Value.Text = "Off";
            // 
            // swt5Value
            // 
            swt5Value.Anchor = AnchorStyles.Left;
            swt5Value.AutoSize = true;
            swt5Value.Location = new Point(191, 10);
            swt5Value.Name = "swt5Value";
            swt5Value.Size = new Size(21, 13);
            swt5Value.TabIndex = 20;
            swt5Value.Text = "Off";
            // 
            // swt6Value
            // 
            swt6Value.Anchor = AnchorStyles.Left;
            swt6Value.AutoSize = true;
            swt6Value.Location = new Point(191, 43);
            swt6Value.Name = "swt6Value";
            swt6Value.Size = new Size(21, 13);
            swt6Value.TabIndex = 21;
            swt6Value.Text = "Off";
            // 
            // swt7Value
            // 
            swt7Value.Anchor = AnchorStyles.Left;
            swt7Value.AutoSize = true;
            swt7Value.Location = new Point(191, 76);
            swt7Value.Name = "swt7Value";
            swt7Value.Size = new Size(21, 13);
            swt7Value.TabIndex = 22;
            swt7Value.Text = "Off";
            // 
            // swt8Value
            // 
            swt8Value.Anchor = AnchorStyles.Left;
            swt8Value.AutoSize = true;
            swt8Value.Location = new Point(191, 109);
            swt8Value.Name = "swt8Value";
            swt8Value.Size = new Size(21, 13);
            swt8Value.TabIndex = 23;
            swt8Value.Text = "Off";
            // 
            // swt9Value
            // 
            swt9Value.Anchor = AnchorStyles.Left;
            swt9Value.AutoSize = true;
            swt9Value.Location = new Point(306, 10);
            swt9Value.Name = "swt9Value";
            swt9Value.Size = new Size(21, 13);
            swt9Value.TabIndex = 24;
            swt9Value.Text = "Off";
            // 
            // swt10Value
            // 
            swt10Value.Anchor = AnchorStyles.Left;
            swt10Value.AutoSize = true;
            swt10Value.Location = new Point(306, 43);
            swt10Value.Name = "swt10Value";
            swt10Value.Size = new Size(21, 13);
            swt10Value.TabIndex = 25;
            swt10Value.Text = "Off";
            // 
            // flapsUpValue
            // 
            flapsUpValue.Anchor = AnchorStyles.Left;
            flapsUpValue.AutoSize = true;
            flapsUpValue.Location = new Point(306, 76);
            flapsUpValue.Name = "flapsUpValue";
            flapsUpValue.Size = new Size(21, 13);
            flapsUpValue.TabIndex = 26;
            flapsUpValue.Text = "Off";
            // 
            // flapsDownValue
            // 
            flapsDownValue.Anchor = AnchorStyles.Left;
            flapsDownValue.AutoSize = true;
            flapsDownValue.Location = new Point(306, 109);
            flapsDownValue.Name = "flapsDownValue";
            flapsDownValue.Size = new Size(21, 13);
            flapsDownValue.TabIndex = 27;
            flapsDownValue.Text = "Off";
            // 
            // pitchUpValue
            // 
            pitchUpValue.Anchor = AnchorStyles.Left;
            pitchUpValue.AutoSize = true;
            pitchUpValue.Location = new Point(439, 10);
            pitchUpValue.Name = "pitchUpValue";
            pitchUpValue.Size = new Size(21, 13);
            pitchUpValue.TabIndex = 28;
            pitchUpValue.Text = "Off";
            // 
            // pitchDownValue
            // 
            pitchDownValue.Anchor = AnchorStyles.Left;
            pitchDownValue.AutoSize = true;
            pitchDownValue.Location = new Point(439, 43);
            pitchDownValue.Name = "pitchDownValue";
            pitchDownValue.Size = new Size(21, 13);
            pitchDownValue.TabIndex = 29;
            pitchDownValue.Text = "Off";
            // 
            // rollLeftValue
            // 
            rollLeftValue.Anchor = AnchorStyles.Left;
            rollLeftValue.AutoSize = true;
            rollLeftValue.Location = new Point(439, 76);
            rollLeftValue.Name = "rollLeftValue";
            rollLeftValue.Size = new Size(21, 13);
            rollLeftValue.TabIndex = 30;
            rollLeftValue.Text = "Off";
            // 
            // rollRightValue
            // 
            rollRightValue.Anchor = AnchorStyles.Left;
            rollRightValue.AutoSize = true;
            rollRightValue.Location = new Point(439, 109);
            rollRightValue.Name = "rollRightValue";
            rollRightValue.Size = new Size(21, 13);
            rollRightValue.TabIndex = 31;
            rollRightValue.Text = "Off";
            // 
            // SystemStatusControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(switchStatusGroupBox);
            Controls.Add(systemFaultGroupBox);
            Controls.Add(systemStatusGroupBox);
            Name = "SystemStatusControl";
            Size = new Size(595, 505);
            Tag = "SystemStatusControl";
            EnabledChanged += new EventHandler(SystemStatusControl_EnabledChanged);
            VisibleChanged += new EventHandler(visibleChanged);
            systemStatusGroupBox.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            systemFaultGroupBox.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(sysCurrentGt48ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sysCurrentGt60ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataIntegrityFailErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(extDataMissingErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xbusCommFailureErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(resetErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(busDeltaVoltageErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(starterDeltaVoltageErrorProvider)).EndInit();
            switchStatusGroupBox.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);

        }
    }
}
