namespace VpxConfigurator.UserInterface
{
    partial class NavigationControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationControl));
            this.navToolStrip = new System.Windows.Forms.ToolStrip();
            this.deviceConfigurationButton = new System.Windows.Forms.ToolStripButton();
            this.systemConfigurationButton = new System.Windows.Forms.ToolStripButton();
            this.wigWagConfigurationButton = new System.Windows.Forms.ToolStripButton();
            this.pitchTrimConfigurationButton = new System.Windows.Forms.ToolStripButton();
            this.rollTrimConfigurationButton = new System.Windows.Forms.ToolStripButton();
            this.flapsConfigurationButton = new System.Windows.Forms.ToolStripButton();
            this.deviceStatusButton = new System.Windows.Forms.ToolStripButton();
            this.systemStatusButton = new System.Windows.Forms.ToolStripButton();
            this.simulatedDataButton = new System.Windows.Forms.ToolStripButton();
            this.finalTestButton = new System.Windows.Forms.ToolStripButton();
            this.LogButton = new System.Windows.Forms.ToolStripButton();
            this.navToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // navToolStrip
            // 
            this.navToolStrip.BackColor = System.Drawing.SystemColors.MenuBar;
            this.navToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.navToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceConfigurationButton,
            this.systemConfigurationButton,
            this.wigWagConfigurationButton,
            this.pitchTrimConfigurationButton,
            this.rollTrimConfigurationButton,
            this.flapsConfigurationButton,
            this.deviceStatusButton,
            this.systemStatusButton,
            this.simulatedDataButton,
            this.LogButton,
            this.finalTestButton});
            this.navToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.navToolStrip.Location = new System.Drawing.Point(0, 0);
            this.navToolStrip.Name = "navToolStrip";
            this.navToolStrip.ShowItemToolTips = false;
            this.navToolStrip.Size = new System.Drawing.Size(169, 251);
            this.navToolStrip.TabIndex = 0;
            // 
            // deviceConfigurationButton
            // 
            this.deviceConfigurationButton.Checked = true;
            this.deviceConfigurationButton.CheckOnClick = true;
            this.deviceConfigurationButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.deviceConfigurationButton.Image = ((System.Drawing.Image)(resources.GetObject("deviceConfigurationButton.Image")));
            this.deviceConfigurationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deviceConfigurationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deviceConfigurationButton.Name = "deviceConfigurationButton";
            this.deviceConfigurationButton.Size = new System.Drawing.Size(167, 20);
            this.deviceConfigurationButton.Tag = "CircuitConfigurationControl";
            this.deviceConfigurationButton.Text = "Device Configuration";
            this.deviceConfigurationButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // systemConfigurationButton
            // 
            this.systemConfigurationButton.CheckOnClick = true;
            this.systemConfigurationButton.Image = ((System.Drawing.Image)(resources.GetObject("systemConfigurationButton.Image")));
            this.systemConfigurationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.systemConfigurationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.systemConfigurationButton.Name = "systemConfigurationButton";
            this.systemConfigurationButton.Size = new System.Drawing.Size(167, 20);
            this.systemConfigurationButton.Tag = "SystemConfigurationControl";
            this.systemConfigurationButton.Text = "System Configuration";
            this.systemConfigurationButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // wigWagConfigurationButton
            // 
            this.wigWagConfigurationButton.CheckOnClick = true;
            this.wigWagConfigurationButton.Image = ((System.Drawing.Image)(resources.GetObject("wigWagConfigurationButton.Image")));
            this.wigWagConfigurationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.wigWagConfigurationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.wigWagConfigurationButton.Name = "wigWagConfigurationButton";
            this.wigWagConfigurationButton.Size = new System.Drawing.Size(167, 20);
            this.wigWagConfigurationButton.Tag = "WigWagConfigurationControl";
            this.wigWagConfigurationButton.Text = "Wig-Wag Configuration";
            this.wigWagConfigurationButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // pitchTrimConfigurationButton
            // 
            this.pitchTrimConfigurationButton.CheckOnClick = true;
            this.pitchTrimConfigurationButton.Image = ((System.Drawing.Image)(resources.GetObject("pitchTrimConfigurationButton.Image")));
            this.pitchTrimConfigurationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pitchTrimConfigurationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pitchTrimConfigurationButton.Name = "pitchTrimConfigurationButton";
            this.pitchTrimConfigurationButton.Size = new System.Drawing.Size(167, 20);
            this.pitchTrimConfigurationButton.Tag = "PitchTrimControl";
            this.pitchTrimConfigurationButton.Text = "Pitch Trim Configuration";
            this.pitchTrimConfigurationButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // rollTrimConfigurationButton
            // 
            this.rollTrimConfigurationButton.CheckOnClick = true;
            this.rollTrimConfigurationButton.Image = ((System.Drawing.Image)(resources.GetObject("rollTrimConfigurationButton.Image")));
            this.rollTrimConfigurationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rollTrimConfigurationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rollTrimConfigurationButton.Name = "rollTrimConfigurationButton";
            this.rollTrimConfigurationButton.Size = new System.Drawing.Size(167, 20);
            this.rollTrimConfigurationButton.Tag = "RollTrimControl";
            this.rollTrimConfigurationButton.Text = "Roll Trim Configuration";
            this.rollTrimConfigurationButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // flapsConfigurationButton
            // 
            this.flapsConfigurationButton.CheckOnClick = true;
            this.flapsConfigurationButton.Image = ((System.Drawing.Image)(resources.GetObject("flapsConfigurationButton.Image")));
            this.flapsConfigurationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.flapsConfigurationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.flapsConfigurationButton.Name = "flapsConfigurationButton";
            this.flapsConfigurationButton.Size = new System.Drawing.Size(167, 20);
            this.flapsConfigurationButton.Tag = "FlapControl";
            this.flapsConfigurationButton.Text = "Flaps Configuration";
            this.flapsConfigurationButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // deviceStatusButton
            // 
            this.deviceStatusButton.CheckOnClick = true;
            this.deviceStatusButton.Image = ((System.Drawing.Image)(resources.GetObject("deviceStatusButton.Image")));
            this.deviceStatusButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deviceStatusButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deviceStatusButton.Name = "deviceStatusButton";
            this.deviceStatusButton.Size = new System.Drawing.Size(167, 20);
            this.deviceStatusButton.Tag = "CircuitStatus";
            this.deviceStatusButton.Text = "Device Status / Control";
            this.deviceStatusButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // systemStatusButton
            // 
            this.systemStatusButton.CheckOnClick = true;
            this.systemStatusButton.Image = ((System.Drawing.Image)(resources.GetObject("systemStatusButton.Image")));
            this.systemStatusButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.systemStatusButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.systemStatusButton.Name = "systemStatusButton";
            this.systemStatusButton.Size = new System.Drawing.Size(167, 20);
            this.systemStatusButton.Tag = "SystemStatusControl";
            this.systemStatusButton.Text = "System Status";
            this.systemStatusButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // simulatedDataButton
            // 
            this.simulatedDataButton.CheckOnClick = true;
            this.simulatedDataButton.Image = ((System.Drawing.Image)(resources.GetObject("simulatedDataButton.Image")));
            this.simulatedDataButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.simulatedDataButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.simulatedDataButton.Name = "simulatedDataButton";
            this.simulatedDataButton.Size = new System.Drawing.Size(167, 20);
            this.simulatedDataButton.Tag = "SimulatedDataControl";
            this.simulatedDataButton.Text = "Simulated Data";
            this.simulatedDataButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // finalTestButton
            // 
            this.finalTestButton.Image = ((System.Drawing.Image)(resources.GetObject("finalTestButton.Image")));
            this.finalTestButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.finalTestButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.finalTestButton.Name = "finalTestButton";
            this.finalTestButton.Size = new System.Drawing.Size(167, 20);
            this.finalTestButton.Tag = "TesterControl";
            this.finalTestButton.Text = "Final Testing";
            this.finalTestButton.Visible = false;
            this.finalTestButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // LogButton
            // 
            this.LogButton.CheckOnClick = true;
            this.LogButton.Image = ((System.Drawing.Image)(resources.GetObject("logButton.Image")));
            this.LogButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LogButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LogButton.Name = "LogButton";
            this.LogButton.Size = new System.Drawing.Size(167, 20);
            this.LogButton.Tag = "LogControl";
            this.LogButton.Text = "View Log";
            this.LogButton.Click += new System.EventHandler(this.navigationChanged);
            // 
            // NavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navToolStrip);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(169, 237);
            this.navToolStrip.ResumeLayout(false);
            this.navToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip navToolStrip;
        public System.Windows.Forms.ToolStripButton deviceConfigurationButton;
        private System.Windows.Forms.ToolStripButton systemConfigurationButton;
        private System.Windows.Forms.ToolStripButton wigWagConfigurationButton;
        private System.Windows.Forms.ToolStripButton pitchTrimConfigurationButton;
        private System.Windows.Forms.ToolStripButton rollTrimConfigurationButton;
        private System.Windows.Forms.ToolStripButton flapsConfigurationButton;
        private System.Windows.Forms.ToolStripButton deviceStatusButton;
        private System.Windows.Forms.ToolStripButton systemStatusButton;
        private System.Windows.Forms.ToolStripButton simulatedDataButton;
        public System.Windows.Forms.ToolStripButton LogButton;
        private System.Windows.Forms.ToolStripButton finalTestButton;


    }
}
