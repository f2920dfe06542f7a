using System;
using VpxLink.Configuration;
using VpxLink.Link;
using VpxLink.Message;
using VpxLink.Port;

namespace VpxLink.Link
{
    /// <summary>
    /// Representation of a controller interface using the VpxLink message format 
    /// to communicate with the controller.
    /// </summary>
    public class VpxLink : IVpxLink
    {
        /// <summary>
        /// All requests and commands go through this one link.
        /// </summary>
        private MessageLink _link;

        /// <param name="link">MessageLink to use to send messages
        /// 
        /// </param>
        public VpxLink(MessageLink link)
        {
            _link = link;
        }

        /// <summary> Gets the underlying MessageLink.  This is useful for debugging 
        /// purposes, but it is highly discouraged for regulare use.
        /// </summary>
        /// <returns> MessageLink
        /// </returns>
        public MessageLink MessageLink()
        {
            return _link;
        }

        /// <summary>Gets the underlying port being used. This is useful for debugging 
        /// purposes, but it is highly discouraged for regular use.
        /// </summary>
        /// <returns> IPort
        /// </returns>
        public IPort Port()
        {
            return _link.Port;
        }

        /// <summary> Initializes the link.  Attempts to establish communication with the 
        /// controller.
        /// </summary>
        public void Connect()
        {
            // If run throws, the link is stopped so a partial start does not stay running. The
            // exception is rethrown.
            try
            {
                _link.run();
            }
            catch (Exception e)
            {
                _link.stop();
                throw e;
            }
        }

        /// <summary> Closes down the active link to the controller.</summary>
        public void Disconnect()
        {
            _link.stop();
        }

        /// <summary> Determines if the VpxControl driver is currently connected.</summary>
        /// <returns> True if the driver is connected.</returns>
        public bool Connected()
        {
            // This reports whether a message has been received, not whether the port is open.
            return _link.messageReceived();
        }

        /// <summary> Gets the link statistics.</summary>
        /// <returns> The link statistics.</returns>
        public LinkStats Stats
        {
            get
            {
                return _link.Stats;
            }
        }

        /// <summary> Gets the link statistics.</summary>
        /// <returns> The link statistics.</returns>
        public LinkStats LinkStats()
        {
            return Stats;
        }

        /// <summary> Pings the connected controller</summary>
        /// <returns> Response object containing a response code in the event of a failed ping
        /// </returns>
        public Response Ping()
        {
            PingMessage msg = new PingMessage();
            int seqId = _link.send(msg);
            // Request methods pair the reply with the request through the sequence number send
            // returns, plus the expected reply type.
            return new Response(_link.receive(seqId, msg.GetType()));
        }

        /// <summary> Gets the version of the connected controller.
        /// </summary>
        /// <returns> Response object containing the response code and the version number being returned in the body
        /// </returns>
        public Response Version()
        {
            VersionMessage msg = new VersionMessage();
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, msg.GetType()));
        }

        /// <summary> Configures the given circuit with the given configuration.</summary>
        /// <param name="configuration"> The circuit configuration.
        /// </param>
        /// <returns> Response object containing the response code</returns>
        public Response ConfigureCircuit(CircuitConfiguration configuration)
        {
            // The configuration's name and enabled state are not part of this message.
            DeviceSpecMessage msg = new DeviceSpecMessage(EndPointType.ControlUnit, configuration.Id, configuration.BreakerValue, configuration.SwitchId, configuration.CurrentFault);
            int seqId = _link.send(msg);
            // A configure request is answered by a SpecAckMessage, not by an echo of the spec.
            return new Response(_link.receive(seqId, typeof(SpecAckMessage)));
        }

        /// <summary> Gets the configuration for the circuit with the given id.</summary>
        /// <returns> Response object containing the response code and the configuration in the body
        /// </returns>
        public Response GetCircuitConfiguration(CircuitId circuitId)
        {
            DeviceSpecQueryMessage msg = new DeviceSpecQueryMessage(EndPointType.ControlUnit, circuitId);
            int seqId = _link.send(msg);
            // The query is answered with a full DeviceSpecMessage.
            return new Response(_link.receive(seqId, typeof(DeviceSpecMessage)));
        }

        /// <summary> Enables or disables a circuit.</summary>
        /// <param name="id"> The id of the circuit
        /// </param>
        /// <param name="enableState"> The enable state to set, or Query to read the current state
        /// </param>
        /// <returns> The response.
        /// </returns>
        public Response CircuitEnable(CircuitId id, EnableState enableState)
        {
            // Query reads the state and waits for the reply. Any other state is sent without
            // waiting.
            if (enableState == EnableState.Query)
            {
                return CircuitEnableQuery(id);
            }
            DeviceEnableMessage msg = new DeviceEnableMessage();
            msg.CircuitId = id;
            msg.EnableState = enableState;
            _link.send(msg);

            // No reply is awaited, so this Response carries no code from the controller.
            return new Response(null);
        }

        /// <summary> Queries the status of a circuit</summary>
        /// <param name="id"> The id of the circuit
        /// </param>
        /// <returns> The response.
        /// </returns>
        public Response CircuitEnableQuery(CircuitId id)
        {
            DeviceEnableMessage msg = new DeviceEnableMessage();
            msg.CircuitId = id;
            msg.EnableState = EnableState.Query;
            int seqId = _link.send(msg);
            // The reply comes back as the same message type that was sent.
            return new Response(_link.receive(seqId, msg.GetType()));
        }

        /// <summary> Sets the name of a circuit.</summary>
        /// <param name="id"> The id of the circuit
        /// </param>
        /// <param name="name"> The name of the circuit
        /// @return Response with the response code.
        /// </param>
        public Response SetCircuitName(CircuitId id, System.String name)
        {
            DeviceNameMessage msg = new DeviceNameMessage();
            msg.CircuitId = id;
            msg.Name = name;
            // Sent without waiting; Response(null) carries no code from the controller.
            _link.send(msg);
            return new Response(null);
        }

        /// <summary> Gets the name of a circuit.</summary>
        /// <param name="id"> The id of the circuit
        /// </param>
        /// <returns> Response object containing the response code and the name in the body
        /// </returns>
        public Response GetCircuitName(CircuitId id)
        {
            DeviceNameQueryMessage msg = new DeviceNameQueryMessage();
            // This query sets Id rather than CircuitId, and the reply arrives as a
            // DeviceNameMessage.
            msg.Id = id;
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(DeviceNameMessage)));
        }

        /// <summary> Configures the system specifications such as the voltage limits.</summary>
        /// <param name="system"> The system configuration.
        /// </param>
        /// <returns> Response object containing the response code</returns>
        public Response ConfigureSystem(SystemConfiguration system)
        {
            // Only the voltage limit and secondary alternator are sent.
            SystemSpecMessage msg = new SystemSpecMessage(EndPointType.ControlUnit, system.VoltageLimit, system.SecondaryAlternator);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(SpecAckMessage)));
        }

        /// <summary> Gets the current system configuration</summary>
        /// <returns> Response object containing the response code and the system configuration in the body
        /// </returns>
        public Response GetSystemConfiguration()
        {
            // System, wig-wag, trim and flaps settings are read with the same query message,
            // selected by a CircuitId value.
            DeviceSpecQueryMessage msg = new DeviceSpecQueryMessage(EndPointType.ControlUnit, CircuitId.SystemSpec);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(SystemSpecMessage)));
        }

        /// <summary> Configures the wigwag settings such as the warm up period and speed.</summary>
        /// <param name="wigWagConfig"> The wigwag configuration
        /// </param>
        /// <returns> Response object containing the response code</returns>
        public Response ConfigureWigWag(WigWagConfiguration wigWagConfig)
        {
            WigWagSpecMessage msg = new WigWagSpecMessage(EndPointType.ControlUnit, wigWagConfig.Device1, wigWagConfig.Device2, wigWagConfig.WarmUpPeriod, wigWagConfig.Speed);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(SpecAckMessage)));
        }

        /// <summary> Gets the current wigwag configuration</summary>
        /// <returns> Response object containing the response code and the wigwag configuration in the body
        /// </returns>
        public Response GetWigWagConfiguration()
        {
            DeviceSpecQueryMessage msg = new DeviceSpecQueryMessage(EndPointType.ControlUnit, CircuitId.WigWagSpec);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(WigWagSpecMessage)));
        }

        /// <summary> Sets the wigwag mode to auto or manual.</summary>
        /// <param name="wigWagMode"> WigWagMode.Auto or WigWagMode.Manual
        /// </param>
        /// <returns> Response object containing the response code
        /// </returns>
        public Response SetWigWagMode(WigWagMode wigWagMode)
        {
            WigWagModeMessage msg = new WigWagModeMessage();
            msg.WigWagMode = wigWagMode;
            // Sent without waiting for a reply.
            _link.send(msg);
            return new Response(null);
        }

        /// <summary> Gets the current pitch trim configuration</summary>
        /// <returns> Response object containing the response code and the pitch trim configuration in the body
        /// </returns>        
        public Response GetPitchTrimConfiguration()
        {
            // Pitch and roll queries are both answered by a TrimSpecMessage.
            DeviceSpecQueryMessage msg = new DeviceSpecQueryMessage(EndPointType.ControlUnit, CircuitId.PitchTrim);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(TrimSpecMessage)));
        }

        /// <summary> Configures the pitch trim settings such as up/down endpoints, speed, etc.</summary>
        /// <param name="trimConfiguration">
        /// Trim configuration
        /// </param>
        /// <returns> Response object containing the response code</returns>
        public Response ConfigurePitchTrim(TrimConfiguration trimConfiguration)
        {
            // TrimType.Pitch selects which trim receives these settings. ConfigureRollTrim builds
            // the same message with TrimType.Roll.
            TrimSpecMessage msg = new TrimSpecMessage(EndPointType.ControlUnit, TrimType.Pitch, trimConfiguration.Enabled,
                trimConfiguration.ReversePolarity, trimConfiguration.UpEndpoint, trimConfiguration.DownEndpoint, trimConfiguration.NeutralPoint,
                trimConfiguration.Power, trimConfiguration.Speed);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(SpecAckMessage)));
        }

        /// <summary> Gets the current roll trim configuration</summary>
        /// <returns> Response object containing the response code and the roll trim configuration in the body
        /// </returns>        
        public Response GetRollTrimConfiguration()
        {
            DeviceSpecQueryMessage msg = new DeviceSpecQueryMessage(EndPointType.ControlUnit, CircuitId.RollTrim);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(TrimSpecMessage)));
        }

        /// <summary> Configures the roll trim settings such as up/down endpoints, speed, etc.</summary>
        /// <param name="trimConfiguration">
        /// Trim configuration
        /// </param>
        /// <returns> Response object containing the response code</returns>
        public Response ConfigureRollTrim(TrimConfiguration trimConfiguration)
        {
            TrimSpecMessage msg = new TrimSpecMessage(EndPointType.ControlUnit, TrimType.Roll, trimConfiguration.Enabled,
                trimConfiguration.ReversePolarity, trimConfiguration.UpEndpoint, trimConfiguration.DownEndpoint, trimConfiguration.NeutralPoint,
                trimConfiguration.Power, trimConfiguration.Speed);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(SpecAckMessage)));
        }

        /// <summary> Gets the current flaps configuration</summary>
        /// <returns> Response object containing the response code and the flaps configuration in the body
        /// </returns>
        public Response GetFlapsConfiguration()
        {
            DeviceSpecQueryMessage msg = new DeviceSpecQueryMessage(EndPointType.ControlUnit, CircuitId.Flaps);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(FlapSpecMessage)));
        }

        public Response ConfigureAdvancedSettings(bool continuousFlaps, bool flapReflex, bool flapSlowRetract,bool highRpm)
        {
            // The write passes false as the second argument. GetAdvancedSettings passes true for
            // the read.
            AdvancedSettingsMessage msg = new AdvancedSettingsMessage(EndPointType.ControlUnit, false, continuousFlaps, flapReflex, flapSlowRetract, highRpm);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(SpecAckMessage)));
        }

        public Response GetAdvancedSettings()
        {
            // The four flags sent with the read are all false.
            AdvancedSettingsMessage msg = new AdvancedSettingsMessage(EndPointType.ControlUnit, true, false, false, false, false);
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(AdvancedSettingsMessage)));
        }
        /// <summary> Configures the flaps circuit settings such as voltage, endpoints, etc.</summary>
        /// <param name="flapsConfiguration"> The flaps configuration
        /// </param>
        /// <returns> Response object containing the response code
        /// </returns>
        public Response ConfigureFlaps(FlapConfiguration flapsConfiguration)
        {
            // EndDuration is sent in tenths. Math.Round keeps one decimal and the int cast drops
            // the rest, so 1.57 becomes 15 and 2.0 becomes 20.
            FlapSpecMessage msg = new FlapSpecMessage(EndPointType.ControlUnit, flapsConfiguration.Type, flapsConfiguration.Enabled,
                flapsConfiguration.ReversePolarity, flapsConfiguration.UpEndpoint, flapsConfiguration.DownEndpoint, flapsConfiguration.MidPoint1,
                flapsConfiguration.MidPoint2, flapsConfiguration.BreakerValue, flapsConfiguration.OverspeedPosition,
                flapsConfiguration.MaxSpeed, (int)Math.Round(flapsConfiguration.EndDuration*10,1));
            int seqId = _link.send(msg);
            return new Response(_link.receive(seqId, typeof(SpecAckMessage)));
        }

        /// <summary> Moves the trim in the up or down direction. Momentary trim requires 
        /// you send this command a minimum of every 250ms to keep trim powered.  
        /// Position trim will go to the up/down endpoint at the pace you set 
        /// it.  This function has a fire-and-forget philosophy and will not wait for a 
        /// response.  Polling flap trim status to see when the desired trim position
        /// has been achieved is recommended.
        /// 
        /// </summary>
        /// <param name="type">trim type
        /// </param>
        /// <param name="direction">TrimDirection up or down
        /// </param>
        public void MoveTrim(TrimType type, TrimDirection direction)
        {
            TrimMoveMessage msg = new TrimMoveMessage(EndPointType.ControlUnit, type, true, direction);
            // Sent without waiting. Momentary trim stays powered only while this keeps being
            // resent.
            _link.send(msg);
        }

        /// <summary>  Moves the flaps in the up or down direction. Momentary flaps requires 
        /// you send this command a minimum of every 250ms to keep flaps powered.  
        /// Position flaps will go to the up/down endpoint at the pace you set 
        /// it.  This function has a fire-and-forget philosophy and will not wait for a 
        /// response.  Polling flap trim status to see when the desired position
        /// has been achieved is recommended.
        /// 
        /// </summary>
        /// <param name="direction">flap direction up or down
        /// </param>
        public void MoveFlaps(FlapDirection direction)
        {
            FlapMoveMessage msg = new FlapMoveMessage(EndPointType.ControlUnit, true, direction);
            _link.send(msg);
        }

        /// <summary> Clears the fault on a breakered circuit.</summary>
        /// <param name="id"> The id of the circuit.
        /// </param>
        public void ClearFault(CircuitId id)
        {
            // Fault clears are sent without waiting for a reply.
            DeviceClearMessage msg = new DeviceClearMessage(EndPointType.ControlUnit, id);
            _link.send(msg);
        }

        /// <summary> Clears the fault on a trim circuit.</summary>
        /// <param name="type">trim type
        /// </param>
        public void ClearTrimFault(TrimType type)
        {
            // Any trim type other than Roll clears the pitch trim fault.
            CircuitId id = CircuitId.PitchTrim;
            if (type == TrimType.Roll)
            {
                id = CircuitId.RollTrim;
            }
            DeviceClearMessage msg = new DeviceClearMessage(EndPointType.ControlUnit, id);
            _link.send(msg);
        }

        /// <summary> Clears the fault on a flaps circuit.</summary>
        public void ClearFlapsFault()
        {
            CircuitId id = CircuitId.Flaps;
            DeviceClearMessage msg = new DeviceClearMessage(EndPointType.ControlUnit, id);
            _link.send(msg);
        }

        /// <summary> Powers a circuit on a particular controller. This effectively 
        /// bypasses the break on a circuit if there is one.  If the fault 
        /// presists the breaker will pop.  Trim commands will only
        /// power the trim for 5 seconds at a time.</summary>
        /// <param name="id"> The id of the circuit
        /// </param>
        /// <param name="power"> True to power, false to stop power
        /// </param>
        public void PowerCircuit(CircuitId id, bool power)
        {
            DevicePowerMessage msg = new DevicePowerMessage(EndPointType.ControlUnit, id, power);
            // Sent without waiting for a reply.
            _link.send(msg);
        }

        /// <summary> Clears all settings on the connected controller back to its factory 
        /// state.</summary>
        /// <returns> Response with the response code.
        /// </returns>
        public Response ClearSettings()
        {
            EepromEraseMessage msg = new EepromEraseMessage(EndPointType.ControlUnit, 0);
            int seqId = _link.send(msg);
            // This is the only request here that passes a third argument (10) to receive.
            return new Response(_link.receive(seqId, msg.GetType(), 10));
        }

        /// <summary> Sends data to the external data aggregator.  This is ignored if there is
        /// no external data aggregator on the bus.
        /// </summary>
        /// <param name="msg">External data message
        /// </param>
        public void SendExternalData(ExternalDataMessage msg)
        {
            // Sent without waiting for a reply.
            _link.send(msg);
        }

        /// <summary> Gets the most recent system status message.</summary>
        /// <returns> SystemStatusMessage
        /// </returns>
        public SystemStatusMessage SystemStatus()
        {
            // The status getters send nothing. They return the latest message of that kind held by
            // the link.
            return _link.SystemStatus;
        }

        /// <summary> Gets the most recent device status message.</summary>
        /// <returns> DeviceStatusMessage</returns>
        public DeviceStatusMessage DeviceStatus()
        {
            return _link.DeviceStatus;
        }

        /// <summary> Gets the most recent fault status message.</summary>
        /// <returns> FaultStatusMessage
        /// </returns>
        public FaultStatusMessage FaultStatus()
        {
            return _link.FaultStatus;
        }

        /// <summary>Gets the most recent flap trim status message.</summary>
        /// <returns> FlapTrimStatusMessage
        /// </returns>
        public FlapTrimStatusMessage FlapTrimStatus()
        {
            return _link.FlapTrimStatus;
        }

        /// <summary> Gets the last external data message received.</summary>
        /// <returns> The external data message.
        /// </returns>
        public ExternalDataMessage ExternalData()
        {
            return _link.ExternalData;
        }
    }
}
