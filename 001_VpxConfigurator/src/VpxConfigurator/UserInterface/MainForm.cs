/*
 * Runs the configurator's main window. The constructor shows a modal splash, links the navigation
 * panel to the work area, shows the stored tail number, hooks timer handlers, sets the controls to
 * the disconnected state, and ends the process if a firmware archive for any system type cannot be
 * found. Connecting, disconnecting, firmware update, clearing, saving and restoring all go through
 * modal dialogs and the shared ConnectionManager; _connection holds the VpxConnection picked up
 * after a successful connect. UpdateConnectionStatus sets menus, button, navigation and status bar
 * from ConnectionManager.Connected(), and long device operations call StopTimers before they
 * start.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using VpxConfigurator.State;
using VpxConfigurator.Connection;
using VpxConfigurator.Configuration;
using VpxConfigurator.Log;
using VpxConfigurator.Admin;

using VpxLink;
using VpxLink.Link;
using VpxLink.Message;

using System.IO;

namespace VpxConfigurator.UserInterface
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Chooses which name pattern getFirmwareArchiveName looks for among the .vpd files.
        /// </summary>
        enum SystemType { VpxPro, VpxSport, VpxGen1 }

        /// <summary>
        /// Null until a connect succeeds. Firmware update, save and restore call members on it, and
        /// their menu items are enabled only while connected.
        /// </summary>
        private VpxConnection         _connection            = null;
        /// <summary>
        /// Set in the constructor before InitializeComponent, so Instance returns this form from
        /// the start of construction; a second MainForm would replace it.
        /// </summary>
        private static MainForm       _instance              = null;

        /// <summary>
        /// Handed to ConnectionDialog when connecting; Restore() is called on it by both
        /// disconnect() and exit().
        /// </summary>
        private EthernetConnection    _ethernet              = new EthernetConnection();
        /// <summary>
        /// Shared with the splash screen and the user information dialog; its TailNumber is what
        /// the tail number label shows.
        /// </summary>
        private UserInformation       _user                  = new UserInformation();
        private ConnectionManager     _connectionManager     = ConnectionManager.Instance;
        /// <summary>
        /// Replaced by the connection's own SimulatedData on every connect, so the send timer reads
        /// whatever that object currently holds.
        /// </summary>
        private SimulatedData         _simulatedData         = new SimulatedData();
        /// <summary>
        /// Both paths are recomputed on every call to getFirmwareArchiveName(SystemType) from the
        /// application's install directory.
        /// </summary>
        private String x64VpxDirectory = "";
        private String x86VpxDirectory = "";

        /// <summary>
        /// Supplies the version string whose first two parts are matched against Pro and Sport
        /// archive file names.
        /// </summary>
        private CustomerContact _customerContact = new CustomerContact();

        public MainForm()
        {
            Logger.Log(LogLevel.INFO, ">>>>>>>>>>>>>>>>>> starting application");

            _instance = this;
            InitializeComponent();

            // ShowDialog is modal, so construction waits here until the splash is closed.
            showSplashScreen();

            // Navigation buttons switch pages in the work area, so they need this reference before
            // anything is shown.
            navigationControl.WorkArea(workAreaControl);

            initializeTailNumber();

            initializeTimers();

            // Nothing is connected yet, so this leaves Connect enabled, disables navigation apart
            // from the log button, and shows the log control.
            UpdateConnectionStatus();

            // The result is ignored: when an archive is missing the check ends the process itself.
            DoExistanceCheckForVPDFiles();
        }

        /// <summary>
        /// Searches one directory for a .vpd file matching the system type and returns its bare
        /// file name, or null when none matches or the directory cannot be listed. The first match
        /// in GetFiles order wins, and names are lowercased before comparison.
        /// </summary>
        private String getFirmwareArchiveName(SystemType type, string directory)
        {
            System.IO.FileInfo[] files = null;
            String version = _customerContact.GetVersion();
            // Worked example: version "3.4.1" becomes "3_4_1"; majorRevision is "3_", remainder
            // "4_1" is cut to "4_", so partialName is "_3_4_". If the version has only one dot,
            // the second IndexOf gives -1, remainder becomes empty and partialName is "_3_".
            version = version.Replace('.', '_');
            int indexOfPeriod = version.IndexOf('_');

            String majorRevision = version.Substring(0, indexOfPeriod + 1);
            String remainder = version.Substring(indexOfPeriod + 1);
            indexOfPeriod = remainder.IndexOf('_');
            remainder = remainder.Substring(0, indexOfPeriod + 1);

            String partialName = "_" + majorRevision + remainder;  // this digit is the second two digits of the software version

            try
            {
                System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(directory);
                // A missing or unreadable directory throws here; the error is logged and null is
                // returned, which callers treat the same as no match.
                files = directoryInfo.GetFiles("*.vpd");
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.ERROR, "Could not get directory " + directory + ".  VpxConfigurator may not be able to continue.  Exception is " + e.ToString() );
                return null;
            }

            for (int vpdIndex=0; vpdIndex < files.Length; vpdIndex++)
            {
              Logger.Log(LogLevel.DEBUG, "searching archive file " + files[vpdIndex].Name);
              switch (type)
              {
                  // Gen1 archives are matched by "gen1" alone, with no version part.
                  case SystemType.VpxGen1:
                      if (files[vpdIndex].Name.ToLower().Contains("gen1"))
                      {
                          return files[vpdIndex].Name;
                      }
                      break;

                  // Pro and Sport need the type word followed directly by partialName, e.g.
                  // "pro_3_4_" for version "3.4.1".
                  case SystemType.VpxPro:
                      String pro = "pro" + partialName;
                      if (files[vpdIndex].Name.ToLower().Contains(pro))
                      {
                          return files[vpdIndex].Name;
                      }
                      break;

                  case SystemType.VpxSport:
                      String sport = "sport" + partialName;
                      if (files[vpdIndex].Name.ToLower().Contains(sport))
                      {
                          return files[vpdIndex].Name;
                      }
                      break;
              }
            }
            return null;
        }

        /// <summary>
        /// Searches both the 64-bit and 32-bit Program Files forms of the install directory, 64-bit
        /// first, and returns the archive file name or null when neither holds one.
        /// </summary>
        private String getFirmwareArchiveName(SystemType type)
        {


            String vpxDirectory = VpxConfiguratorApp.GetVpxDirectory();

            // The install path tells which form it is in; the other form is derived by removing or
            // inserting " (x86)".
            bool usingx86 = vpxDirectory.Contains("(x86)");
            String archiveDir = null;

            // Change path to x86 if necessary
            if (usingx86)
            {
                x86VpxDirectory = vpxDirectory;
                // Example: "C:\Program Files (x86)\App" loses the six characters " (x86)" and
                // becomes "C:\Program Files\App".
                int indexOfParan = vpxDirectory.IndexOf(" (x86)");
                x64VpxDirectory = vpxDirectory.Substring(0, indexOfParan);
                x64VpxDirectory = x64VpxDirectory + vpxDirectory.Substring(indexOfParan + 6);
            }
            else
            {
                x64VpxDirectory = vpxDirectory;
                // Example: in "C:\Program Files\App", "Files" starts at 11, so the first 16
                // characters are kept, " (x86)" is appended, then "\App", giving "C:\Program Files
                // (x86)\App".
                int indexOfParan = vpxDirectory.IndexOf("Files");
                x86VpxDirectory = vpxDirectory.Substring(0, indexOfParan + 5);
                x86VpxDirectory = x86VpxDirectory + " (x86)";
                x86VpxDirectory = x86VpxDirectory + vpxDirectory.Substring(indexOfParan + 5);
           }

           // The 32-bit directory is searched only when the 64-bit one has no match.
           archiveDir = getFirmwareArchiveName(type, x64VpxDirectory);
           if (archiveDir == null)
           {
               archiveDir = getFirmwareArchiveName(type, x86VpxDirectory);
               if (archiveDir == null)
               {
                   return null;
               }

               vpxDirectory = x86VpxDirectory;
           }
           else
           {
               vpxDirectory = x64VpxDirectory;
           }

           return archiveDir;
        }

        /// <summary>
        /// Looks up the Gen1, Pro and Sport archives in turn. error keeps only the last missing
        /// name, but only whether it is empty matters. When something is missing, a message is
        /// shown, a fatal entry is logged and Environment.Exit(0) ends the process, so callers that
        /// go on running have always received true.
        /// </summary>
        public Boolean DoExistanceCheckForVPDFiles()
        {
            String error = "";

            String archiveDir = getFirmwareArchiveName(SystemType.VpxGen1);
            if (archiveDir == null)
                error = "VP-X Gen1";

            archiveDir = getFirmwareArchiveName(SystemType.VpxPro);
            if (archiveDir == null)
                error = "VP-X Pro";

            archiveDir = getFirmwareArchiveName(SystemType.VpxSport);
            if (archiveDir == null)
                error = "VP-X Sport";

            if (error.Length != 0)
            {
                String title = "System files are missing.  Please re-install the VP-X Configurator.  \nIf the problem persists, please contact BraneRia Technical Support.";
                             
                System.Windows.Forms.MessageBox.Show(title, "BraneRia warning, missing vpd file");
                Logger.Log(LogLevel.FATAL, title);
                System.Environment.Exit(0);
                return false;
            }

            return true;
        }

        public static MainForm Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Public entry to the connect flow; clearSettings and restoreConfiguration use it to
        /// reconnect after the device has been changed.
        /// </summary>
        public void ShowConnectionDialog()
        {
            connect();
        }

        private void showSplashScreen()
        {
            SplashScreen splash = new SplashScreen(_user);
            splash.ShowDialog();
        }

        private void doSplash()
        {
            SplashScreen splash = new SplashScreen(_user);
            splash.ShowDialog();
        }

        /// <summary>
        /// Only fills the label when user information exists; otherwise it keeps the empty text set
        /// in InitializeComponent.
        /// </summary>
        private void initializeTailNumber()
        {
            if (_user.UserInformationExists)
            {
                Logger.Log(LogLevel.INFO, "user " + _user.Name);
                Logger.Log(LogLevel.INFO, "tail number " + _user.TailNumber);

                tailNumberLabel.Text = _user.TailNumber;
            }
        }

        /// <summary>
        /// Only these two Tick handlers are added here; the other two timers get theirs in
        /// InitializeComponent. Each call adds another subscription, so this runs once, from the
        /// constructor.
        /// </summary>
        private void initializeTimers()
        {
            connectionTimer.Tick +=new EventHandler(connectionTimer_Tick);
            statusTimer.Tick += new EventHandler(statusTimer_Tick);
        }

        /// <summary>
        /// Turns every navigation button on or off except the one tagged "LogControl", so the log
        /// stays reachable while disconnected. Disabling brings up the log control with the log
        /// file loaded; enabling unchecks the log button and opens the device configuration page
        /// with the circuit configuration control shown.
        /// </summary>
        private void enableNavigationAndWorkArea(bool enabled)
        {


          String tag = "";
          foreach (ToolStripButton button in navigationControl._buttons)
          {
              // The tag is cast to String and compared, so each navigation button is expected to
              // carry a string tag.
              tag = (String)button.Tag;
              if (tag.CompareTo("LogControl") != 0)
              button.Enabled = enabled;
          }

            workAreaControl.circuitConfigurationControl.Enabled = enabled;
            workAreaControl.systemConfigurationControl.Enabled = enabled;
            workAreaControl.wigWagConfigurationControl.Enabled = enabled;
            workAreaControl.pitchTrimControl.Enabled = enabled;
            workAreaControl.rollTrimControl.Enabled = enabled;
            workAreaControl.flapControl.Enabled = enabled;
            workAreaControl.systemStatusControl.Enabled = enabled;
            workAreaControl.simulatedDataControl.Enabled = enabled;
            workAreaControl.circuitConfigurationControl.Enabled = enabled;
            workAreaControl.testerControl.Enabled = enabled;

            // enable logControl always if this goes false!
            if (!enabled)
            {                
                this.workAreaControl.logControl.Show();
                workAreaControl.logControl.PopulateTextBoxWithLogFile();
            }
            else
            {
                navigationControl.LogButton.Checked = false;
                navigationControl.deviceConfigurationButton.Select();
                navigationControl.deviceConfigurationButton.Checked = true;

                workAreaControl.circuitConfigurationControl.Show();

            }
        }

        /// <summary>
        /// Connect is offered only while disconnected; Disconnect, firmware update and Clear
        /// Settings only while connected.
        /// </summary>
        private void enableConnectionMenu(Boolean connected)
        {
            connectToolStripMenuItem.Enabled      = !connected;
            disconnectToolStripMenuItem.Enabled   = connected;
            updateFirmwareButton.Enabled          = connected;
            clearSettingsToolStripMenuItem.Enabled = connected;

        }

        /// <summary>
        /// Restore and Save read or write device settings through _connection, so both follow the
        /// connected state.
        /// </summary>
        private void enableFileMenu(Boolean connected)
        {
        
            openToolStripMenuItem.Enabled = connected;
            saveAsToolStripMenuItem.Enabled = connected;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox aboutBox = new VpxConfigurator.UserInterface.AboutBox();
	        aboutBox.ShowDialog();
        }

        /// <summary>
        /// Cleanup run once the user has confirmed quitting: disconnects only if still connected,
        /// but always restores the Ethernet state.
        /// </summary>
        private void exit()
        {
            Logger.Log(LogLevel.INFO, "exit requested by user, starting clean up...");

            if (_connectionManager.Connected())
            {
                _connectionManager.Disconnect(_connection);
            }

            _ethernet.Restore();

            Logger.Log(LogLevel.INFO, "closing application");
        }

        /// <summary>
        /// Close raises FormClosing, so the Quit item, Ctrl+Q and the window's close button all
        /// reach the same confirmation and cleanup.
        /// </summary>
        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// One button toggles: connects when disconnected, otherwise asks before disconnecting.
        /// </summary>
        private void connectButton_Click(object sender, EventArgs e)
        {
            if (!_connectionManager.Connected())
            {
                connect();
            }
            else
            { 
                DialogResult result = MessageBox.Show("Disconnect from VP-X? Are you sure?", "Confirm Disconnection", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    disconnect();
                }
            }
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            connect();
        }

        /// <summary>
        /// The modal ConnectionDialog does the connecting through the manager. Only on OK does this
        /// pick up the connection, adopt its simulated data and start the timers;
        /// UpdateConnectionStatus runs either way, so a cancelled dialog leaves everything in the
        /// disconnected state.
        /// </summary>
        private void connect()
        {
            ConnectionDialog connectionDialog = new ConnectionDialog(_connectionManager, _ethernet);
            DialogResult result = connectionDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                _connection = _connectionManager.Connection();
                _simulatedData = _connection.SimulatedData;
                StartTimers();
            }

            UpdateConnectionStatus();
        }

        /// <summary>
        /// Connects over a serial link without a dialog; on any exception the stack trace goes to
        /// the console and a failure message is shown. The wait cursor is reset after the status
        /// update on both paths.
        /// </summary>
        private void connectDirect()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                LinkType linkType = LinkType.Serial;
                _connection = _connectionManager.Connect(linkType);
                _simulatedData = _connection.SimulatedData;
                StartTimers();
            }        
            catch (Exception e2)
            {
                Console.WriteLine(e2.StackTrace);
                connectionFailed();
            }

            UpdateConnectionStatus();
            this.Cursor = Cursors.Default;

        }

        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disconnect();
        }

        /// <summary>
        /// Timers stop first so no tick pings or sends through the connection while it is being
        /// closed. Exceptions are logged, and the status update and default navigation view run
        /// whether or not teardown succeeded.
        /// </summary>
        private void disconnect()
        {
            try
            {
                StopTimers();
                _connectionManager.Disconnect(_connection);
                _ethernet.Restore();
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.ERROR, "exception occurred while disconnecting: " + ex.ToString());
            }
            UpdateConnectionStatus();
            navigationControl.ShowDefault();
        }

        /// <summary>
        /// With the intervals set in InitializeComponent, the connection check and simulated data
        /// send run every second and link statistics every 60 seconds.
        /// </summary>
        public void StartTimers() 
        {
            connectionTimer.Start();
            statusTimer.Start();
            sendSimulatedDataTimer.Start();
            linkStatusTimer.Start();
        }

        public void StopTimers()
        {
            connectionTimer.Stop();
            statusTimer.Stop();
            sendSimulatedDataTimer.Stop();
            linkStatusTimer.Stop();
        }

        /// <summary>
        /// The single place that matches button text, status bar, menus, navigation and work area
        /// to ConnectionManager.Connected(). Version information is requested from the device only
        /// while connected.
        /// </summary>
        public void UpdateConnectionStatus()
        {
            Boolean connected = _connectionManager.Connected();

            if (connected)
            {
                connectButton.Text = "Disconnect";
            }
            else
            {
                connectButton.Text = "Connect";
            }

            connectionStatus.Connected = connected;
            enableConnectionMenu(connected);
            enableNavigationAndWorkArea(connected);
            enableFileMenu(connected);

            if (connected)
            {
                connectionStatus.VersionInfo = getVersionInfo();
            }
        }

        /// <summary>
        /// Runs every second while connected. When the manager reports the link lost, the timers
        /// are stopped before the message box appears, because a modal message box keeps processing
        /// timer messages and this handler would otherwise fire again behind it. Otherwise a ping
        /// is sent; a failed ping is only logged, and loss is detected through Connected() on a
        /// later tick.
        /// </summary>
        private void connectionTimer_Tick(object sender, EventArgs e)
        {
            Boolean connected = _connectionManager.Connected();
            connectionStatus.Connected = connected;

            if(!connected)
            {
                StopTimers();
                _connectionManager.Disconnect(_connection);

                navigationControl.ShowDefault();
                UpdateConnectionStatus();

                MessageBox.Show("Disconnected from VP-X.\nCycle power on VP-X before attempting to re-connect.", "VP-X Connection Lost", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
            }
            else
            {
                try
                {
                    _connection.Ping();
                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevel.ERROR, "connection timer ping failed: " + ex.ToString());
                }
            }
        }

        private void connectionFailed()
        {
            MessageBox.Show("Unable to connect to VP-X.", "Connection Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void statusTimer_Tick(object sender, EventArgs e)
        {
        }

        private void sendSimulatedDataTimer_Tick(object sender, EventArgs e)
        { 
            sendSimulatedData();
        }

        /// <summary>
        /// Does nothing unless the simulated data asks for sending. Otherwise it copies five
        /// value/valid pairs into an ExternalDataMessage and sends it through the manager's current
        /// connection rather than _connection.
        /// </summary>
        private void sendSimulatedData()
        {
            if (!_simulatedData.SendData)
            {
                return;
            }

            ExternalDataMessage externalData = new ExternalDataMessage();
            externalData.Altitude = _simulatedData.Altitude;
            externalData.AltitudeValid = _simulatedData.AltitudeValid;
            externalData.GroundSpeed = _simulatedData.GroundSpeed;
            externalData.GroundspeedValid = _simulatedData.GroundSpeedValid;
            externalData.IndicatedAirspeed = _simulatedData.AirSpeed;
            externalData.IndicatedAirspeedValid = _simulatedData.AirSpeedValid;
            externalData.FuelPressure = _simulatedData.FuelPressure;
            externalData.FuelPressureValid = _simulatedData.FuelPressureValid;
            externalData.RPM = _simulatedData.Rpm;
            externalData.RpmValid = _simulatedData.RpmValid;

            try
            {
                ConnectionManager connectionManager = ConnectionManager.Instance;
                VpxConnection connection = connectionManager.Connection();
                connection.SendSimulatedData(externalData);
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// Prints the connection's latest external data and its valid flags to the console; prints
        /// nothing when none has arrived.
        /// </summary>
        private void writeExternalData()
        {
            ExternalDataMessage external = _connection.ExternalData;

            if (external != null)
            {
                Console.WriteLine();
                Console.WriteLine(">>> External Data:");
                Console.WriteLine("airspeed:    {0} / {1}", external.IndicatedAirspeed, external.IndicatedAirspeedValid);
                Console.WriteLine("groundspeed: {0} / {1}", external.GroundSpeed, external.GroundspeedValid);
                Console.WriteLine("altitude:    {0} / {1}", external.Altitude, external.AltitudeValid);
                Console.WriteLine("fuel pres:   {0} / {1}", external.FuelPressure, external.FuelPressureValid);
                Console.WriteLine("rpm:         {0} / {1}", external.RPM, external.RpmValid);
            }
        }

        /// <summary>
        /// Builds the status bar text, e.g. hardware 2 with firmware 1.7 gives "VP-X Pro Firmware
        /// Version 1.7". If the query throws, the error is logged and both parts stay empty,
        /// leaving a single space.
        /// </summary>
        string getVersionInfo()
        {
            VersionMessage versionMessage;
            string hardwareVersionString = "";
            string softwareVersionString = "";

            try
            {
                versionMessage = _connection.GetVersionInfo();

                hardwareVersionString = getSystemString(versionMessage.HardwareVersion);
                softwareVersionString = "Firmware Version " + versionMessage.SoftwareMajor + "." + versionMessage.SoftwareMinor;
            }
            catch (Exception e1)
            {
                Logger.Log(LogLevel.ERROR, e1.ToString());
            }

            string infoString = hardwareVersionString + " " + softwareVersionString;

            return infoString;
        }

        /// <summary>
        /// Maps 1, 2 and 3 to the three system names and any other value to "Error";
        /// restoreConfiguration uses it for both the file and the device.
        /// </summary>
        string getSystemString(Int32 hardwareVersion)
        {
            if (hardwareVersion == 1)
            {
                return "VP-X";
            }
            else if (hardwareVersion == 2)
            {
                return "VP-X Pro";
            }
            else if (hardwareVersion == 3)
            {
                return "VP-X Sport";
            }

            return "Error";
        }

        /// <summary>
        /// Setting Cancel keeps the window open when the user declines; cleanup runs only after a
        /// Yes.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (confirmQuit())
            {
                e.Cancel = false;   // Mono validates every hidden screen's fields on closing; quitting does not wait on them
                exit();
            }
            else
            {
                e.Cancel = true;
            }
        }

        private Boolean confirmQuit()
        {
            DialogResult result = MessageBox.Show("Are you sure you want to quit?", "Confirm Quit", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            { 
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pre-fills the dialog only when user information already exists; on OK the new values go
        /// to _user and the tail number label, and on cancel nothing changes.
        /// </summary>
        private void editUserInformation(object sender, EventArgs e)
        {
            UserInformationDialog dialog = new UserInformationDialog();

            if (_user.UserInformationExists)
            {
                dialog.UserName = _user.Name;
                dialog.TailNumber = _user.TailNumber;
            }

            DialogResult result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                _user.Name = dialog.UserName;
                _user.TailNumber = dialog.TailNumber;

                tailNumberLabel.Text = _user.TailNumber;
            }
        }

        /// <summary>
        /// Asks before anything is sent to the device; only Yes continues into clearSettings.
        /// </summary>
        private void clearSettingButtonClicked(object sender, EventArgs e)
        {
            string text = "This will clear all settings stored on the VP-X and reset all values to their defaults. Continue?";
            DialogResult result = MessageBox.Show(text, "Are You Sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

            if (result == DialogResult.Yes)
            {
                clearSettings();
            }
        }

        /// <summary>
        /// ClearSettingsDialog performs the clearing while timers are stopped. The link is then
        /// closed and the connection dialog reopened, so the user reconnects to the reset device.
        /// </summary>
        private void clearSettings()
        {
            StopTimers();

            this.Cursor = Cursors.WaitCursor;
            ClearSettingsDialog dialog = new ClearSettingsDialog();
            dialog.ShowDialog();
            disconnect();
            navigationControl.ShowDefault();
            this.Cursor = Cursors.Default;

            ShowConnectionDialog();
        }

        /// <summary>
        /// Checks the chosen archive in order: it must open, pass Valid(), and carry the same
        /// hardware version as the connected device; each failure shows an error with the log.
        /// After confirmation the timers stop and BootloaderDialog flashes the device; on OK the UI
        /// is refreshed and the connection dialog reopened, otherwise the dialog's error text is
        /// shown and the timers stay stopped.
        /// </summary>
        private void updateFirmwareButtonClicked(object sender, EventArgs e)
        {

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open VP-X Firmware Update File";
            openFileDialog.InitialDirectory = "c:\\";
            openFileDialog.Filter = ".vpd files (*.vpd)|*.vpd|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            VpxLink.Bootloader.FirmwareArchive firmwareArchive = new VpxLink.Bootloader.FirmwareArchive();
            try
            {
                firmwareArchive.Open(openFileDialog.FileName);
            }
            catch (Exception)
            {
                displayFirmwareUpdateError("Unable to open archive file (invalid archive format).");
                return;
            }

            if (!firmwareArchive.Valid())
            {
                displayFirmwareUpdateError("Archive failed integrity check");
                firmwareArchive.Close();
                return;
            }

            if (firmwareArchive.HardwareVersion != _connection.HardwareVersion)
            {
                displayFirmwareUpdateError("Hardware version number does not match firmware update file");
                firmwareArchive.Close();
                return;
            }

            string message = firmwareArchive.SummaryString;
            message += "\nOnce started this operation cannot be canceled.\nAre you sure you want to proceed?";

            DialogResult result = MessageBox.Show(message, "Confirm Firmware Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                StopTimers();
                BootloaderDialog dialog = new BootloaderDialog(firmwareArchive, _connection, null);
                result = dialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    UpdateConnectionStatus();
                    connect();
                }
                else
                {
                    displayFirmwareUpdateError(dialog.ErrorString);
                }
            }

            // close firmware archive
            firmwareArchive.Close();
        }

        /// <summary>
        /// Shows the error, then switches the work area to the log control with the log file
        /// loaded.
        /// </summary>
        private void displayFirmwareUpdateError( String message)
        {
            MessageBox.Show(message, "Firmware Update Failed.  \nPlease check the Congurator release notes \n(available on the VP web site under Support)\n for troubleshooting instructions. (loc 4)", MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.workAreaControl.logControl.Show();
            workAreaControl.logControl.PopulateTextBoxWithLogFile();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveConfiguration();
        }

        /// <summary>
        /// Writes the device settings through _connection to a file the user chooses. Any exception
        /// resets the cursor, is shown in full and is logged as fatal.
        /// </summary>
        private void saveConfiguration()
        {
            try
            {
                Stream fileStream;
                
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "VP-X files (*.vpx)|*.vpx";
                saveFileDialog.AddExtension = true;
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;

                this.Cursor = Cursors.WaitCursor;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    String fileName = saveFileDialog.FileName;                    
                    String saveFile;                    
                    // Worked example: "C:\cfg\my.plane.vpx" is cut at ".vpx" to "C:\cfg\my.plane";
                    // the file part loses its dots to "myplane", giving "C:\cfg\myplane.vpx".
                    int vpxIndex = fileName.IndexOf(".vpx");

                    if (vpxIndex > -1)
                    {
                        saveFile = fileName.Substring(0, vpxIndex);   // found in filename
                    }
                    else
                    {
                        saveFile = fileName;                        
                    }

                    // remove any remaining dots since they are treated as another extension
                    String directoryName = Path.GetDirectoryName(saveFile);
                    saveFile = Path.GetFileName(saveFile).Replace(".", "");
                    if (!String.IsNullOrEmpty(directoryName))
                    {
                        saveFile = Path.Combine(directoryName, saveFile);
                    }

                    // Add extension back
                    fileName = saveFile + ".vpx";
                    // The normalized name is written back into the dialog so OpenFile creates that
                    // file, not the one typed.
                    saveFileDialog.FileName = fileName;

                    // The finally block closes the stream even when SaveSettings throws; the outer
                    // catch then reports the error.
                    if ((fileStream = saveFileDialog.OpenFile()) != null)
                    {
                        try
                        {
                            _connection.SaveSettings(fileStream);
                        }
                        finally
                        {
                            fileStream.Close();
                        }
                    }    
                }

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.ToString());
                Logger.Log(LogLevel.FATAL, ex.ToString());
            }
            
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            restoreConfiguration();
        }

        /// <summary>
        /// Reads bytes up to and including a CR LF pair and returns them, or null when nothing was
        /// read. A CR not followed by LF is kept along with the next byte, and reading goes on.
        /// </summary>
        static byte[] ReadNextLine(FileStream fileStream)
        {
            byte[] terminator = new byte[2] {(byte)'\r', (byte)'\n'};    // a Windows line end; under Mono (\n alone) the file is one line
            List<byte> fileBytes = new List<byte>();

            bool lineFeedFound = false;
            while (!lineFeedFound)
            {
                byte b = (byte)fileStream.ReadByte();

                // ReadByte's -1 at end of stream becomes 0xFF after the byte cast, so this test is
                // what stops at end of file; a data byte of 0xFF stops the line the same way.
                if ((b == 0xff) || (b == -1))
                {
                    // Terminate on end of file
                    break;
                }
                else
                {
                    fileBytes.Add(b);

                    if (b == terminator[0])
                    {
                        b = (byte)fileStream.ReadByte();
                        fileBytes.Add(b);

                        if (b == terminator[1])
                        {
                            lineFeedFound = true;
                        }
                     }
                }
            }

            if (fileBytes.Count == 0)
            {
                return null;
            }
            else
            {
                return fileBytes.ToArray();
            }
        }

        /// <summary>
        /// Replaces text line by line in place. Both strings must be the same length, so every
        /// rewritten line keeps its byte count and later lines stay at their offsets; otherwise a
        /// message is shown and the file is not opened.
        /// </summary>
        private void ReplaceTextInLine(string FileName, string SearchText, string ReplaceText)
        {
            int sizeDifference = SearchText.Length - ReplaceText.Length;

            if (sizeDifference != 0)
            {
                string error = "Strings passed into ReplaceTextInLine() must be the same length.";
                MessageBox.Show(error);
                return;
            }

            using (FileStream fileStream = new FileStream(FileName, FileMode.Open, FileAccess.ReadWrite))
            {
                // With lineNumber at 1 the skipping loop runs zero times, so replacement starts at
                // the first line.
                int lineNumber = 1;
                byte[] fileBytes = null;

                int lineCounter = 1;
                while (lineCounter < lineNumber)
                {
                    fileBytes = ReadNextLine(fileStream);
                    if (fileBytes != null)
                    {
                        lineCounter++;
                    }
                    else
                    {
                        break;
                    }
                }

                while (true)
                {
                    long linePosition = fileStream.Position;
                    fileBytes = ReadNextLine(fileStream);
                    if (fileBytes == null)
                    {
                        break;
                    }
                    else
                    {
                        // Moves back to the start of the line just read and writes the edited
                        // bytes over it, leaving the position at the next line.
                        fileStream.Seek(linePosition, SeekOrigin.Begin);
                        // Each byte becomes one char and back again, so bytes outside ASCII pass
                        // through unchanged as long as the search text is ASCII.
                        string fileString = new String(fileBytes.Select(x => (char)x).ToArray());

                        fileString = fileString.Replace(SearchText, ReplaceText);

                        fileBytes = fileString.ToCharArray().Select(x => (byte)x).ToArray();
                        fileStream.Write(fileBytes, 0, fileBytes.Length);
                    }
                }
            }
        }

        private void ValidateVPXFile( String FileName)
        {
            // Both strings are 25 characters: "<Id>Alternator</Id>" is 19 and six spaces follow
            // it. The spaces fall between XML elements, so the element reads as "Alternator" when
            // the file is deserialized.
            ReplaceTextInLine(FileName, "<Id>Alternator Field</Id>", "<Id>Alternator</Id>      ");
        }

        /// <summary>
        /// Edits the chosen file on disk before anything else, then compares the hardware version
        /// in the file with the connected device. After confirmation the timers stop,
        /// RestoreSettingsDialog sends the settings, and the connection dialog reopens so the user
        /// reconnects.
        /// </summary>
        private void restoreConfiguration()
        {
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = "Open VP-X Settings File";
                openFileDialog.Filter = "VP-X files (*.vpx)|*.vpx|All files (*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ValidateVPXFile(openFileDialog.FileName);

                // A file that cannot be read gives 0, which matches no system type and is reported
                // as "Error" in the mismatch message.
                int hardwareVersionNumber = getSettingsFileHardwareVersion(openFileDialog.FileName);

                if (_connection.HardwareVersion != hardwareVersionNumber)
                {
                    string message;
 
                    message = "The selected settings file (" + getSystemString(hardwareVersionNumber) + ") is not compatible with the connected system (" + getSystemString(_connection.HardwareVersion) + "). Please select a different file.";

                    string caption = "Incompatible Settings File";
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Question);
                    return;
                }

                string text = "This will overwrite all VP-X settings with the settings from \"" + openFileDialog.FileName + "\". Continue?";
                string caption1 = "Confirm Restore Settings";

                DialogResult result = MessageBox.Show(text, caption1, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    StopTimers();
                    RestoreSettingsDialog dialog = new RestoreSettingsDialog(openFileDialog.FileName);
                    result = dialog.ShowDialog();

                    UpdateConnectionStatus();
                    ShowConnectionDialog();
                }
            }
        }

        /// <summary>
        /// Logs link statistics every 60 seconds; the null check skips ticks before any connection
        /// exists.
        /// </summary>
        private void linkStatusTimer_Tick(object sender, EventArgs e)
        {
            if (_connection != null)
            {
                _connection.LogLinkStats();
            }
        }

        /// <summary>
        /// Deserializes the whole file as VpxConfiguration only to read HardwareVersion. On failure
        /// the error is shown and logged twice and 0 is returned; the stream is closed on both
        /// paths.
        /// </summary>
        private int getSettingsFileHardwareVersion(String filename)
        {
            int hardwareVersion = 0;
            FileStream fileStream = null;

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(VpxConfiguration));
                fileStream = new FileStream(filename, FileMode.Open);
                VpxConfiguration configuration = (VpxConfiguration)xmlSerializer.Deserialize(fileStream);
                hardwareVersion = configuration.HardwareVersion;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.ERROR, "error reading hardware version number from settings file");
                MessageBox.Show("error reading hardware version number from settings file");
                Logger.Log(LogLevel.ERROR, e.ToString());
                MessageBox.Show(e.ToString());
            }

            if (fileStream != null)
            {
                fileStream.Close();
            }

            return hardwareVersion;
        }

        /// <summary>
        /// Same mapping as getSystemString, but any other value gives "Unknown".
        /// </summary>
        private string getSystemName(int hardwareVersionNumber)
        {
            switch (hardwareVersionNumber)
            {
                case 1:
                    {
                        return "VP-X";
                    }
                case 2:
                    {
                        return "VP-X Pro";
                    }
                case 3:
                    {
                        return "VP-X Sport";
                    }
                default:
                    {
                        return "Unknown";
                    }
            }
        }
    }
}
