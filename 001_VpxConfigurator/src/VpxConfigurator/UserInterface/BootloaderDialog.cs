/*
 * Runs a firmware update on a background worker and shows its progress in a dialog. The
 * constructor starts the worker, which picks the bootloader matching the connection's hardware
 * version. That bootloader flashes the archive's hex file through the connection's message link
 * and port and reports progress with a status text. Progress reports update the bar and label on
 * the form, and the final 100 percent report re-enables the OK button. After the dialog closes,
 * the caller reads Error and ErrorString to learn whether the update failed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using VpxConfigurator.Log;
using VpxLink.Bootloader;
using VpxLink.Port;
using VpxConfigurator.Connection;

namespace VpxConfigurator.UserInterface {
	public partial class BootloaderDialog : Form {
		#region private members
		/// <summary>
		/// Shared progress value: 5 during initialization and 10 when flashing starts, then raised
		/// by one for each bootloader progress event.
		/// </summary>
		private int _progressCounter;
		private FirmwareArchive _archive;
		private VpxConnection _connection;
		
		/// <summary>
		/// Set only by a failed run; ErrorString holds the exception text and stays empty after
		/// success.
		/// </summary>
		private string _errorString  = "";
		private bool _error = false;
		/// <summary>
		/// Collects the bootloader's output, which is logged on failure and written to the console
		/// when the update completes.
		/// </summary>
		private StringWriter _writer;

        /// <summary>
        /// Shown on success; replaced by the constructor's message when that is not null.
        /// </summary>
        private string _message = "Firmware update complete. Turn off master switch for at least 5\n seconds then turn back on and press OK button.";

		#endregion

		#region public members

		public BootloaderDialog(FirmwareArchive archive, VpxConnection connection, string message) {
			_archive = archive;
			_connection = connection;
            if (message != null)
            {
                _message = message;
            }
			InitializeComponent();
			Cursor = Cursors.WaitCursor;
			// The update begins as soon as the dialog is constructed, and the wait cursor stays
			// until the 100 percent report arrives.
			backgroundWorker.RunWorkerAsync();
		}

		public string ErrorString {
			get { return _errorString; }
		}

		public bool Error {
			get { return _error; }
		}

		#endregion

		#region private methods

		/// <summary>
		/// Version 1 flashes over a serial port, while versions 2 and 3 flash over Ethernet.
		/// </summary>
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
			if (_connection.HardwareVersion == 1) {
				runVpxBootloader();
			} else if (_connection.HardwareVersion == 2) {
				runVpxProBootloader();
			}else if (_connection.HardwareVersion == 3) {
				runVpxSportBootloader();
			}
			
		}

		private void runVpxBootloader() {
			Logger.Log(LogLevel.INFO, "initializing bootloader");
			_progressCounter = 5;
			string message = "Initializing bootloader...";
			backgroundWorker.ReportProgress(_progressCounter, message);
			_writer = new StringWriter();
			VpxBootloader bootloader = new VpxBootloader(_writer);
			bootloader.BootloaderProgress += new BootloaderProgressEvent(this.UpdateBootloaderProgress);
			Logger.Log(LogLevel.INFO, "starting firmware upgrade");
			_progressCounter = 10;
			message = "Updating firmware...";
			backgroundWorker.ReportProgress(_progressCounter, message);
			try {
				// The cast sits inside the try, so a connection whose port is not a SerialPort is
				// reported as a failed update instead of escaping the worker.
				bootloader.Initialize(_connection.MessageLink, (SerialPort) _connection.Port, _archive.HexFileName);
				bootloader.Run();
				message = _message;
				Logger.Log(LogLevel.INFO, "firmware upgrade complete");
			} catch (Exception ex) {
				_errorString = ex.ToString();
                // The loc number differs in each run method and tells which bootloader path
                // failed.
                message = "Firmware Update Failed.  \nPlease check the Configurator release notes \n(available on the VP web site under Support)\n for troubleshooting instructions. (loc 1)";
				_error = true;
				Logger.Log(LogLevel.ERROR, "firmware upgrade failed");
				Logger.Log(LogLevel.ERROR, ex.ToString());
				Logger.Log(LogLevel.ERROR, _writer.ToString());
			}
			// Sent for success and failure alike; only this report reaches 100, which finishes the
			// dialog.
			backgroundWorker.ReportProgress(100, message);
		}

		private void runVpxSportBootloader()
		{
			Logger.Log(LogLevel.INFO, "initializing bootloader");
			_progressCounter = 5;
			string message = "Initializing bootloader...";
			backgroundWorker.ReportProgress(_progressCounter, message);
			_writer = new StringWriter();
			VpxSportBootloader bootloader = new VpxSportBootloader(_writer);
			bootloader.BootloaderProgress += new BootloaderProgressEvent(this.UpdateBootloaderProgress);
			Logger.Log(LogLevel.INFO, "updating firmware");
			_progressCounter = 10;
			message = "Updating firmware...";
			backgroundWorker.ReportProgress(_progressCounter, message);
			try
			{
				bootloader.Initialize(_connection.MessageLink, (EthernetPort)_connection.Port, _archive.HexFileName);
				bootloader.Run();
				message = _message;
				Logger.Log(LogLevel.INFO, "firmware update complete");
			}
			catch (Exception ex)
			{
				_errorString = ex.ToString();
                message = "Firmware Update Failed.  \nPlease check the Configurator release notes \n(available on the VP web site under Support)\n for troubleshooting instructions. (loc 2)";
				_error = true;
				Logger.Log(LogLevel.ERROR, "Firmware Update Failed.  \nPlease check the Configurator release notes \n(available on the VP web site under Support)\n for troubleshooting instructions. (loc 2)");
				Logger.Log(LogLevel.ERROR, ex.ToString());
				Logger.Log(LogLevel.ERROR, _writer.ToString());
			}
			backgroundWorker.ReportProgress(100, message);
		}

		private void runVpxProBootloader() {
			Logger.Log(LogLevel.INFO, "initializing bootloader");
			_progressCounter = 5;
			string message = "Initializing bootloader...";
			backgroundWorker.ReportProgress(_progressCounter, message);
			_writer = new StringWriter();
			VpxProBootloader bootloader = new VpxProBootloader(_writer);
			bootloader.BootloaderProgress += new BootloaderProgressEvent(this.UpdateBootloaderProgress);
			Logger.Log(LogLevel.INFO, "updating firmware");
			_progressCounter = 10;
			message = "Updating firmware...";
			backgroundWorker.ReportProgress(_progressCounter, message);
			try {
				bootloader.Initialize(_connection.MessageLink, (EthernetPort) _connection.Port, _archive.HexFileName);
				bootloader.Run();
				message = _message;
				Logger.Log(LogLevel.INFO, "firmware update complete");
			} catch (Exception ex) {
				_errorString = ex.ToString();
                message = "Firmware Update Failed.  \nPlease check the Configurator release notes \n(available on the VP web site under Support)\n for troubleshooting instructions. (loc 3)";
				_error = true;
				Logger.Log(LogLevel.ERROR, "firmware update failed");
				Logger.Log(LogLevel.ERROR, ex.ToString());
				Logger.Log(LogLevel.ERROR, _writer.ToString());
			}
			backgroundWorker.ReportProgress(100, message);
		}

		/// <summary>
		/// Clamped at 98 so the bar never shows completion before the final report: starting from
		/// 10, the 88th event reaches 98, and later events leave it there.
		/// </summary>
		private void UpdateBootloaderProgress(object sender, EventArgs e) {
			_progressCounter++;
			if (_progressCounter >= 98) {
				_progressCounter = 98;
			}
			string message = "Updating firmware...";
			backgroundWorker.ReportProgress(_progressCounter, message);
		}

		/// <summary>
		/// Handles the worker's reports on the form's thread; UserState carries the status text
		/// shown in the label.
		/// </summary>
		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			progressBar.Value = e.ProgressPercentage;
			if (e.UserState is string) {
				statusLabel.Text = (string) e.UserState;
			}
			if (e.ProgressPercentage == 100) {
				updateComplete();
			}
		}

		private void okButtonClicked(object sender, EventArgs e) {
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Restores the cursor set in the constructor and lets the user close the dialog with OK.
		/// </summary>
		private void updateComplete() {
			Cursor = Cursors.Default;
			okButton.Enabled = true;
			Console.WriteLine(_writer.ToString());
		}

		#endregion
	}

}
