namespace VpxConfigurator.UserInterface
{
    partial class CircuitControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.circuitCheckBox = new System.Windows.Forms.CheckBox();
            this.ampsValueLabel = new System.Windows.Forms.Label();
            this.resetButton = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.resetFaultToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // circuitCheckBox
            // 
            this.circuitCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.circuitCheckBox.AutoSize = true;
            this.circuitCheckBox.Location = new System.Drawing.Point(13, 4);
            this.circuitCheckBox.Name = "circuitCheckBox";
            this.circuitCheckBox.Size = new System.Drawing.Size(118, 17);
            this.circuitCheckBox.TabIndex = 0;
            this.circuitCheckBox.Text = "NameWithSixteenC";
            this.circuitCheckBox.UseVisualStyleBackColor = true;
            this.circuitCheckBox.Click += new System.EventHandler(this.circuitOnOffStateChanged);
            // 
            // ampsValueLabel
            // 
            this.ampsValueLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ampsValueLabel.AutoSize = true;
            this.ampsValueLabel.Location = new System.Drawing.Point(132, 5);
            this.ampsValueLabel.Name = "ampsValueLabel";
            this.ampsValueLabel.Size = new System.Drawing.Size(22, 13);
            this.ampsValueLabel.TabIndex = 1;
            this.ampsValueLabel.Text = "0.0";
            this.ampsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // resetButton
            // 
            this.resetButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.resetButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.resetButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.IndianRed;
            this.resetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.resetButton.Location = new System.Drawing.Point(177, 0);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(86, 21);
            this.resetButton.TabIndex = 2;
            this.resetButton.Text = "Over Current";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetFault);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // CircuitControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.ampsValueLabel);
            this.Controls.Add(this.circuitCheckBox);
            this.Name = "CircuitControl";
            this.Size = new System.Drawing.Size(285, 22);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox circuitCheckBox;
        private System.Windows.Forms.Label ampsValueLabel;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip resetFaultToolTip;
    }
}
