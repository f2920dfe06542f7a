using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using log4net;
using VpxConfigurator.Log;
using log4net.Appender;
using log4net.Util;
using VpxLink;
using VpxConfigurator.Connection;

using System.IO;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// Description of log control.
    /// </summary>
   
    public class LogControl : UserControl
    {
        private IContainer components = null;               // container for UI Widgets
        private GroupBox logGroupBox;               // group box holding the log text
        private Button update;                              // user requests update of firmware
        private CheckMarkControl checkMarkControl;
        private TextBox LogText;
        private Label LogCopiedLabel;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Method for Designer support - this method is generated 
        /// contents of this method with the Form Editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.logGroupBox = new System.Windows.Forms.GroupBox();
            this.LogCopiedLabel = new System.Windows.Forms.Label();
            this.LogText = new System.Windows.Forms.TextBox();
            this.update = new System.Windows.Forms.Button();
            this.checkMarkControl = new VpxConfigurator.UserInterface.CheckMarkControl();
            this.logGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // logGroupBox
            // 
            this.logGroupBox.Controls.Add(this.LogCopiedLabel);
            this.logGroupBox.Controls.Add(this.LogText);
            this.logGroupBox.Location = new System.Drawing.Point(9, 6);
            this.logGroupBox.Name = "logGroupBox";
            this.logGroupBox.Size = new System.Drawing.Size(568, 487);
            this.logGroupBox.TabIndex = 0;
            this.logGroupBox.TabStop = false;
            this.logGroupBox.Text = "Log";
            // 
            // LogCopiedLabel
            // 
            this.LogCopiedLabel.AutoSize = true;
            this.LogCopiedLabel.Location = new System.Drawing.Point(9, 457);
            this.LogCopiedLabel.Name = "LogCopiedLabel";
            this.LogCopiedLabel.Size = new System.Drawing.Size(552, 13);
            this.LogCopiedLabel.TabIndex = 2;
            this.LogCopiedLabel.Text = "Log already copied to clipboard.  Open your email application and paste log into" +
                " an email to info@braneria.com";
            // 
            // LogText
            // 
            this.LogText.Location = new System.Drawing.Point(18, 19);
            this.LogText.Multiline = true;
            this.LogText.Name = "LogText";
            this.LogText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LogText.Size = new System.Drawing.Size(541, 422);
            this.LogText.TabIndex = 1;
            // 
            // update
            // 
            this.update.Location = new System.Drawing.Point(497, 461);
            this.update.Name = "update";
            this.update.Size = new System.Drawing.Size(75, 23);
            this.update.TabIndex = 3;
            this.update.Text = "Update";
            this.update.UseVisualStyleBackColor = true;
            this.update.Visible = false;
            this.update.Click += new System.EventHandler(this.updateButtonClicked);
            // 
            // checkMarkControl
            // 
            this.checkMarkControl.Location = new System.Drawing.Point(470, 457);
            this.checkMarkControl.Name = "checkMarkControl";
            this.checkMarkControl.Size = new System.Drawing.Size(29, 30);
            this.checkMarkControl.TabIndex = 4;
            this.checkMarkControl.TabStop = false;
            this.checkMarkControl.Visible = false;
            // 
            // LogControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkMarkControl);
            this.Controls.Add(this.update);
            this.Controls.Add(this.logGroupBox);
            this.Name = "LogControl";
            this.Size = new System.Drawing.Size(595, 505);
            this.Tag = "LogControl";
            this.VisibleChanged += new System.EventHandler(this.visibleChanged);
            this.logGroupBox.ResumeLayout(false);
            this.logGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    
        /// <summary>
        /// Initialize the output control.
        ///
        /// </summary>
        public LogControl()
        {
            // demand UI Widget initialization
            InitializeComponent();

            //re-initialize the log
            LogText.Clear();
            LogText.Text = "";
        }

        /// <summary>
        /// Loads the whole log file into the box, scrolls to its end and copies it to the
        /// clipboard. It runs each time the control becomes visible and after a firmware update
        /// failure, so the text matches the file at that moment.
        /// </summary>
        public void PopulateTextBoxWithLogFile()
        {
            try
            {
                // If the property was never set, ToString throws here and the catch below reports
                // it. The box then keeps its previous text.
                string logFileName = GlobalContext.Properties["LogFileName"].ToString();
                
                // FileShare.ReadWrite lets the file open while the log appender still holds it for
                // writing. Without it the open fails for as long as logging is active.
                using (FileStream fs = new FileStream(logFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    //clear the text field if there's any text in it already
                    if (LogText.TextLength > 0)
                    {
                        LogText.Clear();
                        LogText.Text = "";
                    }

                    StringBuilder text = new StringBuilder();    // Mono lays the whole box out at each change: fill it once
                    int bufferSize = 4096;
                    int bytesRead = 0;
                    while (true)
                    {
                        Byte[] buffer = new byte[bufferSize];
                        bytesRead = fs.Read(buffer, 0, bufferSize);
                        if (bytesRead < 1)
                        {
                            LogText.Text = text.ToString();
                            // With the caret at the end, ScrollToCaret brings the newest entries
                            // into view.
                            LogText.SelectionStart = LogText.Text.Length;
                            LogText.ScrollToCaret();

                            if (LogText.Text.Length > 0) Clipboard.SetText(LogText.Text);     // it refuses an empty text
                            break;
                        }
                        //encode the read data into utf-8 to remove any text that the text field will not recognize when adding.
                        buffer = Encoding.Convert(Encoding.GetEncoding("iso-8859-1"), Encoding.UTF8, buffer, 0, bytesRead);
                        // ISO-8859-1 maps every byte to exactly one character, so no byte is
                        // rejected. A 4096-byte chunk always yields 4096 characters, even when a
                        // chunk boundary falls mid-line.
                        string temp = Encoding.UTF8.GetString(buffer, 0, buffer.Length); //convert the string we read into a string and then add it to the text field.
                        text.Append(temp);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Could not read BraneRia Log");
            }
        }
        /// <summary>
        /// Save the VP-X Configuration
        /// </summary>
        private void saveConfiguration()
        {
        }

      
        /// <summary>
        /// Event handler for the update button
        /// </summary>
        void updateButtonClicked(object sender, EventArgs e)
        {
            saveConfiguration();
        }

        /// <summary>
        /// Event handler for control becoming visible.  Reloads the log.
        /// </summary>
        void visibleChanged(object sender, EventArgs e)
        {
            if (Visible == true)
            {
                // Reloaded on every show, so entries written while the control was hidden appear.
                PopulateTextBoxWithLogFile();
            }
        }
    }
}
