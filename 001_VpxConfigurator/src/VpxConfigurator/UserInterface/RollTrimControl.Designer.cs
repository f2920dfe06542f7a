namespace VpxConfigurator.UserInterface
{
    partial class RollTrimControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rollTrimConfigGroupBox = new System.Windows.Forms.GroupBox();
            this.polarityGroupBox = new System.Windows.Forms.GroupBox();
            this.invertedPolarityButton = new System.Windows.Forms.RadioButton();
            this.standardPolarityButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rightTextBox = new System.Windows.Forms.TextBox();
            this.neutralTextBox = new System.Windows.Forms.TextBox();
            this.leftTextBox = new System.Windows.Forms.TextBox();
            this.upLabel = new System.Windows.Forms.Label();
            this.neutralLabel = new System.Windows.Forms.Label();
            this.downLabel = new System.Windows.Forms.Label();
            this.enabledCheckBox = new System.Windows.Forms.CheckBox();
            this.rollTrimControlGroupBox = new System.Windows.Forms.GroupBox();
            this.moveRightButton = new System.Windows.Forms.Button();
            this.moveLeftButton = new System.Windows.Forms.Button();
            this.rollTrimStatusGroupBox = new System.Windows.Forms.GroupBox();
            this.faultCodeValueLabel = new System.Windows.Forms.Label();
            this.faultedValueLabel = new System.Windows.Forms.Label();
            this.runningValueLabel = new System.Windows.Forms.Label();
            this.positionValueLabel = new System.Windows.Forms.Label();
            this.faultCodeLabel = new System.Windows.Forms.Label();
            this.faultedLabel = new System.Windows.Forms.Label();
            this.runningLabel = new System.Windows.Forms.Label();
            this.positionLabel = new System.Windows.Forms.Label();
            this.updateButton = new System.Windows.Forms.Button();
            this.resetFaultButton = new System.Windows.Forms.Button();
            this.statusTimer = new System.Windows.Forms.Timer(this.components);
            this.moveButtonTimer = new System.Windows.Forms.Timer(this.components);
            this.leftErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.neutralErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.rightErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.checkMarkControl = new CheckMarkControl();
            this.rollTrimConfigGroupBox.SuspendLayout();
            this.polarityGroupBox.SuspendLayout();
            this.rollTrimControlGroupBox.SuspendLayout();
            this.rollTrimStatusGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neutralErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // rollTrimConfigGroupBox
            // 
            this.rollTrimConfigGroupBox.Controls.Add(this.polarityGroupBox);
            this.rollTrimConfigGroupBox.Controls.Add(this.label3);
            this.rollTrimConfigGroupBox.Controls.Add(this.label2);
            this.rollTrimConfigGroupBox.Controls.Add(this.label1);
            this.rollTrimConfigGroupBox.Controls.Add(this.rightTextBox);
            this.rollTrimConfigGroupBox.Controls.Add(this.neutralTextBox);
            this.rollTrimConfigGroupBox.Controls.Add(this.leftTextBox);
            this.rollTrimConfigGroupBox.Controls.Add(this.upLabel);
            this.rollTrimConfigGroupBox.Controls.Add(this.neutralLabel);
            this.rollTrimConfigGroupBox.Controls.Add(this.downLabel);
            this.rollTrimConfigGroupBox.Controls.Add(this.enabledCheckBox);
            this.rollTrimConfigGroupBox.Location = new System.Drawing.Point(6, 9);
            this.rollTrimConfigGroupBox.Name = "rollTrimConfigGroupBox";
            this.rollTrimConfigGroupBox.Size = new System.Drawing.Size(585, 216);
            this.rollTrimConfigGroupBox.TabIndex = 0;
            this.rollTrimConfigGroupBox.TabStop = false;
            this.rollTrimConfigGroupBox.Text = "Roll Trim Configuration";
            // 
            // polarityGroupBox
            // 
            this.polarityGroupBox.Controls.Add(this.invertedPolarityButton);
            this.polarityGroupBox.Controls.Add(this.standardPolarityButton);
            this.polarityGroupBox.Location = new System.Drawing.Point(128, 42);
            this.polarityGroupBox.Name = "polarityGroupBox";
            this.polarityGroupBox.Size = new System.Drawing.Size(348, 46);
            this.polarityGroupBox.TabIndex = 1;
            this.polarityGroupBox.TabStop = false;
            this.polarityGroupBox.Text = "Motor Polarity";
            // 
            // invertedPolarityButton
            // 
            this.invertedPolarityButton.AutoSize = true;
            this.invertedPolarityButton.Location = new System.Drawing.Point(193, 17);
            this.invertedPolarityButton.Name = "invertedPolarityButton";
            this.invertedPolarityButton.Size = new System.Drawing.Size(64, 17);
            this.invertedPolarityButton.TabIndex = 1;
            this.invertedPolarityButton.TabStop = true;
            this.invertedPolarityButton.Text = "Inverted";
            this.invertedPolarityButton.UseVisualStyleBackColor = true;
            // 
            // standardPolarityButton
            // 
            this.standardPolarityButton.AutoSize = true;
            this.standardPolarityButton.Location = new System.Drawing.Point(74, 17);
            this.standardPolarityButton.Name = "standardPolarityButton";
            this.standardPolarityButton.Size = new System.Drawing.Size(68, 17);
            this.standardPolarityButton.TabIndex = 0;
            this.standardPolarityButton.TabStop = true;
            this.standardPolarityButton.Text = "Standard";
            this.standardPolarityButton.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(436, 180);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "(0-255)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(436, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "(0-255)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(436, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "(0-255)";
            // 
            // rightTextBox
            // 
            this.rightTextBox.Location = new System.Drawing.Point(201, 177);
            this.rightTextBox.Name = "rightTextBox";
            this.rightTextBox.Size = new System.Drawing.Size(205, 20);
            this.rightTextBox.TabIndex = 4;
            this.rightTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.enterKeyPress);
            this.rightTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.rightEndpointValidating);
            this.rightTextBox.Validated += new System.EventHandler(this.rightEndpointValidated);
            // 
            // neutralTextBox
            // 
            this.neutralTextBox.Location = new System.Drawing.Point(201, 138);
            this.neutralTextBox.Name = "neutralTextBox";
            this.neutralTextBox.Size = new System.Drawing.Size(205, 20);
            this.neutralTextBox.TabIndex = 3;
            this.neutralTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.enterKeyPress);
            this.neutralTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.neutralPointValidating);
            this.neutralTextBox.Validated += new System.EventHandler(this.neutralPointValidated);
            // 
            // leftTextBox
            // 
            this.leftTextBox.Location = new System.Drawing.Point(201, 103);
            this.leftTextBox.Name = "leftTextBox";
            this.leftTextBox.Size = new System.Drawing.Size(205, 20);
            this.leftTextBox.TabIndex = 2;
            this.leftTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.enterKeyPress);
            this.leftTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.leftEndpointValidating);
            this.leftTextBox.Validated += new System.EventHandler(this.leftEndpointValidated);
            // 
            // upLabel
            // 
            this.upLabel.AutoSize = true;
            this.upLabel.Location = new System.Drawing.Point(118, 180);
            this.upLabel.Name = "upLabel";
            this.upLabel.Size = new System.Drawing.Size(77, 13);
            this.upLabel.TabIndex = 4;
            this.upLabel.Text = "Right Endpoint";
            // 
            // neutralLabel
            // 
            this.neutralLabel.AutoSize = true;
            this.neutralLabel.Location = new System.Drawing.Point(127, 141);
            this.neutralLabel.Name = "neutralLabel";
            this.neutralLabel.Size = new System.Drawing.Size(68, 13);
            this.neutralLabel.TabIndex = 3;
            this.neutralLabel.Text = "Neutral Point";
            // 
            // downLabel
            // 
            this.downLabel.AutoSize = true;
            this.downLabel.Location = new System.Drawing.Point(125, 106);
            this.downLabel.Name = "downLabel";
            this.downLabel.Size = new System.Drawing.Size(70, 13);
            this.downLabel.TabIndex = 2;
            this.downLabel.Text = "Left Endpoint";
            // 
            // enabledCheckBox
            // 
            this.enabledCheckBox.AutoSize = true;
            this.enabledCheckBox.Location = new System.Drawing.Point(237, 19);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.Size = new System.Drawing.Size(109, 17);
            this.enabledCheckBox.TabIndex = 0;
            this.enabledCheckBox.Text = "Roll-Trim Enabled";
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            this.enabledCheckBox.CheckedChanged += new System.EventHandler(this.enabledCheckBox_CheckedChanged);
            // 
            // rollTrimControlGroupBox
            // 
            this.rollTrimControlGroupBox.Controls.Add(this.moveRightButton);
            this.rollTrimControlGroupBox.Controls.Add(this.moveLeftButton);
            this.rollTrimControlGroupBox.Location = new System.Drawing.Point(6, 231);
            this.rollTrimControlGroupBox.Name = "rollTrimControlGroupBox";
            this.rollTrimControlGroupBox.Size = new System.Drawing.Size(585, 82);
            this.rollTrimControlGroupBox.TabIndex = 5;
            this.rollTrimControlGroupBox.TabStop = false;
            this.rollTrimControlGroupBox.Text = "Roll Trim Control";
            // 
            // moveRightButton
            // 
            this.moveRightButton.Location = new System.Drawing.Point(308, 34);
            this.moveRightButton.Name = "moveRightButton";
            this.moveRightButton.Size = new System.Drawing.Size(118, 23);
            this.moveRightButton.TabIndex = 1;
            this.moveRightButton.Text = "Move Right";
            this.moveRightButton.UseVisualStyleBackColor = true;
            this.moveRightButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.moveRightButtonMouseDown);
            this.moveRightButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.moveRightButtonMouseUp);
            // 
            // moveLeftButton
            // 
            this.moveLeftButton.Location = new System.Drawing.Point(148, 34);
            this.moveLeftButton.Name = "moveLeftButton";
            this.moveLeftButton.Size = new System.Drawing.Size(118, 23);
            this.moveLeftButton.TabIndex = 0;
            this.moveLeftButton.Text = "Move Left";
            this.moveLeftButton.UseVisualStyleBackColor = true;
            this.moveLeftButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.moveLeftButtonMouseDown);
            this.moveLeftButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.moveLeftButtonMouseUp);
            // 
            // rollTrimStatusGroupBox
            // 
            this.rollTrimStatusGroupBox.Controls.Add(this.faultCodeValueLabel);
            this.rollTrimStatusGroupBox.Controls.Add(this.faultedValueLabel);
            this.rollTrimStatusGroupBox.Controls.Add(this.runningValueLabel);
            this.rollTrimStatusGroupBox.Controls.Add(this.positionValueLabel);
            this.rollTrimStatusGroupBox.Controls.Add(this.faultCodeLabel);
            this.rollTrimStatusGroupBox.Controls.Add(this.faultedLabel);
            this.rollTrimStatusGroupBox.Controls.Add(this.runningLabel);
            this.rollTrimStatusGroupBox.Controls.Add(this.positionLabel);
            this.rollTrimStatusGroupBox.Location = new System.Drawing.Point(6, 319);
            this.rollTrimStatusGroupBox.Name = "rollTrimStatusGroupBox";
            this.rollTrimStatusGroupBox.Size = new System.Drawing.Size(585, 119);
            this.rollTrimStatusGroupBox.TabIndex = 2;
            this.rollTrimStatusGroupBox.TabStop = false;
            this.rollTrimStatusGroupBox.Text = "Roll Trim Status";
            // 
            // faultCodeValueLabel
            // 
            this.faultCodeValueLabel.AutoSize = true;
            this.faultCodeValueLabel.Location = new System.Drawing.Point(391, 72);
            this.faultCodeValueLabel.Name = "faultCodeValueLabel";
            this.faultCodeValueLabel.Size = new System.Drawing.Size(33, 13);
            this.faultCodeValueLabel.TabIndex = 7;
            this.faultCodeValueLabel.Text = "None";
            // 
            // faultedValueLabel
            // 
            this.faultedValueLabel.AutoSize = true;
            this.faultedValueLabel.Location = new System.Drawing.Point(391, 39);
            this.faultedValueLabel.Name = "faultedValueLabel";
            this.faultedValueLabel.Size = new System.Drawing.Size(21, 13);
            this.faultedValueLabel.TabIndex = 6;
            this.faultedValueLabel.Text = "No";
            // 
            // runningValueLabel
            // 
            this.runningValueLabel.AutoSize = true;
            this.runningValueLabel.Location = new System.Drawing.Point(218, 72);
            this.runningValueLabel.Name = "runningValueLabel";
            this.runningValueLabel.Size = new System.Drawing.Size(21, 13);
            this.runningValueLabel.TabIndex = 5;
            this.runningValueLabel.Text = "No";
            // 
            // positionValueLabel
            // 
            this.positionValueLabel.AutoSize = true;
            this.positionValueLabel.Location = new System.Drawing.Point(218, 39);
            this.positionValueLabel.Name = "positionValueLabel";
            this.positionValueLabel.Size = new System.Drawing.Size(13, 13);
            this.positionValueLabel.TabIndex = 4;
            this.positionValueLabel.Text = "0";
            // 
            // faultCodeLabel
            // 
            this.faultCodeLabel.AutoSize = true;
            this.faultCodeLabel.Location = new System.Drawing.Point(309, 72);
            this.faultCodeLabel.Name = "faultCodeLabel";
            this.faultCodeLabel.Size = new System.Drawing.Size(61, 13);
            this.faultCodeLabel.TabIndex = 3;
            this.faultCodeLabel.Text = "Fault Code:";
            // 
            // faultedLabel
            // 
            this.faultedLabel.AutoSize = true;
            this.faultedLabel.Location = new System.Drawing.Point(325, 39);
            this.faultedLabel.Name = "faultedLabel";
            this.faultedLabel.Size = new System.Drawing.Size(45, 13);
            this.faultedLabel.TabIndex = 2;
            this.faultedLabel.Text = "Faulted:";
            // 
            // runningLabel
            // 
            this.runningLabel.AutoSize = true;
            this.runningLabel.Location = new System.Drawing.Point(159, 72);
            this.runningLabel.Name = "runningLabel";
            this.runningLabel.Size = new System.Drawing.Size(50, 13);
            this.runningLabel.TabIndex = 1;
            this.runningLabel.Text = "Running:";
            // 
            // positionLabel
            // 
            this.positionLabel.AutoSize = true;
            this.positionLabel.Location = new System.Drawing.Point(162, 39);
            this.positionLabel.Name = "positionLabel";
            this.positionLabel.Size = new System.Drawing.Size(47, 13);
            this.positionLabel.TabIndex = 0;
            this.positionLabel.Text = "Position:";
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(430, 457);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(75, 23);
            this.updateButton.TabIndex = 6;
            this.updateButton.Text = "Update";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButtonClicked);
            // 
            // resetFaultButton
            // 
            this.resetFaultButton.Location = new System.Drawing.Point(512, 457);
            this.resetFaultButton.Name = "resetFaultButton";
            this.resetFaultButton.Size = new System.Drawing.Size(75, 23);
            this.resetFaultButton.TabIndex = 7;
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
            this.moveButtonTimer.Tick += new System.EventHandler(this.moveButtonTimerTick);
            // 
            // leftErrorProvider
            // 
            this.leftErrorProvider.ContainerControl = this;
            // 
            // neutralErrorProvider
            // 
            this.neutralErrorProvider.ContainerControl = this;
            // 
            // rightErrorProvider
            // 
            this.rightErrorProvider.ContainerControl = this;
            // 
            // checkMarkControl
            // 
            this.checkMarkControl.Location = new System.Drawing.Point(400, 453);
            this.checkMarkControl.Name = "checkMarkControl";
            this.checkMarkControl.Size = new System.Drawing.Size(29, 30);
            this.checkMarkControl.TabIndex = 5;
            this.checkMarkControl.TabStop = false;
            // 
            // RollTrimControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkMarkControl);
            this.Controls.Add(this.resetFaultButton);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.rollTrimStatusGroupBox);
            this.Controls.Add(this.rollTrimControlGroupBox);
            this.Controls.Add(this.rollTrimConfigGroupBox);
            this.Name = "RollTrimControl";
            this.Size = new System.Drawing.Size(595, 505);
            this.Tag = "RollTrimControl";
            this.EnabledChanged += new System.EventHandler(this.RollTrimControl_EnabledChanged);
            this.VisibleChanged += new System.EventHandler(this.visibleChanged);
            this.rollTrimConfigGroupBox.ResumeLayout(false);
            this.rollTrimConfigGroupBox.PerformLayout();
            this.polarityGroupBox.ResumeLayout(false);
            this.polarityGroupBox.PerformLayout();
            this.rollTrimControlGroupBox.ResumeLayout(false);
            this.rollTrimStatusGroupBox.ResumeLayout(false);
            this.rollTrimStatusGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neutralErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox rollTrimConfigGroupBox;
        private System.Windows.Forms.GroupBox rollTrimControlGroupBox;
        private System.Windows.Forms.GroupBox rollTrimStatusGroupBox;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Button resetFaultButton;
        private System.Windows.Forms.Label upLabel;
        private System.Windows.Forms.Label neutralLabel;
        private System.Windows.Forms.Label downLabel;
        private System.Windows.Forms.CheckBox enabledCheckBox;
        private System.Windows.Forms.TextBox rightTextBox;
        private System.Windows.Forms.TextBox neutralTextBox;
        private System.Windows.Forms.TextBox leftTextBox;
        private System.Windows.Forms.Button moveRightButton;
        private System.Windows.Forms.Button moveLeftButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label faultedLabel;
        private System.Windows.Forms.Label runningLabel;
        private System.Windows.Forms.Label positionLabel;
        private System.Windows.Forms.Label faultCodeValueLabel;
        private System.Windows.Forms.Label faultedValueLabel;
        private System.Windows.Forms.Label runningValueLabel;
        private System.Windows.Forms.Label positionValueLabel;
        private System.Windows.Forms.Label faultCodeLabel;
        private System.Windows.Forms.Timer statusTimer;
        private System.Windows.Forms.Timer moveButtonTimer;
        private System.Windows.Forms.ErrorProvider leftErrorProvider;
        private System.Windows.Forms.ErrorProvider neutralErrorProvider;
        private System.Windows.Forms.ErrorProvider rightErrorProvider;
        private CheckMarkControl checkMarkControl;
        private System.Windows.Forms.GroupBox polarityGroupBox;
        private System.Windows.Forms.RadioButton invertedPolarityButton;
        private System.Windows.Forms.RadioButton standardPolarityButton;
    }
}
