namespace VpxConfigurator.UserInterface
{
    partial class PitchTrimControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pitchTrimConfigGroupBox = new System.Windows.Forms.GroupBox();
            this.polarityGroupBox = new System.Windows.Forms.GroupBox();
            this.invertedRadioButton = new System.Windows.Forms.RadioButton();
            this.standardRadioButton = new System.Windows.Forms.RadioButton();
            this.speedRangeLabel = new System.Windows.Forms.Label();
            this.powerRangeLabel = new System.Windows.Forms.Label();
            this.rangeLabel3 = new System.Windows.Forms.Label();
            this.rangeLabel2 = new System.Windows.Forms.Label();
            this.rangeLabel = new System.Windows.Forms.Label();
            this.speedTextBox = new System.Windows.Forms.TextBox();
            this.powerTextBox = new System.Windows.Forms.TextBox();
            this.upTextBox = new System.Windows.Forms.TextBox();
            this.neutralTextBox = new System.Windows.Forms.TextBox();
            this.downTextBox = new System.Windows.Forms.TextBox();
            this.speedLabel = new System.Windows.Forms.Label();
            this.powerLabel = new System.Windows.Forms.Label();
            this.upLabel = new System.Windows.Forms.Label();
            this.neutralLabel = new System.Windows.Forms.Label();
            this.downLabel = new System.Windows.Forms.Label();
            this.enabledCheckBox = new System.Windows.Forms.CheckBox();
            this.trimControlGroupBox = new System.Windows.Forms.GroupBox();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.trimStatusGroupBox = new System.Windows.Forms.GroupBox();
            this.faultCodeValueLabel = new System.Windows.Forms.Label();
            this.faultCodeLabel = new System.Windows.Forms.Label();
            this.faultedValueLabel = new System.Windows.Forms.Label();
            this.faultedLabel = new System.Windows.Forms.Label();
            this.runningValueLabel = new System.Windows.Forms.Label();
            this.runningLabel = new System.Windows.Forms.Label();
            this.positionValueLabel = new System.Windows.Forms.Label();
            this.positionLabel = new System.Windows.Forms.Label();
            this.updateButton = new System.Windows.Forms.Button();
            this.resetFaultButton = new System.Windows.Forms.Button();
            this.statusTimer = new System.Windows.Forms.Timer(this.components);
            this.moveButtonTimer = new System.Windows.Forms.Timer(this.components);
            this.downErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.neutralErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.upErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.powerErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.indicatedAirspeedControl = new VpxConfigurator.UserInterface.AirspeedControl();
            this.speedErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.checkMarkControl = new VpxConfigurator.UserInterface.CheckMarkControl();
            this.pitchTrimConfigGroupBox.SuspendLayout();
            this.polarityGroupBox.SuspendLayout();
            this.trimControlGroupBox.SuspendLayout();
            this.trimStatusGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.downErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neutralErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pitchTrimConfigGroupBox
            // 
            this.pitchTrimConfigGroupBox.Controls.Add(this.polarityGroupBox);
            this.pitchTrimConfigGroupBox.Controls.Add(this.speedRangeLabel);
            this.pitchTrimConfigGroupBox.Controls.Add(this.powerRangeLabel);
            this.pitchTrimConfigGroupBox.Controls.Add(this.rangeLabel3);
            this.pitchTrimConfigGroupBox.Controls.Add(this.rangeLabel2);
            this.pitchTrimConfigGroupBox.Controls.Add(this.rangeLabel);
            this.pitchTrimConfigGroupBox.Controls.Add(this.speedTextBox);
            this.pitchTrimConfigGroupBox.Controls.Add(this.powerTextBox);
            this.pitchTrimConfigGroupBox.Controls.Add(this.upTextBox);
            this.pitchTrimConfigGroupBox.Controls.Add(this.neutralTextBox);
            this.pitchTrimConfigGroupBox.Controls.Add(this.downTextBox);
            this.pitchTrimConfigGroupBox.Controls.Add(this.speedLabel);
            this.pitchTrimConfigGroupBox.Controls.Add(this.powerLabel);
            this.pitchTrimConfigGroupBox.Controls.Add(this.upLabel);
            this.pitchTrimConfigGroupBox.Controls.Add(this.neutralLabel);
            this.pitchTrimConfigGroupBox.Controls.Add(this.downLabel);
            this.pitchTrimConfigGroupBox.Controls.Add(this.enabledCheckBox);
            this.pitchTrimConfigGroupBox.Location = new System.Drawing.Point(6, 3);
            this.pitchTrimConfigGroupBox.Name = "pitchTrimConfigGroupBox";
            this.pitchTrimConfigGroupBox.Size = new System.Drawing.Size(467, 251);
            this.pitchTrimConfigGroupBox.TabIndex = 0;
            this.pitchTrimConfigGroupBox.TabStop = false;
            this.pitchTrimConfigGroupBox.Text = "Pitch Trim Configuration";
            // 
            // polarityGroupBox
            // 
            this.polarityGroupBox.Controls.Add(this.invertedRadioButton);
            this.polarityGroupBox.Controls.Add(this.standardRadioButton);
            this.polarityGroupBox.Location = new System.Drawing.Point(67, 43);
            this.polarityGroupBox.Name = "polarityGroupBox";
            this.polarityGroupBox.Size = new System.Drawing.Size(339, 43);
            this.polarityGroupBox.TabIndex = 1;
            this.polarityGroupBox.TabStop = false;
            this.polarityGroupBox.Text = "Motor Polarity";
            // 
            // invertedRadioButton
            // 
            this.invertedRadioButton.AutoSize = true;
            this.invertedRadioButton.Location = new System.Drawing.Point(198, 17);
            this.invertedRadioButton.Name = "invertedRadioButton";
            this.invertedRadioButton.Size = new System.Drawing.Size(64, 17);
            this.invertedRadioButton.TabIndex = 1;
            this.invertedRadioButton.TabStop = true;
            this.invertedRadioButton.Text = "Inverted";
            this.invertedRadioButton.UseVisualStyleBackColor = true;
            // 
            // standardRadioButton
            // 
            this.standardRadioButton.AutoSize = true;
            this.standardRadioButton.Location = new System.Drawing.Point(70, 17);
            this.standardRadioButton.Name = "standardRadioButton";
            this.standardRadioButton.Size = new System.Drawing.Size(68, 17);
            this.standardRadioButton.TabIndex = 0;
            this.standardRadioButton.TabStop = true;
            this.standardRadioButton.Text = "Standard";
            this.standardRadioButton.UseVisualStyleBackColor = true;
            // 
            // speedRangeLabel
            // 
            this.speedRangeLabel.AutoSize = true;
            this.speedRangeLabel.Location = new System.Drawing.Point(357, 214);
            this.speedRangeLabel.Name = "speedRangeLabel";
            this.speedRangeLabel.Size = new System.Drawing.Size(40, 13);
            this.speedRangeLabel.TabIndex = 16;
            this.speedRangeLabel.Text = "(0-300)";
            // 
            // powerRangeLabel
            // 
            this.powerRangeLabel.AutoSize = true;
            this.powerRangeLabel.Location = new System.Drawing.Point(357, 185);
            this.powerRangeLabel.Name = "powerRangeLabel";
            this.powerRangeLabel.Size = new System.Drawing.Size(40, 13);
            this.powerRangeLabel.TabIndex = 15;
            this.powerRangeLabel.Text = "(40-90)";
            // 
            // rangeLabel3
            // 
            this.rangeLabel3.AutoSize = true;
            this.rangeLabel3.Location = new System.Drawing.Point(356, 105);
            this.rangeLabel3.Name = "rangeLabel3";
            this.rangeLabel3.Size = new System.Drawing.Size(40, 13);
            this.rangeLabel3.TabIndex = 14;
            this.rangeLabel3.Text = "(0-255)";
            // 
            // rangeLabel2
            // 
            this.rangeLabel2.AutoSize = true;
            this.rangeLabel2.Location = new System.Drawing.Point(357, 131);
            this.rangeLabel2.Name = "rangeLabel2";
            this.rangeLabel2.Size = new System.Drawing.Size(40, 13);
            this.rangeLabel2.TabIndex = 13;
            this.rangeLabel2.Text = "(0-255)";
            // 
            // rangeLabel
            // 
            this.rangeLabel.AutoSize = true;
            this.rangeLabel.Location = new System.Drawing.Point(356, 157);
            this.rangeLabel.Name = "rangeLabel";
            this.rangeLabel.Size = new System.Drawing.Size(40, 13);
            this.rangeLabel.TabIndex = 12;
            this.rangeLabel.Text = "(0-255)";
            // 
            // speedTextBox
            // 
            this.speedTextBox.Location = new System.Drawing.Point(144, 211);
            this.speedTextBox.Name = "speedTextBox";
            this.speedTextBox.Size = new System.Drawing.Size(195, 20);
            this.speedTextBox.TabIndex = 7;
            this.speedTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.enterKeyPress);
            this.speedTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.speedValidating);
            this.speedTextBox.Validated += new System.EventHandler(this.speedValidated);
            // 
            // powerTextBox
            // 
            this.powerTextBox.Location = new System.Drawing.Point(144, 182);
            this.powerTextBox.Name = "powerTextBox";
            this.powerTextBox.Size = new System.Drawing.Size(195, 20);
            this.powerTextBox.TabIndex = 6;
            this.powerTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.enterKeyPress);
            this.powerTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.powerValidating);
            this.powerTextBox.Validated += new System.EventHandler(this.powerValidated);
            // 
            // upTextBox
            // 
            this.upTextBox.Location = new System.Drawing.Point(143, 102);
            this.upTextBox.Name = "upTextBox";
            this.upTextBox.Size = new System.Drawing.Size(195, 20);
            this.upTextBox.TabIndex = 3;
            this.upTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.enterKeyPress);
            this.upTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.upEndpointValidating);
            this.upTextBox.Validated += new System.EventHandler(this.upEndpointValidated);
            // 
            // neutralTextBox
            // 
            this.neutralTextBox.Location = new System.Drawing.Point(144, 128);
            this.neutralTextBox.Name = "neutralTextBox";
            this.neutralTextBox.Size = new System.Drawing.Size(195, 20);
            this.neutralTextBox.TabIndex = 4;
            this.neutralTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.enterKeyPress);
            this.neutralTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.neutralEndpointValidating);
            this.neutralTextBox.Validated += new System.EventHandler(this.neutralEndpointValidated);
            // 
            // downTextBox
            // 
            this.downTextBox.Location = new System.Drawing.Point(143, 154);
            this.downTextBox.Name = "downTextBox";
            this.downTextBox.Size = new System.Drawing.Size(195, 20);
            this.downTextBox.TabIndex = 5;
            this.downTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.enterKeyPress);
            this.downTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.downEndpointValidating);
            this.downTextBox.Validated += new System.EventHandler(this.downEndpointValidated);
            // 
            // speedLabel
            // 
            this.speedLabel.AutoSize = true;
            this.speedLabel.Location = new System.Drawing.Point(93, 214);
            this.speedLabel.Name = "speedLabel";
            this.speedLabel.Size = new System.Drawing.Size(38, 13);
            this.speedLabel.TabIndex = 6;
            this.speedLabel.Text = "Speed";
            // 
            // powerLabel
            // 
            this.powerLabel.AutoSize = true;
            this.powerLabel.Location = new System.Drawing.Point(83, 185);
            this.powerLabel.Name = "powerLabel";
            this.powerLabel.Size = new System.Drawing.Size(48, 13);
            this.powerLabel.TabIndex = 5;
            this.powerLabel.Text = "% Power";
            // 
            // upLabel
            // 
            this.upLabel.AutoSize = true;
            this.upLabel.Location = new System.Drawing.Point(64, 102);
            this.upLabel.Name = "upLabel";
            this.upLabel.Size = new System.Drawing.Size(66, 13);
            this.upLabel.TabIndex = 4;
            this.upLabel.Text = "Up Endpoint";
            // 
            // neutralLabel
            // 
            this.neutralLabel.AutoSize = true;
            this.neutralLabel.Location = new System.Drawing.Point(63, 131);
            this.neutralLabel.Name = "neutralLabel";
            this.neutralLabel.Size = new System.Drawing.Size(68, 13);
            this.neutralLabel.TabIndex = 3;
            this.neutralLabel.Text = "Neutral Point";
            // 
            // downLabel
            // 
            this.downLabel.AutoSize = true;
            this.downLabel.Location = new System.Drawing.Point(50, 157);
            this.downLabel.Name = "downLabel";
            this.downLabel.Size = new System.Drawing.Size(80, 13);
            this.downLabel.TabIndex = 2;
            this.downLabel.Text = "Down Endpoint";
            // 
            // enabledCheckBox
            // 
            this.enabledCheckBox.AutoSize = true;
            this.enabledCheckBox.Location = new System.Drawing.Point(176, 19);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.Size = new System.Drawing.Size(115, 17);
            this.enabledCheckBox.TabIndex = 0;
            this.enabledCheckBox.Text = "Pitch Trim Enabled";
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            this.enabledCheckBox.CheckedChanged += new System.EventHandler(this.enabledCheckBox_CheckedChanged);
            // 
            // trimControlGroupBox
            // 
            this.trimControlGroupBox.Controls.Add(this.moveDownButton);
            this.trimControlGroupBox.Controls.Add(this.moveUpButton);
            this.trimControlGroupBox.Location = new System.Drawing.Point(7, 255);
            this.trimControlGroupBox.Name = "trimControlGroupBox";
            this.trimControlGroupBox.Size = new System.Drawing.Size(466, 86);
            this.trimControlGroupBox.TabIndex = 1;
            this.trimControlGroupBox.TabStop = false;
            this.trimControlGroupBox.Text = "Pitch Trim Control";
            // 
            // moveDownButton
            // 
            this.moveDownButton.Location = new System.Drawing.Point(260, 33);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(101, 23);
            this.moveDownButton.TabIndex = 1;
            this.moveDownButton.Text = "Move Down";
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.moveDownButtonMouseDown);
            this.moveDownButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.moveDownButtonMouseUp);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Location = new System.Drawing.Point(117, 33);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(104, 23);
            this.moveUpButton.TabIndex = 0;
            this.moveUpButton.Text = "Move Up";
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.moveUpButtonMouseDown);
            this.moveUpButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.moveUpButtonMouseUp);
            // 
            // trimStatusGroupBox
            // 
            this.trimStatusGroupBox.Controls.Add(this.faultCodeValueLabel);
            this.trimStatusGroupBox.Controls.Add(this.faultCodeLabel);
            this.trimStatusGroupBox.Controls.Add(this.faultedValueLabel);
            this.trimStatusGroupBox.Controls.Add(this.faultedLabel);
            this.trimStatusGroupBox.Controls.Add(this.runningValueLabel);
            this.trimStatusGroupBox.Controls.Add(this.runningLabel);
            this.trimStatusGroupBox.Controls.Add(this.positionValueLabel);
            this.trimStatusGroupBox.Controls.Add(this.positionLabel);
            this.trimStatusGroupBox.Location = new System.Drawing.Point(7, 343);
            this.trimStatusGroupBox.Name = "trimStatusGroupBox";
            this.trimStatusGroupBox.Size = new System.Drawing.Size(466, 99);
            this.trimStatusGroupBox.TabIndex = 2;
            this.trimStatusGroupBox.TabStop = false;
            this.trimStatusGroupBox.Text = "Pitch Trim Status";
            // 
            // faultCodeValueLabel
            // 
            this.faultCodeValueLabel.AutoSize = true;
            this.faultCodeValueLabel.Location = new System.Drawing.Point(316, 59);
            this.faultCodeValueLabel.Name = "faultCodeValueLabel";
            this.faultCodeValueLabel.Size = new System.Drawing.Size(33, 13);
            this.faultCodeValueLabel.TabIndex = 7;
            this.faultCodeValueLabel.Text = "None";
            // 
            // faultCodeLabel
            // 
            this.faultCodeLabel.AutoSize = true;
            this.faultCodeLabel.Location = new System.Drawing.Point(268, 59);
            this.faultCodeLabel.Name = "faultCodeLabel";
            this.faultCodeLabel.Size = new System.Drawing.Size(33, 13);
            this.faultCodeLabel.TabIndex = 6;
            this.faultCodeLabel.Text = "Fault:";
            // 
            // faultedValueLabel
            // 
            this.faultedValueLabel.AutoSize = true;
            this.faultedValueLabel.Location = new System.Drawing.Point(316, 26);
            this.faultedValueLabel.Name = "faultedValueLabel";
            this.faultedValueLabel.Size = new System.Drawing.Size(21, 13);
            this.faultedValueLabel.TabIndex = 5;
            this.faultedValueLabel.Text = "No";
            // 
            // faultedLabel
            // 
            this.faultedLabel.AutoSize = true;
            this.faultedLabel.Location = new System.Drawing.Point(256, 26);
            this.faultedLabel.Name = "faultedLabel";
            this.faultedLabel.Size = new System.Drawing.Size(45, 13);
            this.faultedLabel.TabIndex = 4;
            this.faultedLabel.Text = "Faulted:";
            // 
            // runningValueLabel
            // 
            this.runningValueLabel.AutoSize = true;
            this.runningValueLabel.Location = new System.Drawing.Point(174, 59);
            this.runningValueLabel.Name = "runningValueLabel";
            this.runningValueLabel.Size = new System.Drawing.Size(21, 13);
            this.runningValueLabel.TabIndex = 3;
            this.runningValueLabel.Text = "No";
            // 
            // runningLabel
            // 
            this.runningLabel.AutoSize = true;
            this.runningLabel.Location = new System.Drawing.Point(111, 59);
            this.runningLabel.Name = "runningLabel";
            this.runningLabel.Size = new System.Drawing.Size(50, 13);
            this.runningLabel.TabIndex = 2;
            this.runningLabel.Text = "Running:";
            // 
            // positionValueLabel
            // 
            this.positionValueLabel.AutoSize = true;
            this.positionValueLabel.Location = new System.Drawing.Point(174, 26);
            this.positionValueLabel.Name = "positionValueLabel";
            this.positionValueLabel.Size = new System.Drawing.Size(13, 13);
            this.positionValueLabel.TabIndex = 1;
            this.positionValueLabel.Text = "0";
            // 
            // positionLabel
            // 
            this.positionLabel.AutoSize = true;
            this.positionLabel.Location = new System.Drawing.Point(114, 26);
            this.positionLabel.Name = "positionLabel";
            this.positionLabel.Size = new System.Drawing.Size(47, 13);
            this.positionLabel.TabIndex = 0;
            this.positionLabel.Text = "Position:";
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(430, 460);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(75, 23);
            this.updateButton.TabIndex = 9;
            this.updateButton.Text = "Update";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButtonClicked);
            // 
            // resetFaultButton
            // 
            this.resetFaultButton.Location = new System.Drawing.Point(511, 460);
            this.resetFaultButton.Name = "resetFaultButton";
            this.resetFaultButton.Size = new System.Drawing.Size(75, 23);
            this.resetFaultButton.TabIndex = 10;
            this.resetFaultButton.Text = "Reset Fault";
            this.resetFaultButton.UseVisualStyleBackColor = true;
            this.resetFaultButton.Click += new System.EventHandler(this.resetFaultButtonClicked);
            // 
            // statusTimer
            // 
            this.statusTimer.Tick += new System.EventHandler(this.statusTimerTick);
            // 
            // moveButtonTimer
            // 
            this.moveButtonTimer.Interval = 250;
            this.moveButtonTimer.Tick += new System.EventHandler(this.moveButtonTimerTick);
            // 
            // downErrorProvider
            // 
            this.downErrorProvider.ContainerControl = this;
            // 
            // neutralErrorProvider
            // 
            this.neutralErrorProvider.ContainerControl = this;
            // 
            // upErrorProvider
            // 
            this.upErrorProvider.ContainerControl = this;
            // 
            // powerErrorProvider
            // 
            this.powerErrorProvider.ContainerControl = this;
            // 
            // indicatedAirspeedControl
            // 
            this.indicatedAirspeedControl.Location = new System.Drawing.Point(479, 2);
            this.indicatedAirspeedControl.Name = "indicatedAirspeedControl";
            this.indicatedAirspeedControl.Size = new System.Drawing.Size(110, 440);
            this.indicatedAirspeedControl.TabIndex = 8;
            // 
            // speedErrorProvider
            // 
            this.speedErrorProvider.ContainerControl = this;
            // 
            // checkMarkControl
            // 
            this.checkMarkControl.Location = new System.Drawing.Point(400, 456);
            this.checkMarkControl.Name = "checkMarkControl";
            this.checkMarkControl.Size = new System.Drawing.Size(29, 30);
            this.checkMarkControl.TabIndex = 7;
            this.checkMarkControl.TabStop = false;
            // 
            // PitchTrimControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkMarkControl);
            this.Controls.Add(this.indicatedAirspeedControl);
            this.Controls.Add(this.resetFaultButton);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.trimStatusGroupBox);
            this.Controls.Add(this.trimControlGroupBox);
            this.Controls.Add(this.pitchTrimConfigGroupBox);
            this.Name = "PitchTrimControl";
            this.Size = new System.Drawing.Size(595, 505);
            this.Tag = "PitchTrimControl";
            this.EnabledChanged += new System.EventHandler(this.PitchTrimControl_EnabledChanged);
            this.VisibleChanged += new System.EventHandler(this.visibleChanged);
            this.pitchTrimConfigGroupBox.ResumeLayout(false);
            this.pitchTrimConfigGroupBox.PerformLayout();
            this.polarityGroupBox.ResumeLayout(false);
            this.polarityGroupBox.PerformLayout();
            this.trimControlGroupBox.ResumeLayout(false);
            this.trimStatusGroupBox.ResumeLayout(false);
            this.trimStatusGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.downErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neutralErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox pitchTrimConfigGroupBox;
        private System.Windows.Forms.GroupBox trimControlGroupBox;
        private System.Windows.Forms.GroupBox trimStatusGroupBox;
        private System.Windows.Forms.Label upLabel;
        private System.Windows.Forms.Label neutralLabel;
        private System.Windows.Forms.Label downLabel;
        private System.Windows.Forms.CheckBox enabledCheckBox;
        private System.Windows.Forms.Label speedRangeLabel;
        private System.Windows.Forms.Label powerRangeLabel;
        private System.Windows.Forms.Label rangeLabel3;
        private System.Windows.Forms.Label rangeLabel2;
        private System.Windows.Forms.Label rangeLabel;
        private System.Windows.Forms.TextBox speedTextBox;
        private System.Windows.Forms.TextBox powerTextBox;
        private System.Windows.Forms.TextBox upTextBox;
        private System.Windows.Forms.TextBox neutralTextBox;
        private System.Windows.Forms.TextBox downTextBox;
        private System.Windows.Forms.Label speedLabel;
        private System.Windows.Forms.Label powerLabel;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.Label positionValueLabel;
        private System.Windows.Forms.Label positionLabel;
        private System.Windows.Forms.Label runningValueLabel;
        private System.Windows.Forms.Label runningLabel;
        private System.Windows.Forms.Label faultCodeValueLabel;
        private System.Windows.Forms.Label faultCodeLabel;
        private System.Windows.Forms.Label faultedValueLabel;
        private System.Windows.Forms.Label faultedLabel;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Button resetFaultButton;
        private AirspeedControl indicatedAirspeedControl;
        private System.Windows.Forms.Timer statusTimer;
        private System.Windows.Forms.Timer moveButtonTimer;
        private System.Windows.Forms.ErrorProvider downErrorProvider;
        private System.Windows.Forms.ErrorProvider neutralErrorProvider;
        private System.Windows.Forms.ErrorProvider upErrorProvider;
        private System.Windows.Forms.ErrorProvider powerErrorProvider;
        private System.Windows.Forms.ErrorProvider speedErrorProvider;
        private CheckMarkControl checkMarkControl;
        private System.Windows.Forms.GroupBox polarityGroupBox;
        private System.Windows.Forms.RadioButton invertedRadioButton;
        private System.Windows.Forms.RadioButton standardRadioButton;
    }
}
