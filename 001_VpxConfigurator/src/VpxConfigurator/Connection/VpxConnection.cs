/*
 * Wraps one link to a VP-X unit: it builds and connects the link through a factory, checks it with
 * pings, and passes commands and status reads straight through to it. Each configuration write is
 * checked against the acknowledgement's error code. When the write is accepted, the matching
 * section is read back from the device into a local VpxConfiguration cache. SaveSettings
 * serializes that cache to a stream. RestoreSettings reads a cache back from an XML file and
 * writes it to the device section by section. Hardware and software version numbers are fetched
 * lazily, once, and decide which messages are sent. Connect must succeed before nearly any other
 * member is used, and Disconnect clears the link and the cached objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

using VpxLink;
using VpxLink.Configuration;
using VpxLink.Message;
using VpxLink.Link;

using VpxConfigurator.Log;

using VpxConfigurator.Configuration;
using VpxConfigurator.State;


namespace VpxConfigurator.Connection
{
    /// <summary>
    /// Holds one link at a time in _link. Most members call it without a null check, so they throw
    /// NullReferenceException before Connect succeeds or after Disconnect.
    /// </summary>
    public class VpxConnection 
    {

        /// <summary>
        /// Supplied by the constructor and used by both Connect overloads to build the link for a
        /// LinkType.
        /// </summary>
        private ILinkFactory _linkFactory;

        /// <summary>
        /// Null until a Connect call gets a link from the factory, and null again after Disconnect;
        /// Connected tests it before asking the link itself.
        /// </summary>
        private IVpxLink _link;

        /// <summary>
        /// Exposed through the State property; Disconnect sets it to null.
        /// </summary>
        private VpxState _state = new VpxState();

        /// <summary>
        /// False until the first read of HardwareVersion, SoftwareMajorVersion or
        /// SoftwareMinorVersion; that read fetches all three numbers with one Version request.
        /// Nothing in this class sets the flag back to false, so later reads reuse the first
        /// answer.
        /// </summary>
        private bool _versionInfoUpdated;
        private int _hardwareVersion;
        private int _softwareMajorVersion;
        private int _softwareMinorVersion;

        /// <summary>
        /// Local copy of the device settings, filled by the Update* methods and written out by
        /// SaveSettings; Disconnect sets it to null.
        /// </summary>
        private VpxConfiguration _configurationCache = new VpxConfiguration();
        private SimulatedData _simulatedData = new SimulatedData();

        public delegate void RestoreSettingsProgressEvent(object sender, string message);
        /// <summary>
        /// Public delegate field, so it can be null; updateRestoreSettingsProgress checks for that
        /// before raising it.
        /// </summary>
        public RestoreSettingsProgressEvent RestoreSettingsProgress;

        /// <summary>
        /// Only stores the factory and seeds the cache; no link exists until Connect is called.
        /// </summary>
        public VpxConnection(ILinkFactory linkFactory)
        {
            _linkFactory = linkFactory;

            // Make our default circuits some basic circuits. This makes it much simpler
            // to do simulations before a load file is configured
            _configurationCache.ConfigureDefaultCircuits();
        }

        /// <summary>
        /// Creates a link of the given type, connects it and pings it. Failure at any stage is
        /// logged and thrown to the caller. After a failed connect or ping the link is
        /// disconnected, but _link still refers to it.
        /// </summary>
        public void Connect(LinkType type)
        {
            // Link classes take care of the details of connection
            Logger.Log(LogLevel.DEBUG, "creating link (type=" + type + ")");
            // A null result is turned into InvalidOperationException, so a later step never works
            // on a missing link.
            _link = _linkFactory.CreateLink(type);

            if (_link == null)
            {
                string description = "link creation failed for LinkType " + type;
                Logger.Log(LogLevel.ERROR, description);
                throw new InvalidOperationException(description);
            }

            try
            {
                // If Connect throws, the half-open link is disconnected before the exception is
                // thrown again.
                _link.Connect();
            }
            catch (Exception e)
            {
                string description = "connection failed (loc 1)";
                Logger.Log(LogLevel.ERROR, description);
                Logger.Log(LogLevel.ERROR, e.ToString());
                _link.Disconnect();
                throw e;
            }

            Logger.Log(LogLevel.DEBUG, "Link created and connected");

            // Attempt to detect a good connection by pinging a few times
            try
            {
                Logger.Log(LogLevel.DEBUG, "testing connection");
                // Any failure from the five ping attempts is reported to the caller as
                // TimeoutException, not as the original exception.
                this.TestConnection();
            }
            catch (Exception e)
            {
                string description = "connection failed (loc 2)";
                Logger.Log(LogLevel.ERROR, description);
                Logger.Log(LogLevel.ERROR, e.ToString());
                _link.Disconnect();
                throw new TimeoutException(description);
            }

            Logger.Log(LogLevel.DEBUG, "ping successful");
        }

        /// <summary>
        /// Sends the same enable flag to two endpoints, bank A first and then the control unit. An
        /// exception from the first send stops the second from being sent.
        /// </summary>
        public void EnableConfiguration(bool enable)
        {
            // Command Processor and Motif Modules need configuration info
            // this will enable (or disable) configuration
            if (_link.MessageLink() == null) return;    // the simulated VP-X has no message link
            ConfigSpecEnableMessage m = new ConfigSpecEnableMessage(EndPointType.BankA, enable);
            _link.MessageLink().send(m);

            m = new ConfigSpecEnableMessage(EndPointType.ControlUnit, enable);
            _link.MessageLink().send(m);
        }

        /// <summary>
        /// Same sequence as the other overload, but the factory also gets a port. A failed ping
        /// test throws the original exception again instead of a TimeoutException.
        /// </summary>
        public void Connect(LinkType type, string port)
        {
            Logger.Log(LogLevel.DEBUG, "creating link (type=" + type + ", port=" + port + ")");
            _link = _linkFactory.CreateLink(type, port);

            if (_link == null)
            {
                string description = "link creation failed";
                Logger.Log(LogLevel.ERROR, description);
                throw new InvalidOperationException(description);
            }

            try
            {
                _link.Connect();
            }
            catch (Exception e)
            {
                string description = "connection failed (loc 3)";
                Logger.Log(LogLevel.ERROR, description);
                Logger.Log(LogLevel.ERROR, e.ToString());
                _link.Disconnect();
                throw e;
            }

            Logger.Log(LogLevel.DEBUG, "link connected");

            // Attempt to detect a good connection by pinging a few times
            try
            {
                Logger.Log(LogLevel.DEBUG, "testing connection...");
                this.TestConnection();
            }
            catch (Exception e)
            {
                string description = "test connection failed";
                Logger.Log(LogLevel.ERROR, description);
                Logger.Log(LogLevel.ERROR, e.ToString());
                _link.Disconnect();
                throw e;
            }
            Logger.Log(LogLevel.DEBUG, "connection established");
        }

        /// <summary>
        /// Tries up to five pings back to back, with no delay between them, and returns on the
        /// first success. For example, if the first two pings throw and the third succeeds, two
        /// errors are logged, link stats are logged once and no more pings are sent. If all five
        /// throw, stats are logged and a plain Exception naming 5 attempts is raised.
        /// </summary>
        public void TestConnection()
        {
            int retries = 5;
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    Logger.Log(LogLevel.DEBUG, "sending ping message...");
                    _link.Ping();
                    LogLinkStats();
                    Logger.Log(LogLevel.DEBUG, "ping message successful");
                    return;
                }
                catch (Exception e)
                {
                    string description = "ping failed";
                    Logger.Log(LogLevel.ERROR, description);
                    Logger.Log(LogLevel.ERROR, e.ToString());
                }
            }
            
            Logger.Log(LogLevel.DEBUG, "all ping messages failed, connection not established");
            this.LogLinkStats();
            string d = "test connection ping(s) failed after " + retries + " attempts";
            throw new Exception(d);
        }

        /// <summary>
        /// Logs nothing when there is no link or the link gives no stats. Otherwise it writes one
        /// INFO line with five counters in braces, in this order: system, device, fault, flap/trim
        /// and ping messages.
        /// </summary>
        public void LogLinkStats()
        {
            if (_link == null)
            {
                return;
            }

            LinkStats stats = _link.LinkStats();

            if (stats == null)
            {
                return;
            }

            Logger.Log(LogLevel.INFO, "Link Status/{SYS}{DEV}{FAULT}{FLAPTRIM}{PING}:" + 
                                      "{" + stats.NumSystemStatusMessages + "}" +
                                      "{" + stats.NumDeviceStatusMessages + "}" +
                                      "{" + stats.NumFaultStatusMessages + "}" +
                                      "{" + stats.NumFlapTrimStatusMessages + "}" +
                                      "{" + stats.NumPingMessages + "}");

        }

        /// <summary>
        /// A single ping with no retry; exceptions from the link reach the caller.
        /// </summary>
        public void Ping()
        {
            _link.Ping();
        }

        /// <summary>
        /// Disables configuration on both endpoints. That step may fail on a lost link, and the
        /// failure is only logged. Link stats are then logged and the link closed. The link, cache,
        /// state and simulated data fields are then set to null, so Configuration, State and
        /// SimulatedData return null until a new VpxConnection is built. Calling this with no link
        /// throws InvalidOperationException.
        /// </summary>
        public void Disconnect()
        {
            if (_link != null)
            {
                try
                {
                    this.EnableConfiguration(false);
                }
                catch (Exception e)
                {
                    // a lost link cannot take the message; it is closed all the same
                    Logger.Log(LogLevel.ERROR, "disable configuration failed: " + e.Message);
                }
                this.LogLinkStats();
                _link.Disconnect();
                _link = null;
                _configurationCache = null;
                _state = null;
                _simulatedData = null;
            }
            else
            {
                string description = "disconnect error - currently not connected";
                Logger.Log(LogLevel.ERROR, description);
                throw new InvalidOperationException("not connected");
            }
        }

        /// <summary>
        /// Needs both a link object and the link's own report of being connected.
        /// </summary>
        public bool Connected()
        {
            return _link != null && _link.Connected();
        }

        public VpxConfiguration Configuration
        {
            get { return _configurationCache; }
        }

        public VpxState State
        {
            get { return _state; }
        }


        public MessageLink MessageLink
        {
            // Returns null for the simulated unit, as EnableConfiguration's check shows.
            get { return _link.MessageLink(); }
        }

        public IPort Port
        {
            get { return _link.Port(); }
        }

        public SimulatedData SimulatedData
        {
            get { return _simulatedData; }
            set { _simulatedData = value; }
        }

        /// <summary>
        /// The first read of any of the three version properties sends one Version request to the
        /// device and fills all three fields.
        /// </summary>
        public int HardwareVersion
        {
            get
            {
                if(!_versionInfoUpdated)
                {
                    this.updateVersionInfo();
                }
                return _hardwareVersion;
            }
        }

        public int SoftwareMajorVersion
        {
            get
            {
                if (!_versionInfoUpdated)
                {
                    this.updateVersionInfo();
                }
                return _softwareMajorVersion;
            }
        }

        public int SoftwareMinorVersion
        {
            get
            {
                if (!_versionInfoUpdated)
                {
                    this.updateVersionInfo();
                }
                return _softwareMinorVersion;
            }
        }

        /// <summary>
        /// The flag is set last, so if GetVersionInfo throws, the fields stay unchanged and the
        /// next property read asks the device again.
        /// </summary>
        private void updateVersionInfo()
        {
            VersionMessage msg = this.GetVersionInfo();

            _hardwareVersion = msg.HardwareVersion;
            _softwareMajorVersion = msg.SoftwareMajor;
            _softwareMinorVersion = msg.SoftwareMinor;
            _versionInfoUpdated = true;
        }

        /// <summary>
        /// Writes one circuit. Unless the unit is hardware 1 with software major below 2, it first
        /// sends the enable state and the name, then the main configuration. For example, hardware
        /// 1 with software 1.x skips those two messages, but hardware 1 with software 2.0 sends
        /// them. When the acknowledgement has no error, the circuit is read back into the cache.
        /// Any exception, including a failed version read or a wrong reply type, is logged and
        /// returned as ConnectionError.
        /// </summary>
        public VpxLink.ConfigurationError ConfigureCircuit(CircuitConfiguration config)
        {
            try
            {
                if (this.HardwareVersion != 1 || this.SoftwareMajorVersion >= 2)
                {
                    EnableState enableState = config.Enabled ? EnableState.Enabled : EnableState.Disabled;
                    _link.CircuitEnable(config.Id, enableState);
                    _link.SetCircuitName(config.Id, config.Name);
                }
                Response response = _link.ConfigureCircuit(config);
                // The reply must be a SpecAckMessage; any other type throws InvalidCastException,
                // which the catch below turns into ConnectionError.
                SpecAckMessage ack = (SpecAckMessage)response.ReturnMessage;
                ConfigurationError returnValue = (ConfigurationError)ack.ErrorCode;
                if (returnValue == ConfigurationError.None)
                {
                    Logger.Log(LogLevel.INFO, "saved configuration for " + config.Id);
                    // The cache is refreshed from the device, not from the config that was sent,
                    // so it holds what the unit actually stored.
                    this.UpdateCircuitConfiguration(config.Id);
                }
                return returnValue;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.ERROR, e.ToString());

                return ConfigurationError.ConnectionError;
            }
        }

        /// <summary>
        /// Same send, acknowledge and read-back pattern as ConfigureCircuit. There is no try/catch
        /// here, so link errors and cast failures reach the caller.
        /// </summary>
        public VpxLink.ConfigurationError ConfigureSystem(SystemConfiguration systemConfiguration)
        {
            Response response = _link.ConfigureSystem(systemConfiguration);
            SpecAckMessage ack = (SpecAckMessage)response.ReturnMessage;
            ConfigurationError returnValue = (ConfigurationError)ack.ErrorCode;
            if (returnValue == ConfigurationError.None)
            {
                Logger.Log(LogLevel.INFO, "saved system configuration");
                UpdateSystemConfiguration();
            }
            return returnValue;
        }

        /// <summary>
        /// Exceptions propagate as in ConfigureSystem; on success the wig-wag section of the cache
        /// is replaced by a fresh read.
        /// </summary>
        public VpxLink.ConfigurationError ConfigureWigWag(WigWagConfiguration wigWagConfiguration)
        {
            Response response = _link.ConfigureWigWag(wigWagConfiguration);
            SpecAckMessage ack = (SpecAckMessage)response.ReturnMessage;
            ConfigurationError returnValue = (ConfigurationError)ack.ErrorCode;
            if (returnValue == ConfigurationError.None)
            {
                Logger.Log(LogLevel.INFO, "saved wig-wag configuration");
                UpdateWigWagConfiguration();
            }
            return returnValue;
        }

        public void SetWigWagMode(WigWagMode wigWagMode)
        {
            _link.SetWigWagMode(wigWagMode);
        }

        /// <summary>
        /// On success only the pitch trim section is re-read; exceptions reach the caller.
        /// </summary>
        public VpxLink.ConfigurationError ConfigurePitchTrim(TrimConfiguration trimConfiguration)
        {
            Response response = _link.ConfigurePitchTrim(trimConfiguration);
            SpecAckMessage ack = (SpecAckMessage)response.ReturnMessage;
            ConfigurationError returnValue = (ConfigurationError)ack.ErrorCode;
            if (returnValue == ConfigurationError.None)
            {
                Logger.Log(LogLevel.INFO, "saved pitch trim configuration");
                UpdatePitchTrimConfiguration();
            }
            return returnValue;
        }

        /// <summary>
        /// On success only the roll trim section is re-read, with the Power and Speed handling
        /// described at UpdateRollTrimConfiguration.
        /// </summary>
        public VpxLink.ConfigurationError ConfigureRollTrim(TrimConfiguration trimConfiguration)
        {
            Response response = _link.ConfigureRollTrim(trimConfiguration);
            SpecAckMessage ack = (SpecAckMessage)response.ReturnMessage;
            ConfigurationError returnValue = (ConfigurationError)ack.ErrorCode;
            if (returnValue == ConfigurationError.None)
            {
                Logger.Log(LogLevel.INFO, "saved roll trim configuration");
                UpdateRollTrimConfiguration();
            }
            return returnValue;
        }

        public void MoveTrim(TrimType type, TrimDirection direction)
        {
            _link.MoveTrim(type, direction);
        }

        public void MoveFlaps(FlapDirection direction)
        {
            _link.MoveFlaps(direction);
        }

        /// <summary>
        /// On success the flaps section is re-read, along with the advanced flag values when the
        /// unit supports them.
        /// </summary>
        public VpxLink.ConfigurationError ConfigureFlaps(FlapConfiguration flapsConfiguration)
        {
            Response response = _link.ConfigureFlaps(flapsConfiguration);
            SpecAckMessage ack = (SpecAckMessage)response.ReturnMessage;
            ConfigurationError returnValue = (ConfigurationError)ack.ErrorCode;
            if (returnValue == ConfigurationError.None)
            {
                Logger.Log(LogLevel.INFO, "saved flaps configuration");
                UpdateFlapsConfiguration();
            }
            return returnValue;
        }

        /// <summary>
        /// The four flags go out in one message. On success, UpdateFlapsConfiguration is called,
        /// because that is where the cache's advanced flag values are refreshed.
        /// </summary>
        public VpxLink.ConfigurationError ConfigureAdvancedSettings(bool continuousFlaps, bool flapReflex, bool flapSlowRetract, bool highRpm)
        {
            Response response = _link.ConfigureAdvancedSettings(continuousFlaps, flapReflex, flapSlowRetract, highRpm);
            SpecAckMessage ack = (SpecAckMessage)response.ReturnMessage;
            ConfigurationError returnValue = (ConfigurationError)ack.ErrorCode;
            if (returnValue == ConfigurationError.None)
            {
                Logger.Log(LogLevel.INFO, "saved advanced settings");
                UpdateFlapsConfiguration();
            }
            return returnValue;
        }

        /// <summary>
        /// This method and the three after it pass the request straight to the link; no
        /// acknowledgement is checked and the cache is not updated.
        /// </summary>
        public void ResetTrimFault(TrimType type)
        {
            _link.ClearTrimFault(type);
        }

        public void ResetFlapsFault()
        {
            _link.ClearFlapsFault();
        }

        public void ResetFault(CircuitId id)
        {
            _link.ClearFault(id);
        }

        public void PowerCircuit(CircuitId id, bool power)
        {
            _link.PowerCircuit(id, power);
        }

        /// <summary>
        /// Sends a Version request on every call, without caching; the version properties go
        /// through updateVersionInfo to avoid repeating it.
        /// </summary>
        public VersionMessage GetVersionInfo()
        {
            Response response = _link.Version();
            return (VersionMessage)response.ReturnMessage;
        }

        public void ClearSettings()
        {
            _link.ClearSettings();
        }

        public void SendSimulatedData(ExternalDataMessage msg)
        {
            _link.SendExternalData(msg);
        }

        /// <summary>
        /// Replaces the cached system section with a new object holding only the voltage limit and
        /// secondary alternator values from the reply.
        /// </summary>
        public void UpdateSystemConfiguration()
        {
            Logger.Log(LogLevel.INFO, "downloading system configuration...");
            Response response = _link.GetSystemConfiguration();
            SystemSpecMessage msg = (SystemSpecMessage)response.ReturnMessage;
            SystemConfiguration config = new SystemConfiguration();
            config.VoltageLimit = msg.VoltageLimit;
            config.SecondaryAlternator = msg.SecondaryAlternator;
            _configurationCache.SystemConfiguration = config;
            Logger.Log(LogLevel.INFO, "system configuration downloaded");
        }

        /// <summary>
        /// Refreshes each circuit already in the cache, in list order. An exception from one
        /// circuit stops the loop, so later circuits keep their old values.
        /// </summary>
        public void UpdateCircuitConfigurations()
        {
            List<CircuitConfiguration> configs = _configurationCache.CircuitConfigurations;
            foreach (CircuitConfiguration config in configs)
            {
                UpdateCircuitConfiguration(config.Id);
            }
        }

        /// <summary>
        /// Updates the cached circuit entry in place rather than replacing it. A circuit with no
        /// cache entry makes config null, and the first log line then throws. Breaker value,
        /// current fault and switch id are read for every unit. The enable state and name are read
        /// only when ConfigureCircuit would also write them.
        /// </summary>
        public void UpdateCircuitConfiguration(CircuitId id)
        {
            CircuitConfiguration config = _configurationCache.GetCircuitConfiguration(id);

            Logger.Log(LogLevel.INFO, "downloading configuration for " + id + " with name = " + config.FullDisplayName + "...");
            Response response = _link.GetCircuitConfiguration(id);
            DeviceSpecMessage circuitInfo = (DeviceSpecMessage)response.ReturnMessage;
            config.BreakerValue = circuitInfo.BreakerValue;
            Logger.Log(LogLevel.INFO, "Circuit Breaker Value for " + config.FullDisplayName + " is " + config.BreakerValue);
            config.CurrentFault = circuitInfo.CurrentFault;
            Logger.Log(LogLevel.INFO, "Current Fault Value for " + config.FullDisplayName + " is " + config.CurrentFault);
            config.SwitchId = circuitInfo.SwitchId;
            Logger.Log(LogLevel.INFO, "Switch Id for " + config.FullDisplayName + " is " + config.SwitchId);

            // Exact negation of the test in ConfigureCircuit, so older units skip both the read
            // and the write of enable state and name.
            if (this.HardwareVersion == 1 && this.SoftwareMajorVersion < 2)
            {
                Logger.Log(LogLevel.ERROR, "HardwareVersion = " + this.HardwareVersion + " SoftwareMajorVersion = " + this.SoftwareMajorVersion);
                return;
            }

 
            // Don't write to the device, just query it
            response = _link.CircuitEnable(id, EnableState.Query);
            DeviceEnableMessage enableInfo = (DeviceEnableMessage)response.ReturnMessage;
            // Only Enabled maps to true; Disabled, Query and any other value leave the circuit
            // marked as not enabled.
            config.Enabled = enableInfo.EnableState == EnableState.Enabled ? true : false;
            if (enableInfo.EnableState == EnableState.Enabled)
            {
                Logger.Log(LogLevel.INFO, config.FullDisplayName + " is Enabled");
            }
            else if (enableInfo.EnableState == EnableState.Disabled)
            {
                Logger.Log(LogLevel.INFO, config.FullDisplayName + " is Disabled");
            }
            else if (enableInfo.EnableState == EnableState.Query)
            {
                Logger.Log(LogLevel.INFO, config.FullDisplayName + " is Query");
            }
            else
            {
                Logger.Log(LogLevel.INFO, config.FullDisplayName + " is Unknown");
            }

            response = _link.GetCircuitName(id);
            DeviceNameMessage nameInfo = (DeviceNameMessage)response.ReturnMessage;
            config.Name = nameInfo.Name;

            Logger.Log(LogLevel.INFO, id + " downloaded");

            return;
        }

        /// <summary>
        /// On hardware version 3, circuits A5_5 through A5_11 (by enum order) and A10_1 count as
        /// absent; every circuit exists on other hardware. RestoreSettings skips the same set when
        /// VpxSport is true.
        /// </summary>
        private bool CircuitExists(CircuitId id)
        {
            if (this.HardwareVersion == 3)
            {
                if ((id >= CircuitId.A5_5 && id <= CircuitId.A5_11) ||
                     id == CircuitId.A10_1)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Worked cases: software 1.0 gives false; software 1.1 on hardware 2 gives true; software
        /// 2.0 on hardware 1 gives false, because hardware must be above 1.
        /// </summary>
        private bool AdvancedSettingsSupported()
        {
            // firmware 1.1 or later, on a VP-X Pro or Sport
            return (this.SoftwareMajorVersion > 1 || (this.SoftwareMajorVersion == 1 && this.SoftwareMinorVersion > 0)) && this.HardwareVersion > 1;
        }

        /// <summary>
        /// Replaces the cached wig-wag section with the two devices, warm-up period and speed from
        /// the reply.
        /// </summary>
        public void UpdateWigWagConfiguration()
        {
            Logger.Log(LogLevel.INFO, "downloading wig-wag configuration...");
            Response response = _link.GetWigWagConfiguration();
            WigWagSpecMessage msg = (WigWagSpecMessage)response.ReturnMessage;
            WigWagConfiguration config = new WigWagConfiguration();
            config.Device1 = msg.Device1;
            config.Device2 = msg.Device2;
            config.WarmUpPeriod = msg.WarmUpPeriod;
            config.Speed = msg.Speed;
            _configurationCache.WigWagConfiguration = config;
            Logger.Log(LogLevel.INFO, "wig-wag configuration downloaded");
        }

        /// <summary>
        /// Copies all eight trim fields from the reply, including Power and Speed.
        /// </summary>
        public void UpdatePitchTrimConfiguration()
        {
            Logger.Log(LogLevel.INFO, "downloading pitch trim configuration...");
            Response response = _link.GetPitchTrimConfiguration();
            TrimSpecMessage msg = (TrimSpecMessage)response.ReturnMessage;
            TrimConfiguration config = new TrimConfiguration();
            config.Enabled = msg.Enabled;
            config.Type = msg.Type;
            config.ReversePolarity = msg.ReversePolarity;
            config.UpEndpoint = msg.UpEndpoint;
            config.DownEndpoint = msg.DownEndpoint;
            config.NeutralPoint = msg.NeutralPoint;
            config.Power = msg.Power;
            config.Speed = msg.Speed;
            _configurationCache.PitchTrimConfiguration = config;
            Logger.Log(LogLevel.INFO, "pitch trim configuration downloaded");
        }

        /// <summary>
        /// Copies six fields from the reply, but stores Power and Speed as 0 instead of reading
        /// them. A later save therefore writes 0, which RestoreSettings changes to 90 before
        /// sending.
        /// </summary>
        public void UpdateRollTrimConfiguration()
        {
            Logger.Log(LogLevel.INFO, "downloading roll trim configuration...");
            Response response = _link.GetRollTrimConfiguration();
            TrimSpecMessage msg = (TrimSpecMessage)response.ReturnMessage;
            TrimConfiguration config = new TrimConfiguration();
            config.Enabled = msg.Enabled;
            config.Type = msg.Type;
            config.ReversePolarity = msg.ReversePolarity;
            config.UpEndpoint = msg.UpEndpoint;
            config.DownEndpoint = msg.DownEndpoint;
            config.NeutralPoint = msg.NeutralPoint;
            config.Power = 0;
            config.Speed = 0;
            _configurationCache.RollTrimConfiguration = config;
            Logger.Log(LogLevel.INFO, "roll trim configuration downloaded");
        }

        public void UpdateFlapsConfiguration()
        {
            Logger.Log(LogLevel.INFO, "downloading flaps configuration...");
            Response response = _link.GetFlapsConfiguration();
            FlapSpecMessage msg = (FlapSpecMessage)response.ReturnMessage;
            FlapConfiguration config = new FlapConfiguration();
            config.Enabled = msg.Enabled;
            config.Type = msg.Type;
            config.ReversePolarity = msg.ReversePolarity;
            config.UpEndpoint = msg.UpEndpoint;
            config.MidPoint1 = msg.MidPoint1;
            config.MidPoint2 = msg.MidPoint2;
            config.DownEndpoint = msg.DownEndpoint;
            config.BreakerValue = msg.Breaker;
            config.OverspeedPosition = msg.OverSpeedPosition;
            config.MaxSpeed = msg.MaxSpeed;
            // The reply holds the duration in tenths, so the cache holds a float; for example, a
            // message value of 25 becomes 2.5.
            config.EndDuration = msg.EndDuration / 10f;
            _configurationCache.FlapConfiguration = config;

            // The advanced flags live at the top level of the cache, not inside FlapConfiguration.
            // They are left unchanged on units that do not support them.
            if (this.AdvancedSettingsSupported())
            {
                response = _link.GetAdvancedSettings();
                AdvancedSettingsMessage msg2 = (AdvancedSettingsMessage)response.ReturnMessage;
                _configurationCache.ContinuousFlaps = msg2.ContinuousFlaps;
                _configurationCache.FlapReflex = msg2.FlapReflex;
                _configurationCache.FlapSlowRetract = msg2.FlapSlowRetract;
                _configurationCache.FlapSlowRetractHighRpm = msg2.FlapSlowRetractHighRpm;
                Logger.Log(LogLevel.INFO, "continuous flaps = " + _configurationCache.ContinuousFlaps);
                Logger.Log(LogLevel.INFO, "flap reflex = " + _configurationCache.FlapReflex);
                Logger.Log(LogLevel.INFO, "flaps slow retract = " + _configurationCache.FlapSlowRetract);
                Logger.Log(LogLevel.INFO, "flaps slow retract high rpm = " + _configurationCache.FlapSlowRetractHighRpm);
            }

            Logger.Log(LogLevel.INFO, "flaps configuration downloaded");
        }

        public void UpdateState()
        {
        }

        /// <summary>
        /// Re-reads the flaps, pitch trim, roll trim, system and wig-wag sections from the device
        /// first; circuits are saved as they are in the cache. It then stamps the device versions,
        /// which may cost one Version request, and the executing assembly's version, then
        /// serializes the cache.
        /// </summary>
        public void SaveSettings(Stream stream)
        {
            // but first, update the configuration cache from the VP-X
            Logger.Log(LogLevel.INFO, "syncing settings before save...");
            this.UpdateFlapsConfiguration();
            this.UpdatePitchTrimConfiguration();
            this.UpdateRollTrimConfiguration();
            this.UpdateSystemConfiguration();
            this.UpdateWigWagConfiguration();

            Logger.Log(LogLevel.INFO, "saving settings...");
            _configurationCache.HardwareVersion = this.HardwareVersion;
            _configurationCache.SoftwareMajor = this.SoftwareMajorVersion;
            _configurationCache.SoftwareMinor = this.SoftwareMinorVersion;
            _configurationCache.ConfiguratorVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            _configurationCache.Serialize(stream);
            Logger.Log(LogLevel.INFO, "save settings complete");
        }

        /// <summary>
        /// Reads a configuration file and writes it to the device in a fixed order: circuits,
        /// wig-wag, system, pitch trim, roll trim, flaps, then advanced settings. It stops at the
        /// first section the device rejects, returning false with a message naming that section.
        /// Exceptions from opening or deserializing the file, and from the non-circuit sections,
        /// reach the caller.
        /// </summary>
        public bool RestoreSettings(string settingsFileName, out string message)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(VpxConfiguration));

            // allows deserializing old files that hold values which are no longer used
            serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            serializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // A DTD in the file causes an XmlException instead of being processed, and with no
            // resolver no external resources are fetched while reading.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;

            VpxConfiguration restoredConfiguration;
            // FileMode.Open throws if the file does not exist; the file is closed before any
            // message is sent.
            using (FileStream fileStream = new FileStream(settingsFileName, FileMode.Open))
            using (XmlReader reader = XmlReader.Create(fileStream, readerSettings))
            {
                restoredConfiguration = (VpxConfiguration)serializer.Deserialize(reader);
            }

            ConfigurationError returnValue;

            // work around a bug that caused current fault to be true on alternator
            // and set it to false.
            // we have to give the VP-X a chance to ping, since we are initiating the actions with a bunch of messages
            List<CircuitConfiguration> circuitConfigurations = restoredConfiguration.CircuitConfigurations;
            foreach (CircuitConfiguration circuitConfiguration in circuitConfigurations)
            {
                // Adds 100 ms per circuit in the file, so 30 circuits add at least three seconds
                // to the restore.
                System.Threading.Thread.Sleep(100);

                try
                {
                    // Changes only the deserialized object, so the file itself is left as it was.
                    if (circuitConfiguration.Id == CircuitId.Alternator && circuitConfiguration.CurrentFault == true)
                    {
                        circuitConfiguration.CurrentFault = false;
                        Logger.Log(LogLevel.INFO, "Attempt to set Alternator Current Fault to on was prevented");
                    }

                    // VpxSport reads HardwareVersion, which can send a Version request the first
                    // time. Skipped circuits raise no progress event.
                    if (this.VpxSport)
                    {
                        if ((circuitConfiguration.Id >= CircuitId.A5_5 && circuitConfiguration.Id <= CircuitId.A5_11) || 
                             circuitConfiguration.Id == CircuitId.A10_1)
                        {
                            Logger.Log(LogLevel.INFO, "VP-X Sport -- skipping circuit " + circuitConfiguration.Id);
                            continue;
                        }
                    }

                    // ConfigureCircuit catches its own exceptions and returns ConnectionError, so
                    // a link failure here ends the whole restore through the check below.
                    returnValue = this.ConfigureCircuit(circuitConfiguration);

                    if (returnValue != ConfigurationError.None)
                    {
                        message = "circuit " + circuitConfiguration.Id + " configuration error: " + returnValue.ToString();
                        return false;
                    }
                    // Raised after the circuit has been written, so the text names the circuit
                    // that has just been done.
                    updateRestoreSettingsProgress("Configuring " + circuitConfiguration.Id + "...");
                }
                catch (Exception e)
                {
                    Logger.Log(LogLevel.ERROR, "restore settings failed with exception " + e.ToString());
                    // For exceptions outside ConfigureCircuit, this shows a blocking dialog and
                    // then moves on to the next circuit rather than ending the restore.
                    MessageBox.Show(e.ToString());
                }
            }

            returnValue = this.ConfigureWigWag(restoredConfiguration.WigWagConfiguration);
            if (returnValue != ConfigurationError.None)
            {
                message = "wig-wag configuration error: " + returnValue.ToString();
                return false;
            }
            updateRestoreSettingsProgress("Configuring wig-wag settings...");

            if (this.VpxSport)
            {
                // user cannot restore a 28V system config for VP-X sport
                restoredConfiguration.SystemConfiguration.VoltageLimit = SystemVoltageLimit.Volts16;
            }

            // On a Sport unit the voltage limit has just been forced to 16 V, so the value in the
            // file is never sent.
            returnValue = this.ConfigureSystem(restoredConfiguration.SystemConfiguration);
            if (returnValue != ConfigurationError.None)
            {
                message = "system configuration error: " + returnValue.ToString();
                return false;
            }
            updateRestoreSettingsProgress("Configuring system settings...");

            returnValue = this.ConfigurePitchTrim(restoredConfiguration.PitchTrimConfiguration);
            if (returnValue != ConfigurationError.None)
            {
                message = "pitch trim configuration error: " + returnValue.ToString();
                return false;
            }
            updateRestoreSettingsProgress("Configuring pitch trim settings...");

            // work around an invalid power setting which caused restore to fail
            if (restoredConfiguration.RollTrimConfiguration.Power == 0)
            {
                // For example, a file saved from this class holds roll trim Power 0, because
                // UpdateRollTrimConfiguration stores 0, and it is sent as 90.
                restoredConfiguration.RollTrimConfiguration.Power = 90;
            }
            returnValue = this.ConfigureRollTrim(restoredConfiguration.RollTrimConfiguration);
            if (returnValue != ConfigurationError.None)
            {
                message = "roll trim configuration error: " + returnValue.ToString();
                return false;
            }
            updateRestoreSettingsProgress("Configuring roll trim...");


            returnValue = this.ConfigureFlaps(restoredConfiguration.FlapConfiguration);
            if (returnValue != ConfigurationError.None)
            {
                message = "flap configuration error: " + returnValue.ToString();
                return false;
            }
            updateRestoreSettingsProgress("Configuring flap settings...");

            // Without support, the file's advanced flags are not sent, though the progress event
            // below is still raised.
            if (this.AdvancedSettingsSupported())
            {
                Logger.Log(LogLevel.INFO, "advanced settings flap slow retract = " + restoredConfiguration.FlapSlowRetract);
                Logger.Log(LogLevel.INFO, "advanced settings flap slow retract high rpm = " + restoredConfiguration.FlapSlowRetractHighRpm);


                returnValue = this.ConfigureAdvancedSettings(
                    restoredConfiguration.ContinuousFlaps, restoredConfiguration.FlapReflex, restoredConfiguration.FlapSlowRetract, restoredConfiguration.FlapSlowRetractHighRpm);
                if (returnValue != ConfigurationError.None)
                {
                    message = "advanced settings configuration error: " + returnValue.ToString();
                    return false;
                }
            }
            updateRestoreSettingsProgress("Configuring advanced settings...");

            message = "restore successful";
            return true;
        }

        /// <summary>
        /// Invokes the handlers on the calling thread, so a handler that updates a form runs on
        /// whatever thread called RestoreSettings.
        /// </summary>
        private void updateRestoreSettingsProgress(string message)
        {
            if (this.RestoreSettingsProgress != null)
            {
                this.RestoreSettingsProgress(this, message);
            }
        }

        /// <summary>
        /// Only logs the node, so the deserializer skips unknown elements instead of failing.
        /// </summary>
        private void serializer_UnknownNode(Object sender, XmlNodeEventArgs e)
        {
           Logger.Log(LogLevel.DEBUG, "Unknown Node:" +   e.Name + "\t" + e.Text);
        }

        /// <summary>
        /// Only logs the attribute name and value; deserialization continues.
        /// </summary>
        private void serializer_UnknownAttribute(Object sender, XmlAttributeEventArgs e)
        {
            XmlAttribute attr = e.Attr;
            Logger.Log(LogLevel.DEBUG, "Unknown attribute " + attr.Name + "='" + attr.Value + "'");

        }

        /// <summary>
        /// The getter reads the device hardware version, and 3 means Sport. The setter only writes
        /// the cache's Sport flag, which the getter never reads.
        /// </summary>
        public bool VpxSport
        {
            get { return (this.HardwareVersion == 3); } 
            set { _configurationCache.Sport = value; } 
        }

        /// <summary>
        /// This accessor and those below it forward to the link on every read, so what they return
        /// depends entirely on the link's current data.
        /// </summary>
        public ExternalDataMessage ExternalData
        {
            get { return _link.ExternalData(); }
        }

        public FlapTrimStatusMessage FlapTrimStatus
        {
            get { return _link.FlapTrimStatus(); }
        }

        public SystemStatusMessage SystemStatus
        {
            get { return _link.SystemStatus(); }
        }

        public DeviceStatusMessage DeviceStatus
        {
            get { return _link.DeviceStatus(); }
        }
        
        public FaultStatusMessage FaultStatus
        {
            get { return _link.FaultStatus(); }
        }
    }
}
