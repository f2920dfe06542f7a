/*
 * Base for modal dialogs that run one settings job on a BackgroundWorker while showing a status
 * line and a progress bar. Showing the form starts the worker. DoWork stores the current
 * connection in _connection and calls the subclass's run; the text run returns, or an error text
 * if it throws, becomes the final status. ProgressChanged and RunWorkerCompleted run on the UI
 * thread. RunWorkerCompleted enables OK and closes the dialog by itself when _closeWhenDone is
 * set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxConfigurator.Log;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// What the save, restore and clear settings dialogs share, in the manner of BootloaderDialog:
    /// the job runs in the background with a status line and a progress bar, then the result is
    /// shown and OK closes the dialog.
    /// </summary>
    public abstract class SettingsProgressDialog : Form
    {
        private bool _error;
        protected VpxConnection _connection;
        protected bool _closeWhenDone;

        protected SettingsProgressDialog(string title, string status)
        {
            InitializeComponent();
            Text = title;
            statusLabel.Text = status;
        }

        public bool Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>Does the job on the background thread; returns the message to show.</summary>
        protected abstract string run();

        protected void reportProgress(int percent, string message)
        {
            backgroundWorker.ReportProgress(percent, message);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Cursor = Cursors.WaitCursor;
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // This is fetched inside the try, so if getting the connection throws, the job
                // ends with a failure message and not with an exception on the worker thread.
                _connection = ConnectionManager.Instance.Connection();
                e.Result = run();
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.ERROR, Text + " failed: " + ex.ToString());
                _error = true;
                e.Result = Text + " failed: " + ex.Message;
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Clamped because ProgressBar.Value throws on values above its Maximum of 100.
            progressBar.Value = Math.Min(e.ProgressPercentage, 100);
            statusLabel.Text = (string)e.UserState;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar.Value = 100;
            statusLabel.Text = (string)e.Result;
            Cursor = Cursors.Default;
            okButton.Enabled = true;
            if (_closeWhenDone)
            {
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
            }
        }

        private void okButtonClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private Label statusLabel;
        private ProgressBar progressBar;
        private Button okButton;
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// With no control box, the dialog can only be closed through OK, and OK stays disabled
        /// until the job ends.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusLabel = new Label { AutoSize = true, Location = new Point(19, 21), Name = "statusLabel" };
            this.progressBar = new ProgressBar { Location = new Point(22, 58), Name = "progressBar", Size = new Size(410, 23) };
            this.okButton = new Button { Enabled = false, Location = new Point(357, 101), Name = "okButton", Size = new Size(75, 23), Text = "&OK" };
            this.okButton.Click += new EventHandler(this.okButtonClicked);
            this.backgroundWorker = new BackgroundWorker { WorkerReportsProgress = true };
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(455, 145);
            this.ControlBox = false;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
