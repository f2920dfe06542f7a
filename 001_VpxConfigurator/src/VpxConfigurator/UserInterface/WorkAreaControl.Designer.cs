using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    public partial class WorkAreaControl
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.circuitStatus = new VpxConfigurator.UserInterface.CircuitStatus();
            this.simulatedDataControl = new VpxConfigurator.UserInterface.SimulatedDataControl();
            this.systemStatusControl = new VpxConfigurator.UserInterface.SystemStatusControl();
            this.circuitConfigurationControl = new VpxConfigurator.UserInterface.CircuitConfigurationControl();
            this.flapControl = new VpxConfigurator.UserInterface.FlapControl();
            this.rollTrimControl = new VpxConfigurator.UserInterface.RollTrimControl();
            this.pitchTrimControl = new VpxConfigurator.UserInterface.PitchTrimControl();
            this.wigWagConfigurationControl = new VpxConfigurator.UserInterface.WigWagConfigurationControl();
            this.systemConfigurationControl = new VpxConfigurator.UserInterface.SystemConfigurationControl();
            this.logControl = new VpxConfigurator.UserInterface.LogControl();
            this.testerControl = new TesterControl();
            this.SuspendLayout();
            // 
            // circuitStatus
            // 
            this.circuitStatus.Location = new System.Drawing.Point(-2, -3);
            this.circuitStatus.Name = "circuitStatus";
            this.circuitStatus.Size = new System.Drawing.Size(595, 505);
            this.circuitStatus.TabIndex = 8;
            this.circuitStatus.Tag="CircuitStatus";
            // 
            // simulatedDataControl
            // 
            this.simulatedDataControl.Location = new System.Drawing.Point(-2, -2);
            this.simulatedDataControl.Name = "simulatedDataControl";
            this.simulatedDataControl.Size = new System.Drawing.Size(595, 505);
            this.simulatedDataControl.TabIndex = 7;
            this.simulatedDataControl.Tag="SimulatedDataControl";
            // 
            // systemStatusControl
            // 
            this.systemStatusControl.Location = new System.Drawing.Point(-2, -1);
            this.systemStatusControl.Name = "systemStatusControl";
            this.systemStatusControl.Size = new System.Drawing.Size(595, 505);
            this.systemStatusControl.TabIndex = 6;
            this.systemStatusControl.Tag="SystemStatusControl";
            // 
            // circuitConfigurationControl
            // 
            this.circuitConfigurationControl.Location = new System.Drawing.Point(3, 2);
            this.circuitConfigurationControl.Name = "circuitConfigurationControl";
            this.circuitConfigurationControl.Size = new System.Drawing.Size(587, 500);
            this.circuitConfigurationControl.TabIndex = 0;
            this.circuitConfigurationControl.Tag = "CircuitConfigurationControl";
            // 
            // flapControl
            // 
            this.flapControl.Location = new System.Drawing.Point(-1, 0);
            this.flapControl.Name = "flapControl";
            this.flapControl.Size = new System.Drawing.Size(595, 505);
            this.flapControl.TabIndex = 5;
            this.flapControl.Tag = "FlapControl";
            // 
            // rollTrimControl
            // 
            this.rollTrimControl.Location = new System.Drawing.Point(-1, -3);
            this.rollTrimControl.Name = "rollTrimControl";
            this.rollTrimControl.Size = new System.Drawing.Size(595, 505);
            this.rollTrimControl.TabIndex = 4;
            this.rollTrimControl.Tag="RollTrimControl";
            // 
            // pitchTrimControl
            // 
            this.pitchTrimControl.Location = new System.Drawing.Point(2, -1);
            this.pitchTrimControl.Name = "pitchTrimControl";
            this.pitchTrimControl.Size = new System.Drawing.Size(595, 505);
            this.pitchTrimControl.TabIndex = 3;
            this.pitchTrimControl.Tag = "PitchTrimControl";
            // 
            // wigWagConfigurationControl
            // 
            this.wigWagConfigurationControl.Location = new System.Drawing.Point(-1, -8);
            this.wigWagConfigurationControl.Name = "wigWagConfigurationControl";
            this.wigWagConfigurationControl.Size = new System.Drawing.Size(595, 505);
            this.wigWagConfigurationControl.TabIndex = 2;
            this.wigWagConfigurationControl.Tag = "WigWagConfigurationControl";
            // 
            // systemConfigurationControl
            // 
            this.systemConfigurationControl.Location = new System.Drawing.Point(-2, 0);
            this.systemConfigurationControl.Name = "systemConfigurationControl";
            this.systemConfigurationControl.Size = new System.Drawing.Size(595, 505);
            this.systemConfigurationControl.TabIndex = 1;
            this.systemConfigurationControl.Tag = "SystemConfigurationControl";
            // 
            // logControl
            // 
            this.logControl.Location = new System.Drawing.Point(-2, 0);
            this.logControl.Name = "LogControl";
            this.logControl.Size = new System.Drawing.Size(595, 505);
            this.logControl.TabIndex = 1;
            this.logControl.Tag = "LogControl";
            // 
            // testerControl
            // 
            this.testerControl.Location = new System.Drawing.Point(-2, -2);
            this.testerControl.Name = "testerControl";
            this.testerControl.Size = new System.Drawing.Size(595, 505);
            this.testerControl.TabIndex = 9;
            this.testerControl.Tag = "TesterControl";
            // 
            // WorkAreaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.circuitConfigurationControl);
            this.Controls.Add(this.testerControl);
            this.Controls.Add(this.circuitStatus);
            this.Controls.Add(this.simulatedDataControl);
            this.Controls.Add(this.systemStatusControl);
            this.Controls.Add(this.flapControl);
            this.Controls.Add(this.rollTrimControl);
            this.Controls.Add(this.pitchTrimControl);
            this.Controls.Add(this.wigWagConfigurationControl);
            this.Controls.Add(this.systemConfigurationControl);
            this.Controls.Add(this.logControl);
            this.Name = "WorkAreaControl";
            this.Size = new System.Drawing.Size(595, 505);
            this.ResumeLayout(false);
        }
    }
}
