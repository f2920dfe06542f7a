using System;
using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    partial class CircuitSelectionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private GroupBox circuitSelectionGroupBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;

        private RadioButton button5A_1;
        private RadioButton button5A_2;
        private RadioButton button5A_3;
        private RadioButton button5A_4;
        private RadioButton button5A_5;
        private RadioButton button5A_6;
        private RadioButton button5A_7;
        private RadioButton button5A_8;
        private RadioButton button5A_9;
        private RadioButton button5A_10;
        private RadioButton button5A_11;
        private RadioButton button5A_12;
        private RadioButton button5A_13;
        private RadioButton button10A_1;
        private RadioButton button10A_2;
        private RadioButton button10A_3;
        private RadioButton button10A_4;
        private RadioButton button10A_5;
        private RadioButton button10A_6;
        private RadioButton button15A_1;
        private RadioButton button15A_2;
        private RadioButton button15A_3;
        private RadioButton button3A_1;
        private RadioButton button2A_1;
        private RadioButton button2A_2;

        private RadioButton buttonNone;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
            components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.circuitSelectionGroupBox = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();

            this.button5A_1 = new System.Windows.Forms.RadioButton();
            this.button5A_2 = new System.Windows.Forms.RadioButton();
            this.button5A_3 = new System.Windows.Forms.RadioButton();
            this.button5A_4 = new System.Windows.Forms.RadioButton();
            this.button5A_5 = new System.Windows.Forms.RadioButton();
            this.button5A_6 = new System.Windows.Forms.RadioButton();
            this.button5A_7 = new System.Windows.Forms.RadioButton();
            this.button5A_8 = new System.Windows.Forms.RadioButton();
            this.button5A_9 = new System.Windows.Forms.RadioButton();
            this.button5A_10 = new System.Windows.Forms.RadioButton();
            this.button5A_11 = new System.Windows.Forms.RadioButton();
            this.button5A_12 = new System.Windows.Forms.RadioButton();
            this.button5A_13 = new System.Windows.Forms.RadioButton();
            this.button10A_1 = new System.Windows.Forms.RadioButton();
            this.button10A_2 = new System.Windows.Forms.RadioButton();
            this.button10A_3 = new System.Windows.Forms.RadioButton();
            this.button10A_4 = new System.Windows.Forms.RadioButton();
            this.button10A_5 = new System.Windows.Forms.RadioButton();
            this.button10A_6 = new System.Windows.Forms.RadioButton();
            this.button15A_1 = new System.Windows.Forms.RadioButton();
            this.button15A_2 = new System.Windows.Forms.RadioButton();
            this.button15A_3 = new System.Windows.Forms.RadioButton();
            this.button3A_1 = new System.Windows.Forms.RadioButton();
            this.button2A_1 = new System.Windows.Forms.RadioButton();
            this.button2A_2 = new System.Windows.Forms.RadioButton();

            this.buttonNone = new System.Windows.Forms.RadioButton();

            this.circuitSelectionGroupBox.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // circuitSelectionGroupBox
            // 
            this.circuitSelectionGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.circuitSelectionGroupBox.Controls.Add(this.flowLayoutPanel);
            this.circuitSelectionGroupBox.Location = new System.Drawing.Point(0, 0);
            this.circuitSelectionGroupBox.Name = "circuitSelectionGroupBox";
            this.circuitSelectionGroupBox.Size = new System.Drawing.Size(455, 318);
            this.circuitSelectionGroupBox.TabIndex = 0;
            this.circuitSelectionGroupBox.TabStop = false;
            this.circuitSelectionGroupBox.Text = "Circuit Selection";
            this.circuitSelectionGroupBox.VisibleChanged += new System.EventHandler(this.circuitSelectionGroupBox_VisibleChanged);
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Controls.Add(this.button5A_1);
            this.flowLayoutPanel.Controls.Add(this.button5A_2);
            this.flowLayoutPanel.Controls.Add(this.button5A_3);
            this.flowLayoutPanel.Controls.Add(this.button5A_4);
            this.flowLayoutPanel.Controls.Add(this.button5A_5);
            this.flowLayoutPanel.Controls.Add(this.button5A_6);
            this.flowLayoutPanel.Controls.Add(this.button5A_7);
            this.flowLayoutPanel.Controls.Add(this.button5A_8);
            this.flowLayoutPanel.Controls.Add(this.button5A_9);
            this.flowLayoutPanel.Controls.Add(this.button5A_10);
            this.flowLayoutPanel.Controls.Add(this.button5A_11);
            this.flowLayoutPanel.Controls.Add(this.button5A_12);
            this.flowLayoutPanel.Controls.Add(this.button5A_13);
            this.flowLayoutPanel.Controls.Add(this.button10A_1);
            this.flowLayoutPanel.Controls.Add(this.button10A_2);
            this.flowLayoutPanel.Controls.Add(this.button10A_3);
            this.flowLayoutPanel.Controls.Add(this.button10A_4);
            this.flowLayoutPanel.Controls.Add(this.button10A_5);
            this.flowLayoutPanel.Controls.Add(this.button10A_6);
            this.flowLayoutPanel.Controls.Add(this.button15A_1);
            this.flowLayoutPanel.Controls.Add(this.button15A_2);
            this.flowLayoutPanel.Controls.Add(this.button15A_3);
            this.flowLayoutPanel.Controls.Add(this.button3A_1);
            this.flowLayoutPanel.Controls.Add(this.button2A_1);
            this.flowLayoutPanel.Controls.Add(this.button2A_2);
            this.flowLayoutPanel.Controls.Add(this.buttonNone);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(449, 289);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // button5A_1
            // 
            this.button5A_1.AutoSize = true;
            this.button5A_1.Location = new System.Drawing.Point(12, 12);
            this.button5A_1.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_1.Name = "button5A_1";
            this.button5A_1.Size = new System.Drawing.Size(85, 17);
            this.button5A_1.TabIndex = 0;
            this.button5A_1.TabStop = true;
            this.button5A_1.Text = "radioButton1";
            this.button5A_1.UseVisualStyleBackColor = true;
            this.button5A_1.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_2
            // 
            this.button5A_2.AutoSize = true;
            this.button5A_2.Location = new System.Drawing.Point(12, 53);
            this.button5A_2.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_2.Name = "button5A_2";
            this.button5A_2.Size = new System.Drawing.Size(85, 17);
            this.button5A_2.TabIndex = 1;
            this.button5A_2.TabStop = true;
            this.button5A_2.Text = "radioButton2";
            this.button5A_2.UseVisualStyleBackColor = true;
            this.button5A_2.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_3
            // 
            this.button5A_3.AutoSize = true;
            this.button5A_3.Location = new System.Drawing.Point(12, 94);
            this.button5A_3.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_3.Name = "button5A_3";
            this.button5A_3.Size = new System.Drawing.Size(85, 17);
            this.button5A_3.TabIndex = 2;
            this.button5A_3.TabStop = true;
            this.button5A_3.Text = "radioButton3";
            this.button5A_3.UseVisualStyleBackColor = true;
            this.button5A_3.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_4
            // 
            this.button5A_4.AutoSize = true;
            this.button5A_4.Location = new System.Drawing.Point(12, 135);
            this.button5A_4.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_4.Name = "button5A_4";
            this.button5A_4.Size = new System.Drawing.Size(85, 17);
            this.button5A_4.TabIndex = 3;
            this.button5A_4.TabStop = true;
            this.button5A_4.Text = "radioButton4";
            this.button5A_4.UseVisualStyleBackColor = true;
            this.button5A_4.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_5
            // 
            this.button5A_5.AutoSize = true;
            this.button5A_5.Location = new System.Drawing.Point(12, 176);
            this.button5A_5.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_5.Name = "button5A_5";
            this.button5A_5.Size = new System.Drawing.Size(85, 17);
            this.button5A_5.TabIndex = 4;
            this.button5A_5.TabStop = true;
            this.button5A_5.Text = "radioButton5";
            this.button5A_5.UseVisualStyleBackColor = true;
            this.button5A_5.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_6
            // 
            this.button5A_6.AutoSize = true;
            this.button5A_6.Location = new System.Drawing.Point(12, 217);
            this.button5A_6.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_6.Name = "button5A_6";
            this.button5A_6.Size = new System.Drawing.Size(85, 17);
            this.button5A_6.TabIndex = 5;
            this.button5A_6.TabStop = true;
            this.button5A_6.Text = "radioButton6";
            this.button5A_6.UseVisualStyleBackColor = true;
            this.button5A_6.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_7
            // 
            this.button5A_7.AutoSize = true;
            this.button5A_7.Location = new System.Drawing.Point(12, 258);
            this.button5A_7.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_7.Name = "button5A_7";
            this.button5A_7.Size = new System.Drawing.Size(85, 17);
            this.button5A_7.TabIndex = 6;
            this.button5A_7.TabStop = true;
            this.button5A_7.Text = "radioButton7";
            this.button5A_7.UseVisualStyleBackColor = true;
            this.button5A_7.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_8
            // 
            this.button5A_8.AutoSize = true;
            this.button5A_8.Location = new System.Drawing.Point(121, 12);
            this.button5A_8.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_8.Name = "button5A_8";
            this.button5A_8.Size = new System.Drawing.Size(85, 17);
            this.button5A_8.TabIndex = 7;
            this.button5A_8.TabStop = true;
            this.button5A_8.Text = "radioButton8";
            this.button5A_8.UseVisualStyleBackColor = true;
            this.button5A_8.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_9
            // 
            this.button5A_9.AutoSize = true;
            this.button5A_9.Location = new System.Drawing.Point(121, 53);
            this.button5A_9.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_9.Name = "button5A_9";
            this.button5A_9.Size = new System.Drawing.Size(85, 17);
            this.button5A_9.TabIndex = 8;
            this.button5A_9.TabStop = true;
            this.button5A_9.Text = "radioButton9";
            this.button5A_9.UseVisualStyleBackColor = true;
            this.button5A_9.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_10
            // 
            this.button5A_10.AutoSize = true;
            this.button5A_10.Location = new System.Drawing.Point(121, 94);
            this.button5A_10.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_10.Name = "button5A_10";
            this.button5A_10.Size = new System.Drawing.Size(91, 17);
            this.button5A_10.TabIndex = 9;
            this.button5A_10.TabStop = true;
            this.button5A_10.Text = "radioButton10";
            this.button5A_10.UseVisualStyleBackColor = true;
            this.button5A_10.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_11
            // 
            this.button5A_11.AutoSize = true;
            this.button5A_11.Location = new System.Drawing.Point(121, 135);
            this.button5A_11.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_11.Name = "button5A_11";
            this.button5A_11.Size = new System.Drawing.Size(91, 17);
            this.button5A_11.TabIndex = 10;
            this.button5A_11.TabStop = true;
            this.button5A_11.Text = "radioButton11";
            this.button5A_11.UseVisualStyleBackColor = true;
            this.button5A_11.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_12
            // 
            this.button5A_12.AutoSize = true;
            this.button5A_12.Location = new System.Drawing.Point(121, 176);
            this.button5A_12.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_12.Name = "button5A_12";
            this.button5A_12.Size = new System.Drawing.Size(91, 17);
            this.button5A_12.TabIndex = 11;
            this.button5A_12.TabStop = true;
            this.button5A_12.Text = "radioButton12";
            this.button5A_12.UseVisualStyleBackColor = true;
            this.button5A_12.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button5A_13
            // 
            this.button5A_13.AutoSize = true;
            this.button5A_13.Location = new System.Drawing.Point(121, 217);
            this.button5A_13.Margin = new System.Windows.Forms.Padding(12);
            this.button5A_13.Name = "button5A_13";
            this.button5A_13.Size = new System.Drawing.Size(91, 17);
            this.button5A_13.TabIndex = 12;
            this.button5A_13.TabStop = true;
            this.button5A_13.Text = "radioButton13";
            this.button5A_13.UseVisualStyleBackColor = true;
            this.button5A_13.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button10A_1
            // 
            this.button10A_1.AutoSize = true;
            this.button10A_1.Location = new System.Drawing.Point(121, 258);
            this.button10A_1.Margin = new System.Windows.Forms.Padding(12);
            this.button10A_1.Name = "button10A_1";
            this.button10A_1.Size = new System.Drawing.Size(91, 17);
            this.button10A_1.TabIndex = 13;
            this.button10A_1.TabStop = true;
            this.button10A_1.Text = "radioButton14";
            this.button10A_1.UseVisualStyleBackColor = true;
            this.button10A_1.CheckedChanged += new System.EventHandler(this.radioButtonChanged);

            // button10A_2
            // 
            this.button10A_2.AutoSize = true;
            this.button10A_2.Location = new System.Drawing.Point(236, 12);
            this.button10A_2.Margin = new System.Windows.Forms.Padding(12);
            this.button10A_2.Name = "button10A_2";
            this.button10A_2.Size = new System.Drawing.Size(91, 17);
            this.button10A_2.TabIndex = 14;
            this.button10A_2.TabStop = true;
            this.button10A_2.Text = "radioButton15";
            this.button10A_2.UseVisualStyleBackColor = true;
            this.button10A_2.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button10A_3
            // 
            this.button10A_3.AutoSize = true;
            this.button10A_3.Location = new System.Drawing.Point(236, 53);
            this.button10A_3.Margin = new System.Windows.Forms.Padding(12);
            this.button10A_3.Name = "button10A_3";
            this.button10A_3.Size = new System.Drawing.Size(91, 17);
            this.button10A_3.TabIndex = 15;
            this.button10A_3.TabStop = true;
            this.button10A_3.Text = "radioButton16";
            this.button10A_3.UseVisualStyleBackColor = true;
            this.button10A_3.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button10A_4
            // 
            this.button10A_4.AutoSize = true;
            this.button10A_4.Location = new System.Drawing.Point(236, 94);
            this.button10A_4.Margin = new System.Windows.Forms.Padding(12);
            this.button10A_4.Name = "button10A_4";
            this.button10A_4.Size = new System.Drawing.Size(91, 17);
            this.button10A_4.TabIndex = 16;
            this.button10A_4.TabStop = true;
            this.button10A_4.Text = "radioButton17";
            this.button10A_4.UseVisualStyleBackColor = true;
            this.button10A_4.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button10A_5
            // 
            this.button10A_5.AutoSize = true;
            this.button10A_5.Location = new System.Drawing.Point(236, 135);
            this.button10A_5.Margin = new System.Windows.Forms.Padding(12);
            this.button10A_5.Name = "button10A_5";
            this.button10A_5.Size = new System.Drawing.Size(91, 17);
            this.button10A_5.TabIndex = 17;
            this.button10A_5.TabStop = true;
            this.button10A_5.Text = "radioButton18";
            this.button10A_5.UseVisualStyleBackColor = true;
            this.button10A_5.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button10A_6
            // 
            this.button10A_6.AutoSize = true;
            this.button10A_6.Location = new System.Drawing.Point(236, 176);
            this.button10A_6.Margin = new System.Windows.Forms.Padding(12);
            this.button10A_6.Name = "button10A_6";
            this.button10A_6.Size = new System.Drawing.Size(91, 17);
            this.button10A_6.TabIndex = 18;
            this.button10A_6.TabStop = true;
            this.button10A_6.Text = "radioButton19";
            this.button10A_6.UseVisualStyleBackColor = true;
            this.button10A_6.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button15A_1
            // 
            this.button15A_1.AutoSize = true;
            this.button15A_1.Location = new System.Drawing.Point(236, 217);
            this.button15A_1.Margin = new System.Windows.Forms.Padding(12);
            this.button15A_1.Name = "button15A_1";
            this.button15A_1.Size = new System.Drawing.Size(91, 17);
            this.button15A_1.TabIndex = 19;
            this.button15A_1.TabStop = true;
            this.button15A_1.Text = "radioButton20";
            this.button15A_1.UseVisualStyleBackColor = true;
            this.button15A_1.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button15A_2
            // 
            this.button15A_2.AutoSize = true;
            this.button15A_2.Location = new System.Drawing.Point(236, 258);
            this.button15A_2.Margin = new System.Windows.Forms.Padding(12);
            this.button15A_2.Name = "button15A_2";
            this.button15A_2.Size = new System.Drawing.Size(91, 17);
            this.button15A_2.TabIndex = 20;
            this.button15A_2.TabStop = true;
            this.button15A_2.Text = "radioButton21";
            this.button15A_2.UseVisualStyleBackColor = true;
            this.button15A_2.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button15A_3
            // 
            this.button15A_3.AutoSize = true;
            this.button15A_3.Location = new System.Drawing.Point(351, 12);
            this.button15A_3.Margin = new System.Windows.Forms.Padding(12);
            this.button15A_3.Name = "button15A_3";
            this.button15A_3.Size = new System.Drawing.Size(91, 17);
            this.button15A_3.TabIndex = 21;
            this.button15A_3.TabStop = true;
            this.button15A_3.Text = "radioButton22";
            this.button15A_3.UseVisualStyleBackColor = true;
            this.button15A_3.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button3A_1
            // 
            this.button3A_1.AutoSize = true;
            this.button3A_1.Location = new System.Drawing.Point(351, 53);
            this.button3A_1.Margin = new System.Windows.Forms.Padding(12);
            this.button3A_1.Name = "button3A_1";
            this.button3A_1.Size = new System.Drawing.Size(85, 17);
            this.button3A_1.TabIndex = 22;
            this.button3A_1.TabStop = true;
            this.button3A_1.Text = "radioButton1";
            this.button3A_1.UseVisualStyleBackColor = true;
            this.button3A_1.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            //
            // button2A_1
            // 
            this.button2A_1.AutoSize = true;
            this.button2A_1.Location = new System.Drawing.Point(351, 94);
            this.button2A_1.Margin = new System.Windows.Forms.Padding(12);
            this.button2A_1.Name = "button2A_1";
            this.button2A_1.Size = new System.Drawing.Size(85, 17);
            this.button2A_1.TabIndex = 23;
            this.button2A_1.TabStop = true;
            this.button2A_1.Text = "radioButton2";
            this.button2A_1.UseVisualStyleBackColor = true;
            this.button2A_1.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // button2A_2
            // 
            this.button2A_2.AutoSize = true;
            this.button2A_2.Location = new System.Drawing.Point(351, 135);
            this.button2A_2.Margin = new System.Windows.Forms.Padding(12);
            this.button2A_2.Name = "button2A_2";
            this.button2A_2.Size = new System.Drawing.Size(85, 17);
            this.button2A_2.TabIndex = 24;
            this.button2A_2.TabStop = true;
            this.button2A_2.Text = "radioButton3";
            this.button2A_2.UseVisualStyleBackColor = true;
            this.button2A_2.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
           
            // 
            // buttonNone
            // 
            this.buttonNone.AutoSize = true;
            this.buttonNone.Location = new System.Drawing.Point(351, 176);
            this.buttonNone.Margin = new System.Windows.Forms.Padding(12);
            this.buttonNone.Name = "buttonNone";
            this.buttonNone.Size = new System.Drawing.Size(85, 17);
            this.buttonNone.TabIndex = 25;
            this.buttonNone.TabStop = true;
            this.buttonNone.Tag = "";
            this.buttonNone.Text = "radioButton1";
            this.buttonNone.UseVisualStyleBackColor = true;
            this.buttonNone.CheckedChanged += new System.EventHandler(this.radioButtonChanged);
            // 
            // CircuitSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.circuitSelectionGroupBox);
            this.Name = "CircuitSelectionControl";
            this.Size = new System.Drawing.Size(455, 308);
            this.circuitSelectionGroupBox.ResumeLayout(false);
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
