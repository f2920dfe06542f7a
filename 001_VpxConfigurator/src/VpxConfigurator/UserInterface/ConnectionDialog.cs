/*
 * A modal dialog that opens a link to a VP-X over Ethernet or serial, or a mock link started by
 * double-clicking the blank label5, and pulls its circuit configuration before closing with OK.
 * The work runs on a BackgroundWorker. Each ReportProgress call carries either a status string or
 * an exception, and ProgressChanged, on the UI thread, either advances the bar or sends the
 * exception to one of three handlers: an archive-error box, a firmware-update sequence, or a
 * connection-failed box. When upgrades are enabled, the installed firmware is compared with a .vpd
 * archive found in the install directory. An older device then goes through saving settings,
 * bootloading, reconnecting and restoring settings. Worker and UI handlers share _linkType,
 * _connection, _archive, _serialPort and _saveRestoreFileName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using VpxLink;
using VpxLink.Link;
using VpxLink.Bootloader;
using VpxConfigurator.Log;
using VpxConfigurator.Connection;

namespace VpxConfigurator.UserInterface
{

    public partial class ConnectionDialog : Form
    {
        private const string VpDirectory = @"c:\BraneRia";

        /// <summary>
        /// Both rebuilt on every getFirmwareArchiveName(SystemType) call from the application
        /// directory; the 64-bit variant is searched for an archive first, then the x86 variant.
        /// </summary>
        private string x64VpxDirectory = "";
        private string x86VpxDirectory = "";

        /// <summary>
        /// Opened and validated by checkInstalledFirmware on the worker thread, then read on the UI
        /// thread by updateFirmware and loadFirmware; set to null after bootloading, after the user
        /// declines the update, or on an archive error.
        /// </summary>
        FirmwareArchive _archive;
        ConnectionManager _connectionManager;
        /// <summary>
        /// Assigned on the worker thread by the establish methods and replaced on the UI thread by
        /// restoreSettings when it reconnects after a firmware load.
        /// </summary>
        VpxConnection _connection;
        /// <summary>
        /// Set by connect before the worker starts. It selects which establish method DoWork runs,
        /// which wording connectionFailed shows, and how restoreSettings reconnects.
        /// </summary>
        LinkType _linkType;
        EthernetConnection _ethernet;
        /// <summary>
        /// Text of the selected serial combo entry; any value containing "Auto-Detect" makes
        /// establishSerialConnection scan every port instead of opening this one.
        /// </summary>
        string _serialPortString;
        /// <summary>
        /// The port that actually connected, kept so restoreSettings can reopen the same port after
        /// a firmware load even when it was found by auto-detect.
        /// </summary>
        string _serialPort;
        string _ipAddressString = IpAddress.VPX;

        /// <summary>
        /// Built by saveSettings and read back by restoreSettings, so both dialogs use the same
        /// file.
        /// </summary>
        string _saveRestoreFileName;

        /// <summary>
        /// GetVersion supplies the dotted version whose first two parts must appear in the Pro and
        /// Sport archive file names.
        /// </summary>
        CustomerContact _customerContact = new CustomerContact();

        /// <summary>
        /// While this is empty, updateIpAddressList hides the IP combo box and IpAddress.VPX keeps
        /// whatever value it already had.
        /// </summary>
        string[] ipAddresses = new string[0];

        /// <summary>
        /// Chooses the archive name pattern; checkFirmwareVersion maps hardware version 1 to
        /// VpxGen1, 2 to VpxPro and 3 to VpxSport.
        /// </summary>
        private enum SystemType
        {
            VpxPro,
            VpxSport,
            VpxGen1
        }

        /// <summary>
        /// Outcome of comparing the connected firmware with the archive; only Older makes the
        /// establish methods start the update sequence, and Same or Newer let the connection
        /// proceed.
        /// </summary>
        private enum VersionCompare
        {
            Older,
            Newer,
            Same,
            Unknown
        }

        /// <summary>
        /// The two lists are filled before the manager is stored because neither depends on it.
        /// Selecting index 0 of the serial list also fires its SelectedIndexChanged handler.
        /// </summary>
        public ConnectionDialog(ConnectionManager connectionManager, EthernetConnection ethernet)
        {
            InitializeComponent();
            updateIpAddressList();
            updateSerialPortList();
            _connectionManager = connectionManager;
            _ethernet = ethernet;
        }

        private void connectEthernet(object sender, EventArgs e)
        {
            Logger.Log(LogLevel.INFO, "connect ethernet");
            connect(LinkType.Ethernet);
        }

        private void connectSerial(object sender, EventArgs e)
        {
            Logger.Log(LogLevel.INFO, "connect serial");
            connect(LinkType.Serial);
        }

        /// <summary>
        /// Within this dialog it is reached only from the double-click on label5, whose text is
        /// spaces only, so the mock link has no visible control.
        /// </summary>
        private void connectMock(object sender, EventArgs e)
        {
            Logger.Log(LogLevel.INFO, "connect mock");
            connect(LinkType.Mock);
        }


        /// <summary>
        /// RunWorkerAsync throws if the worker is already running, for example on a second click
        /// during an attempt; the catch only logs it, so the running attempt continues and the wait
        /// cursor stays.
        /// </summary>
        private void connect(LinkType linkType)
        {
            Cursor = Cursors.WaitCursor;
            _linkType = linkType;

            try
            {
                backgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.ERROR, ex.ToString());
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the establish methods must reach the UI only through
        /// ReportProgress. Any value other than Ethernet or Serial falls to the mock path.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if(_linkType == LinkType.Ethernet)
            {
                establishEthernetConnection(sender, e);
            }
            else if(_linkType == LinkType.Serial)
            {
                establishSerialConnection(sender, e);
            }
            else
            {
                establishMockConnection(sender, e);
            }

            // Runs whenever a connection object exists, including after a path returned early with
            // an exception in e.Result, such as an older-firmware result.
            if (_connection != null)
            {
                _connection.EnableConfiguration(true);
            }
        }

        /// <summary>
        /// Progress trace when Configure succeeds: 0, then 5 to 14 every 500 ms (about five seconds
        /// of waiting), then 15, 20 while opening, 25 for the vpd check, 27 after the firmware
        /// check, plus 2 per downloaded circuit, and finally 99 and 100. On any failure it reports
        /// 0 with the exception and returns.
        /// </summary>
        private void establishEthernetConnection(object sender, DoWorkEventArgs e)
        {
            int progress = 0;
            string message = "Configuring Ethernet interface...";
            backgroundWorker.ReportProgress(progress, message);
            Logger.Log(LogLevel.INFO, message);

            Thread.Sleep(250);
            // The result only decides whether to wait for the interface; an interface that fails
            // to configure still goes on to the connect attempt.
            bool configured = _ethernet.Configure();

            if (configured)
            {
                progress = 5;

                // wait for interface to come up
                while (progress < 15)
                {
                    Thread.Sleep(500);
                    backgroundWorker.ReportProgress(progress, message);
                    progress++;
                }
            }

            progress = 15;
            backgroundWorker.ReportProgress(progress, message);

            // open connection
            progress += 5;
            message = "Opening connection...";
            backgroundWorker.ReportProgress(progress, message);
            Logger.Log(LogLevel.INFO, message);

            Thread.Sleep(250);


            try
            {
              _connection = _connectionManager.Connect(_linkType);
            }
            catch (Exception ex)
            {
                // The exception as UserState is what ProgressChanged keys on; a generic exception
                // here ends in connectionFailed.
                backgroundWorker.ReportProgress(0, ex);
                e.Result = ex;
                return;
            }

            // check vpd files
            progress += 5;
            message = "Checking vpd files...";
            backgroundWorker.ReportProgress(progress, message);
            Logger.Log(LogLevel.INFO, message);

            Thread.Sleep(250);

            // With upgrades disabled, the firmware check is skipped and the configuration download
            // starts straight away.
            if (VpxConfiguratorApp.Upgrade)
            {
                message = "Checking installed firmware version...";
                backgroundWorker.ReportProgress(progress, message);
                Logger.Log(LogLevel.INFO, message);
                progress += 2;

                // check firmware version
                try
                {
                    // A VersionNotFoundException reported for an older device makes
                    // ProgressChanged run updateFirmware. File-not-found, format and CRC
                    // exceptions raised while finding or opening the archive go to
                    // archiveFileMissingOrCorrupt. The generic "hardware version unknown"
                    // exception goes to connectionFailed.
                    VersionCompare result = checkFirmwareVersion();

                    if (result == VersionCompare.Older)
                    {
                        Exception ex = new VersionNotFoundException("firmware upgrade required");

                        backgroundWorker.ReportProgress(0, ex);
                        Logger.Log(LogLevel.INFO, "firmware upgrade required");

                        e.Result = ex;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    backgroundWorker.ReportProgress(0, ex);
                    e.Result = ex;
                    return;
                }
            }
            else
            {
                // Shown from the worker thread, so the connection sequence pauses until the box is
                // dismissed.
                MessageBox.Show("Running in No Upgrade Mode");
                Logger.Log(LogLevel.INFO, "Running in No Upgrade Mode");
            }

            // download configuration
            message = "Downloading configuration...";
            Logger.Log(LogLevel.INFO, message);

            // Hardware version 3 identifies a Sport unit, and the flag set here drives which
            // circuits the loop below skips.
            if (_connection.HardwareVersion == 3)
            {
                _connection.VpxSport = true;
            }
            // Walks the CircuitId values from Flaps up to but excluding LastCircuitId, so it
            // relies on the enum's declaration order, as does the skip range.
            for (CircuitId id = CircuitId.Flaps; id < CircuitId.LastCircuitId; id++)

            {
                // Sport units skip every circuit from A5_5 through A5_11 and also A10_1; these
                // skipped circuits neither download nor advance the progress value.
                if (_connection.VpxSport && ((id >= CircuitId.A5_5 && id <= CircuitId.A5_11) || id == CircuitId.A10_1))
                {
                // nothing to do
                }
                else
                {
                _connection.UpdateCircuitConfiguration(id);
                backgroundWorker.ReportProgress(progress, message);
                progress += 2;
                }
            }

            // Jumping to 99 and then 100 makes the final report reach the 100 threshold at which
            // ProgressChanged closes the dialog, whatever value the per-circuit increments
            // reached.
            progress = 99;
            message = "Connection Established";
            backgroundWorker.ReportProgress(progress, message);
            Logger.Log(LogLevel.INFO, message);

            Thread.Sleep(250);

            progress = 100;
            backgroundWorker.ReportProgress(progress, message);
            Thread.Sleep(250);

            e.Result = true;
        }

        /// <summary>
        /// Follows the Ethernet sequence without the interface wait and without the no-upgrade
        /// notice: 0, 15, 20 while opening, 25 for the vpd check, 27 after the firmware check, 32
        /// after the second "Opening connection" step, then plus 2 per circuit, then 99 and 100.
        /// </summary>
        private void establishSerialConnection(object sender, DoWorkEventArgs e)
        {
            int progress = 0;
            string message = "Configuring Serial interface...";
            backgroundWorker.ReportProgress(progress, message);
            Logger.Log(LogLevel.INFO, message);

            Thread.Sleep(250);

            string[] ports = SerialPort.GetPortNames();

            for (int i = 0; i < ports.Length; i++)
            {
                Logger.Log(LogLevel.DEBUG, "serial port " + i + " " + ports[i]);
            }

            progress = 15;
            backgroundWorker.ReportProgress(progress, message);

            // open connection
            progress += 5;
            message = "Opening connection...";
            backgroundWorker.ReportProgress(progress, message);
            Logger.Log(LogLevel.INFO, message);

            Thread.Sleep(250);


             // Auto-detect tries the ports in GetPortNames order, which is not sorted like the
             // combo list. The first port that reports Connected after a 500 ms settle time wins,
             // and an exception on one port just moves on to the next.
             if (_serialPortString.Contains("Auto-Detect"))
            {
                foreach (String port in ports)
                {
                    try
                    {
                        Logger.Log(LogLevel.DEBUG, "Trying serial connection on " + port);
                        _connection = _connectionManager.Connect(_linkType, port);
                        Thread.Sleep(500);

                        // A port whose Connect returns without connecting leaves that object in
                        // _connection, so the check after the scan also tests Connected() and not
                        // only null.
                        if (_connection.Connected())
                        {
                            _serialPort = port;
                            Logger.Log(LogLevel.INFO, "Connected to serial port " + port);
                            break;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
             else
             {
                 // An explicitly chosen port gets a single attempt. _serialPort is set only if
                 // Connect does not throw, and the failure is caught to fall into the common check
                 // below.
                 Logger.Log(LogLevel.DEBUG, "Trying serial connection on " + _serialPortString);
                 try
                 {
                     _connection = _connectionManager.Connect(_linkType, _serialPortString);
                     _serialPort = _serialPortString;
                 }
                 catch (Exception ex)
                 {
                     Logger.Log(LogLevel.ERROR, "serial connection failed on " + _serialPortString);
                     Logger.Log(LogLevel.ERROR, ex.ToString());
                 }
                 Thread.Sleep(500);
             }

            // Both a scan that found nothing and an explicit port that failed end here. The
            // TimeoutException becomes a connectionFailed box with the serial wording.
            if ((_connection == null) || !(_connection.Connected()))
            {
                Logger.Log(LogLevel.FATAL, "connection is null or connection failed.  Throwing timeout exception");
                Exception ex = new TimeoutException();
                backgroundWorker.ReportProgress(0, ex);
                e.Result = ex;

                return;
            }

            // check vpd files
            progress += 5;
            message = "Checking vpd files...";
            backgroundWorker.ReportProgress(progress, message);
            Logger.Log(LogLevel.INFO, message);

            Thread.Sleep(250);

            if (VpxConfiguratorApp.Upgrade)
            {
                message = "Checking installed firmware version...";
                backgroundWorker.ReportProgress(progress, message);
                Logger.Log(LogLevel.INFO, message);
                progress += 2;

                // check firmware version
                try
                {
                    VersionCompare result = checkFirmwareVersion();

                    if (result == VersionCompare.Older)
                    {
                        Exception ex = new VersionNotFoundException("firmware upgrade required");

                        backgroundWorker.ReportProgress(0, ex);
                        Logger.Log(LogLevel.INFO, message);

                        e.Result = ex;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    backgroundWorker.ReportProgress(0, ex);
                    Logger.Log(LogLevel.INFO, ex.ToString());
                    e.Result = ex;
                    return;
                }
            }

            // open connection
            progress += 5;
            message = "Opening connection...";
            backgroundWorker.ReportProgress(progress, message);
            Logger.Log(LogLevel.INFO, message);

            Thread.Sleep(250);
                

            // download configuration
            message = "Downloading configuration...";


            if (_connection.HardwareVersion == 3)
            {
                _connection.VpxSport = true;
            }
            for (CircuitId id = CircuitId.Flaps; id < CircuitId.LastCircuitId; id++)
            {
                if (_connection.VpxSport && ((id >= CircuitId.A5_5 && id <= CircuitId.A5_11) || id == CircuitId.A10_1))
                {
                   // nothing to do
                }
                else
                {
                    _connection.UpdateCircuitConfiguration(id);
                    backgroundWorker.ReportProgress(progress, message);
                    Logger.Log(LogLevel.INFO, message);
                    progress += 2;
                }
            }

            progress = 99;
            message = "Connection Established";
            backgroundWorker.ReportProgress(progress, message);
            Logger.Log(LogLevel.INFO, message);

            Thread.Sleep(250);

            progress = 100;
            backgroundWorker.ReportProgress(progress, message);
            Thread.Sleep(250);

            e.Result = true;
        }

        /// <summary>
        /// Mirrors the other paths without firmware checks, Sport skipping or logging. It downloads
        /// every circuit, and progress runs 0, 15, 20, 25, then plus 2 per circuit, then 99 and
        /// 100.
        /// </summary>
        private void establishMockConnection(object sender, DoWorkEventArgs e)
        {
            int progress = 0;
            string message = "Configuring mock interface...";
            backgroundWorker.ReportProgress(progress, message);

            Thread.Sleep(250);

            progress = 15;
            backgroundWorker.ReportProgress(progress, message);

            // open connection
            progress += 5;
            message = "Opening connection...";
            backgroundWorker.ReportProgress(progress, message);

            Thread.Sleep(250);

            try
            {
                _connection = _connectionManager.Connect(_linkType);
            }
            catch (Exception ex)
            {
                backgroundWorker.ReportProgress(0, ex);
                e.Result = ex;
                return;
            }

            // open connection
            progress += 5;
            message = "Opening connection...";
            backgroundWorker.ReportProgress(progress, message);

            Thread.Sleep(250);

            // download configuration
            message = "Downloading configuration...";

            for (CircuitId id = CircuitId.Flaps; id < CircuitId.LastCircuitId; id++)
            {
                _connection.UpdateCircuitConfiguration(id);
                backgroundWorker.ReportProgress(progress, message);
                progress += 2;
            }

            progress = 99;
            message = "Connection Established";
            backgroundWorker.ReportProgress(progress, message);


            Thread.Sleep(250);

            progress = 100;
            backgroundWorker.ReportProgress(progress, message);
            Thread.Sleep(250);

            e.Result = true;
        }

        /// <summary>
        /// Runs on the UI thread. The order of the type tests matters: the specific archive and
        /// version exceptions must be checked before the generic Exception test, or they would all
        /// end in connectionFailed. Exceptions return before the progress bar is touched.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if ((e.UserState as FileFormatException != null) || (e.UserState as FileNotFoundException != null) || (e.UserState as Ionic.Zip.BadCrcException != null))
            {
                archiveFileMissingOrCorrupt(e.UserState);
                return;
            }
            
            if(e.UserState as VersionNotFoundException != null)
            {
                updateFirmware();
                return;
            }

            if (e.UserState as Exception != null)
            {
               connectionFailed(e.UserState);
               return;
            }

            progressBar.Value = e.ProgressPercentage;

            // Only string states update the label, so a report carrying null leaves the previous
            // text.
            if (e.UserState as string != null)
            {
                statusLabel.Text = (string)e.UserState;
            }

            // The reports carrying 99 and then 100 arrive here; once the value reaches 100 the
            // dialog closes with OK.
            if (e.ProgressPercentage >= 100)
            {
                connectionEstablished();
            }
        }

        /// <summary>
        /// Setting DialogResult on a form shown modally closes it, and the caller sees OK. The
        /// sleep blocks the UI thread for a quarter second first.
        /// </summary>
        private void connectionEstablished()
        {
            Thread.Sleep(250);
            Cursor = Cursors.Default;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The dialog stays open after the box, so the user can retry with either button. Any link
        /// type other than Ethernet, including mock, gets the serial-cable wording.
        /// </summary>
        private void connectionFailed(object ex)
        {
            Logger.Log(LogLevel.DEBUG, "connection failed (loc 4)");
            Cursor = Cursors.Default;
            statusLabel.Text = "Connection Failed";
            progressBar.Value = 0;

            string message;

            if(_linkType == LinkType.Ethernet)
            {
                message = "A connection to the VP-X cannot be established.\n\nVerify that the cross-over Ethernet cable is\nplugged into the top Ethernet jack on the VP-X and\nthe other end is plugged into your computer.";
            }
            else
            {
                message = "A connection to the VP-X cannot be established.\n\nVerify that the serial cable is plugged into the \ncorrect port on the VP-X and the serial cable pinout\nis correct.";
            }

            MessageBox.Show(message, "Connection Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Hidden trigger for the mock link; the sender and event arguments are not used by
        /// connectMock.
        /// </summary>
        private void label5_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Logger.Log(LogLevel.INFO, "mock link");
            connectMock(null, null);
        }

        private void serialPortComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _serialPortString = serialPortComboBox.Text;
        }

        /// <summary>
        /// Index 0 is always the auto-detect entry, followed by the ports in default string order.
        /// Because that order is textual, COM10 sorts before COM2.
        /// </summary>
        private void updateSerialPortList()
        {
            serialPortComboBox.Items.Clear();
            serialPortComboBox.Items.Add("Auto-Detect Port");

            //Retrieves an array of strings containing the port names of the current serial ports
            //for the current computer

            List<string> serialPortList = new List<string>();

            serialPortList.AddRange(SerialPort.GetPortNames());
            serialPortList.Sort();


            foreach (String portName in serialPortList)
            {
                serialPortComboBox.Items.Add(portName);
            }


            // Setting the index fires serialPortComboBox_SelectedIndexChanged, which already
            // stores this text; the explicit assignment keeps the field right even if that event
            // does not fire.
            serialPortComboBox.SelectedIndex = 0;
            _serialPortString = "Auto-Detect Port";
        }

        /// <summary>
        /// With an empty list the combo is hidden and no selection event fires. Otherwise the first
        /// entry is selected, which fires ipAddressComboBox_SelectedIndexChanged and updates
        /// IpAddress.VPX.
        /// </summary>
        private void updateIpAddressList()
        {
            ipAddressComboBox.Items.Clear();

            if (ipAddresses.Length == 0)
            {
               ipAddressComboBox.Hide();
                return;
            }

            foreach (String ipAddress in ipAddresses)
            {
                ipAddressComboBox.Items.Add(ipAddress);
            }

            ipAddressComboBox.SelectedIndex = 0;
        }


        /// <summary>
        /// The first of the three suffix tests found in the entry text picks the target address.
        /// Text matching none of them leaves the static IpAddress.VPX unchanged.
        /// </summary>
        private void ipAddressComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ipAddressString = ipAddressComboBox.Text;

            if (_ipAddressString.Contains(".51"))
            {
                IpAddress.VPX = IpAddress.VpxDefault;
            }
            else if (_ipAddressString.Contains(".52"))
            {
                IpAddress.VPX = "192.168.0.52";
            }
            else if (_ipAddressString.Contains(".53"))
            {
                IpAddress.VPX = "192.168.0.53";
            }

            Logger.Log(LogLevel.DEBUG, "Target IP address now set to " + IpAddress.VPX);
        }

        /// <summary>
        /// Rejects hardware versions outside 1 to 3 with a plain Exception, which ProgressChanged
        /// treats as a connection failure rather than an archive error.
        /// </summary>
        private VersionCompare checkFirmwareVersion()
        {
            if((_connection.HardwareVersion < 1) || (_connection.HardwareVersion > 3))
            {
                Logger.Log(LogLevel.DEBUG, "checkFirmwareVersion(): invalid hardware version number");
                throw new Exception("hardware version unknown");
            }

            if (_connection.HardwareVersion == 1)
            {
                Logger.Log(LogLevel.DEBUG, "VP-X Gen1 hardware detected");
                return checkInstalledFirmware(getFirmwareArchiveName(SystemType.VpxGen1));
            }
            else if (_connection.HardwareVersion == 2)
            {
                Logger.Log(LogLevel.DEBUG, "VP-X Pro hardware detected");
                return checkInstalledFirmware(getFirmwareArchiveName(SystemType.VpxPro));
            }
            else if(_connection.HardwareVersion == 3)
            {
                Logger.Log(LogLevel.DEBUG, "VP-X Sport hardware detected");
                return checkInstalledFirmware(getFirmwareArchiveName(SystemType.VpxSport));
            }

            return VersionCompare.Unknown;
        }

        /// <summary>
        /// Throws the exception types that ProgressChanged sends to archiveFileMissingOrCorrupt:
        /// FileNotFoundException when no archive was found and FileFormatException when it fails
        /// validation. Exceptions from Open are rethrown after logging. On success _archive stays
        /// open for updateFirmware.
        /// </summary>
        private VersionCompare checkInstalledFirmware(string archiveFileName)
        {
            if (archiveFileName == null)
            {
                Logger.Log(LogLevel.DEBUG, "archive file null");
                throw new FileNotFoundException("archive file not found");
            }
            else
            {
                Logger.Log(LogLevel.DEBUG, "found archive file " + archiveFileName + ", checking version information...");

                _archive = new FirmwareArchive();

                try
                {
                    _archive.Open(archiveFileName);
                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevel.ERROR, "exception opening archive file: " + ex.ToString());
                    throw ex;
                }

                if (!(_archive.Valid()))
                {
                    Logger.Log(LogLevel.ERROR, "invalid archive file: " + _archive.HexFileName);
                    throw new FileFormatException();
                }

                Logger.Log(LogLevel.DEBUG, "detected firmware version: " + _connection.SoftwareMajorVersion + "." + _connection.SoftwareMinorVersion);
                Logger.Log(LogLevel.DEBUG, "archive firmware version: " + _archive.SoftwareMajorVersion + "." + _archive.SoftwareMinorVersion);
                return compareVersions();
            }
        }

        /// <summary>
        /// Compares major first, then minor. For example, device 2.9 against archive 3.0 gives
        /// Older, device 3.1 against 3.0 gives Newer, and 3.0 against 3.0 gives Same.
        /// </summary>
        private VersionCompare compareVersions()
        {
            int detectedMajor = _connection.SoftwareMajorVersion;
            int detectedMinor = _connection.SoftwareMinorVersion;
            int archiveMajorVersion = _archive.SoftwareMajorVersion;
            int archiveMinorVersion = _archive.SoftwareMinorVersion;

            // same
            if ((detectedMajor == archiveMajorVersion) && (detectedMinor == archiveMinorVersion))
            {
                return VersionCompare.Same;
            }
            // detected is older
            else if ((detectedMajor < archiveMajorVersion) || ((detectedMajor == archiveMajorVersion) && (detectedMinor < archiveMinorVersion)))
            {
                return VersionCompare.Older;
            }
            else if ((detectedMajor > archiveMajorVersion) || ((detectedMajor == archiveMajorVersion) && (detectedMinor > archiveMinorVersion)))
            {
                return VersionCompare.Newer;
            }

            return VersionCompare.Unknown;
        }

        /// <summary>
        /// Returns only the bare file name of the first match in this directory, or null when there
        /// is no match or the directory cannot be listed.
        /// </summary>
        private string getFirmwareArchiveName(SystemType type, string directory)
        {
           
            // Turns a version such as 4.12.3 into 4_12_3, takes 4_ as the major part and 12_ as
            // the minor part, and so builds _4_12_. A Pro archive name must then contain
            // pro_4_12_. For a two-part version such as 4.12, the minor part becomes empty and the
            // pattern is _4_.
            string customerVersion = _customerContact.GetVersion();
            customerVersion = customerVersion.Replace('.', '_');

            int pos = customerVersion.IndexOf('_');
            string customerMajor = customerVersion.Substring(0, pos +1);
            string customerMinor = customerVersion.Substring(pos +1);
            pos = customerMinor.IndexOf('_');
            customerMinor = customerMinor.Substring(0, pos + 1);


            string partialName = "_"+customerMajor+customerMinor;

            DirectoryInfo directoryInfo;
            FileInfo[] fileInfo;

            try
            {
                directoryInfo = new DirectoryInfo(directory);
                fileInfo = directoryInfo.GetFiles("*.vpd");
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.ERROR, "Could not get directory " + directory + ".  VpxConfigurator may not be able to continue.  Exception is " + ex.ToString());
                return null;
            }


            for (int i = 0; i < fileInfo.Length; i++)
            {
                Logger.Log(LogLevel.DEBUG, "searching archive file " + fileInfo[i].Name);

                // File names are lowercased before matching, and Gen1 matches on gen1 alone,
                // without any version pattern.
                switch (type)
                {
                    case SystemType.VpxGen1:
                        if (fileInfo[i].Name.ToLower().Contains("gen1"))
                        {
                            return fileInfo[i].Name;
                        }
                        break;

                    case SystemType.VpxPro:
                        string PROCompare = "pro"+ partialName;
                        if (fileInfo[i].Name.ToLower().Contains(PROCompare))
                        {
                            return fileInfo[i].Name;
                        }
                        break;
                    case SystemType.VpxSport:
                        string SPORTCompare = "sport" + partialName;
                        if (fileInfo[i].Name.ToLower().Contains(SPORTCompare))
                        {
                            return fileInfo[i].Name;
                        }
                        break;
                    default:
                        break;
                }
                
            }

            return null;
        }

        /// <summary>
        /// Derives both program-file variants of the application directory. For example, C:\Program
        /// Files (x86)\Vpx gives C:\Program Files\Vpx by removing the six characters " (x86)", and
        /// C:\Program Files\Vpx gives C:\Program Files (x86)\Vpx by inserting them after "Files".
        /// Returns the full path in whichever folder matched first, or null.
        /// </summary>
        private string getFirmwareArchiveName(SystemType type)
        {
            string directory = VpxConfiguratorApp.GetVpxDirectory();

            bool x86Directory = directory.Contains("(x86)");
            string archiveFileName = null;

            if (x86Directory)
            {
                x86VpxDirectory = directory;
                int index = directory.IndexOf(" (x86)");
                x64VpxDirectory = directory.Substring(0, index );
                x64VpxDirectory = x64VpxDirectory + directory.Substring(index + 6);
            }
            else
            {
                x64VpxDirectory = directory;
                int index = directory.IndexOf("Files");
                x86VpxDirectory = directory.Substring(0, index+5);
                x86VpxDirectory = x86VpxDirectory + " (x86)";
                x86VpxDirectory = x86VpxDirectory + directory.Substring(index + 5);
            }
          
            archiveFileName = getFirmwareArchiveName(type, x64VpxDirectory);

            if (archiveFileName == null)
            {
                archiveFileName = getFirmwareArchiveName(type, x86VpxDirectory);

                if (archiveFileName == null)
                {
                    return null;
                }
                else
                {
                    directory = x86VpxDirectory;
                }
            }
            else
            {
                directory = x64VpxDirectory;
            }

            // The archive is opened from the folder where it was found.
            return Path.Combine(directory, archiveFileName);     // in the folder it was found in
        }
        /// <summary>
        /// Runs on the UI thread from ProgressChanged. The steps are: confirm, re-validate the
        /// archive, save settings, bootload, reconnect and restore, then ask for a power cycle.
        /// Nothing here sets DialogResult, so the dialog stays open afterwards, and any exception
        /// ends in the generic failure box.
        /// </summary>
        private void updateFirmware()
        {
            try
            {
                Logger.Log(LogLevel.INFO, "firmware version mismatch detected, starting upgrade process...");
                Cursor = Cursors.Default;
                statusLabel.Text = "Firmware Update Required";
                progressBar.Value = 0;

                string message = "An older version of VP-X firmware has been detected.\n" +
                "You must update firmware on the VP-X before connecting with this\n" +
                "version of the Configurator application.\n\nProceed with firmware update?";

                string caption = "Firmware Update Required";

                DialogResult result = MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                // Declining disconnects and drops the archive, leaving the dialog open for another
                // attempt.
                if (result == DialogResult.No)
                {
                    _connectionManager.Disconnect(_connection);
                    _archive = null;
                    return;
                }

                if (!(_archive.Valid()))
                {
                    displayFirmwareUpdateError("Archive failed integrity check, upgrade aborted.");
                    return;
                }

                // Settings must be saved first because restoreSettings reads the same file back
                // after the firmware load.
                if (!(saveSettings()))
                {
                    DialogResult msgresult = MessageBox.Show("Unable to save existing VP-X settings, if this is a BRAND NEW board you can hit retry and we will attempt to clear the settings.  If this is NOT a brand new board hit cancel and contact BraneRia Technical Support", "Firmware Update Failed", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    if (msgresult == DialogResult.Retry)
                    {
                        Thread.Sleep(250);
                        // After clearing settings, it waits about 0.85 seconds (85 passes of 10
                        // ms) and then restarts the whole sequence, including the confirmation
                        // prompt.
                        _connection.ClearSettings();
                        for (int progress = 10; progress < 95; progress++)
                        {
                            Thread.Sleep(10);
                        }
                        updateFirmware();
                    }

                    return;
                }

                if (!(loadFirmware()))
                {
                    displayFirmwareUpdateError("Firmware upgrade failed.");
                    return;
                }

                if (!(restoreSettings()))
                {
                    displayFirmwareUpdateError("Restore failed, you should restore settings manually.");
                    return;
                }


                // prompt user to power cycle system.
                caption = "Firmware Update Complete";
                message = "Firmware update complete. Turn off master switch for at least 5\n seconds then turn back on and press OK button.";
                result = MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.ERROR, ex.ToString());
                displayFirmwareUpdateError("Firmware upgrade failed.");
            }
        }

        private bool loadFirmware()
        {
            try
            {
                string msg = "Do NOT disconnect VP-X. Turn off master switch for at least 5\n seconds then turn back on and press OK button.";
                // Shown modally with the open archive and current connection. The archive is
                // closed and released whether or not the bootloader reports an error.
                BootloaderDialog dialog = new BootloaderDialog(_archive, _connection, msg);
                dialog.ShowDialog();
                _archive.Close();
                _archive = null;

                //power up time
                pauseForVPXWarmUp();

                if (dialog.Error)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.ERROR, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Blocks the UI thread for a fixed five seconds while the unit powers back up.
        /// </summary>
        private void pauseForVPXWarmUp()
        {
            Thread.Sleep(TimeSpan.FromSeconds(5));
        }


        private bool saveSettings()
        {
            Logger.Log(LogLevel.DEBUG, "saving settings prior to firmware upgrade...");

            DateTime dateTime = DateTime.Now;
            // A GUID plus month_day_year date gives each save its own file, so repeated upgrades
            // on one day do not overwrite one another.
            _saveRestoreFileName = @"c:\BraneRia\settings_" + Guid.NewGuid().ToString() + "_" + dateTime.Month + "_" + dateTime.Day + "_" + dateTime.Year + ".vpx";
            SaveSettingsDialog dialog = new SaveSettingsDialog(_saveRestoreFileName);
            dialog.ShowDialog();

            if (dialog.Error)
            {
                Logger.Log(LogLevel.DEBUG, "error saving settings");
                return false;
            }

            Logger.Log(LogLevel.DEBUG, "saving settings complete.");
            return true;
        }

        /// <summary>
        /// Reconnects before restoring. Serial reuses _serialPort, the port found or chosen when
        /// first connecting. For a mock link no reconnect happens and the existing _connection is
        /// kept.
        /// </summary>
        private bool restoreSettings()
        {
            string message = "";

            message = "restoring settings after firmware upgrade...";
          
            Logger.Log(LogLevel.DEBUG, message);

            if (_connectionManager == null)
            {
                message = "Fatal Error:  Connection Manager is null";
                MessageBox.Show(message);
                Logger.Log(LogLevel.ERROR, message);
                return false;
            }

            try
            {
                if (_linkType == LinkType.Ethernet)
                {
                    _connection = _connectionManager.Connect(_linkType);
                }
                else if (_linkType == LinkType.Serial)
                {
                    _connection = _connectionManager.Connect(_linkType, _serialPort);
                }
            }
            catch (Exception ex)
            {
                message = "restoreSettings(): unable to reconnect to VP-X";
                Logger.Log(LogLevel.ERROR, message);
                Logger.Log(LogLevel.ERROR, ex.ToString());
                return false;
            }

            RestoreSettingsDialog dialog = new RestoreSettingsDialog(_saveRestoreFileName);
            // UserConfirmation is turned off so the dialog restores from _saveRestoreFileName
            // without asking the user.
            dialog.UserConfirmation = false;
            dialog.ShowDialog();

            if (dialog.Error)
            {
                message = "restore settings failed";
                Logger.Log(LogLevel.ERROR, message);
                return false;
            }

            message = "restore settings complete.";
            Logger.Log(LogLevel.DEBUG, message);
            return true;
        }

        private void displayFirmwareUpdateError(string message)
        {
            MessageBox.Show(message, "Firmware Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Closes the connection and drops the archive before telling the user to reinstall; the
        /// dialog stays open.
        /// </summary>
        private void archiveFileMissingOrCorrupt(object ex)
        {
            Logger.Log(LogLevel.DEBUG, "firmware archive missing or corrupt");
            Cursor = Cursors.Default;
            statusLabel.Text = "Firmware Archive Error";
            progressBar.Value = 0;

            Logger.Log(LogLevel.DEBUG, "archive file missing or corrupt: " + ex.ToString());
            _connectionManager.Disconnect(_connection);
            _archive = null;

            string message = "The firmware archive file distributed with the VP-X Configurator\n" +
                             "application is either missing or corrupt.  Please un-install and \n" +
                             "re-install the Configurator application.";

            MessageBox.Show(message, "Firmware Archive Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }
}
