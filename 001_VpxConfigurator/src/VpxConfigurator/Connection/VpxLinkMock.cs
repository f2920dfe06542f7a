/*
 * Implements IVpxLink in memory. Each configure call stores its settings in one VpxConfiguration
 * and returns a Response that wraps a SpecAckMessage tagged with that circuit or spec id. Each get
 * call rebuilds the matching spec message from that same stored object, so a value written is the
 * value read back. Connected reports a flag that only Connect and Disconnect change. Trim, flap,
 * fault, power and external-data commands print a line to the console, and status calls hand back
 * message objects held in fields.
 */
using System;
using VpxLink;
using VpxLink.Link;
using VpxLink.Configuration;
using VpxLink.Message;
using VpxConfigurator.Configuration;
using VpxConfigurator.State;

namespace VpxConfigurator.Connection
{
	/// <summary>
	/// Simulated vpx link
	/// </summary>
	public class VpxLinkMock : IVpxLink
	{
		private VpxState _state;
		/// <summary>
		/// This is the single store behind every configure and get call: circuits, system, wig-wag,
		/// pitch and roll trim, flaps and the advanced flags all live here.
		/// </summary>
		private VpxConfiguration _configuration;
		private WigWagMode _wigWagMode;
		/// <summary>
		/// Starts false and is changed only by Connect and Disconnect.
		/// </summary>
		private bool _isConnected = false;
		/// <summary>
		/// The status objects are created once with the instance, and nothing in this class assigns
		/// these fields again, so each status call returns whatever its field still holds.
		/// </summary>
		private SystemStatusMessage _systemStatus = new SystemStatusMessage();
		private DeviceStatusMessage _deviceStatus = new DeviceStatusMessage();
		private FaultStatusMessage _faultStatus = new FaultStatusMessage();
		private FlapTrimStatusMessage _flapTrimStatus = new FlapTrimStatusMessage();
		private ExternalDataMessage _externalData = new ExternalDataMessage();
		private LinkStats _stats = new LinkStats();

		public VpxLinkMock()
		{
			_state = new VpxConfigurator.State.VpxState();
			_configuration = new VpxConfigurator.Configuration.VpxConfiguration();
			// Default circuits go in first, so setCircuitDefaults applies its Flaps and Starter
			// settings after them.
			_configuration.ConfigureDefaultCircuits();
			setCircuitDefaults();
		}

        public MessageLink MessageLink()
        {
            // There is no underlying message link or port here, so callers receive null from this
            // method and from Port.
            return null;
        }

        public IPort Port()
        {
            return null;
        }

        public LinkStats LinkStats()
        {
        	return _stats;
        }
		
		/// <summary>
		/// One CircuitConfiguration object is filled for Flaps (breaker 5, always-on switch, no
		/// current fault) and submitted. Only Id and BreakerValue are then changed before it is
		/// submitted again, so Starter is sent with breaker 2 and the switch and fault values left
		/// over from Flaps.
		/// </summary>
		private void setCircuitDefaults()
		{
			CircuitConfiguration config = new CircuitConfiguration();
			config.Id = CircuitId.Flaps;
			config.BreakerValue = 5;
			config.SwitchId = SwitchId.AlwaysOn;
			config.CurrentFault = false;
			_configuration.ConfigureCircuit(config);

			config.Id = CircuitId.Starter;
			config.BreakerValue = 2;
			_configuration.ConfigureCircuit(config);
		}

		public void Connect()
		{
			_isConnected = true;
		}

		public void Disconnect()
		{
			_isConnected = false;
		}

		public bool Connected()
		{
			return _isConnected;
		}
		
		public Response Ping()
		{
			PingMessage ping = new PingMessage(EndPointType.Unknown,1);
			Response r = new Response(ping);
			return r;
		}
		
		public Response Version()
		{
			// The reply uses fixed numbers that do not come from any stored state.
			VersionMessage v = new VersionMessage(EndPointType.Unknown,2,1,1);
			Response r = new Response(v);
			return r;
		}

		public Response ConfigureCircuit(CircuitConfiguration configuration)
		{
			_configuration.ConfigureCircuit(configuration);
			// The acknowledgement carries the configured circuit's own id and a constant 0.
			SpecAckMessage msg = new SpecAckMessage(EndPointType.Unknown,configuration.Id,0);
			Response r = new Response(msg);
			return r;
		}

		public Response GetCircuitConfiguration(CircuitId id)
		{
			// The reply is read back from the store, so it reflects the latest ConfigureCircuit or
			// default setup for this id.
			CircuitConfiguration c = _configuration.GetCircuitConfiguration(id);
			DeviceSpecMessage m = new DeviceSpecMessage( EndPointType.Unknown, c.Id, c.BreakerValue, c.SwitchId, c.CurrentFault );
			Response r = new Response(m);
			return r;
		}

		public Response CircuitEnable(CircuitId id, EnableState enableState)
		{
			CircuitConfiguration c = _configuration.GetCircuitConfiguration(id);
			// Query leaves Enabled untouched and only reports it, while any other state writes it.
			// For example, Disabled sets Enabled to false and the reply carries
			// EnableState.Disabled, and a later Query still answers Disabled.
			if(enableState != EnableState.Query) c.Enabled = (enableState == EnableState.Enabled) ? true : false;
			DeviceEnableMessage m = new DeviceEnableMessage( EndPointType.Unknown, c.Id, (c.Enabled == true) ? EnableState.Enabled : EnableState.Disabled );
			Response r = new Response(m);
			return r;
		}
		
		public Response SetCircuitName(CircuitId id, string name)
		{
			CircuitConfiguration c = _configuration.GetCircuitConfiguration(id);
			c.Name = name;

			// The name is stored, but the reply carries no message; GetCircuitName is how the name
			// comes back.
			Response r = new Response( null );
			return r;
		}
		
		public Response GetCircuitName(CircuitId id)
		{
			CircuitConfiguration c = _configuration.GetCircuitConfiguration(id);
			
			Response r = new Response( new DeviceNameMessage { CircuitId = id, Name = c.Name } );
			return r;
		}

		public Response ConfigureSystem( SystemConfiguration systemConfiguration )
		{
			// The whole stored system configuration is replaced by the argument rather than merged
			// with it.
			_configuration.SystemConfiguration = systemConfiguration;
			Response r = new Response(new SpecAckMessage(EndPointType.Unknown,CircuitId.SystemSpec,0));
			return r;
		}

		public Response GetSystemConfiguration()
		{
			// The reply is built from just VoltageLimit and SecondaryAlternator.
			Response r = new Response(new SystemSpecMessage(EndPointType.Unknown,_configuration.SystemConfiguration.VoltageLimit,_configuration.SystemConfiguration.SecondaryAlternator));
			return r;
		}

		public Response ConfigureWigWag( WigWagConfiguration wigWagConfiguration )
		{
			_configuration.WigWagConfiguration = wigWagConfiguration;
			Response r = new Response(new SpecAckMessage(EndPointType.Unknown,CircuitId.WigWagSpec,0));			
			return r;
		}

		public Response GetWigWagConfiguration()
		{
			Response r = new Response(new WigWagSpecMessage(EndPointType.Unknown,_configuration.WigWagConfiguration.Device1,_configuration.WigWagConfiguration.Device2,_configuration.WigWagConfiguration.WarmUpPeriod,_configuration.WigWagConfiguration.Speed));
			return r;
		}
		
		public Response ConfigurePitchTrim( TrimConfiguration pitchTrimConfiguration )
		{
			// Pitch and roll trim are kept as separate TrimConfiguration entries and acknowledged
			// under their own ids, PitchTrim and RollTrim.
			_configuration.PitchTrimConfiguration = pitchTrimConfiguration;
			Response r = new Response(new SpecAckMessage(EndPointType.Unknown,CircuitId.PitchTrim,0));			
			return r;
		}

		public Response GetPitchTrimConfiguration()
		{
			Response r = new Response(new TrimSpecMessage(EndPointType.Unknown,_configuration.PitchTrimConfiguration.Type,_configuration.PitchTrimConfiguration.Enabled,
			                                              _configuration.PitchTrimConfiguration.ReversePolarity, _configuration.PitchTrimConfiguration.UpEndpoint,
			                                              _configuration.PitchTrimConfiguration.DownEndpoint,_configuration.PitchTrimConfiguration.NeutralPoint,
			                                              _configuration.PitchTrimConfiguration.Power,_configuration.PitchTrimConfiguration.Speed ));
			return r;
		}
		
		public Response ConfigureRollTrim( TrimConfiguration rollTrimConfiguration )
		{
			_configuration.RollTrimConfiguration = rollTrimConfiguration;
			Response r = new Response(new SpecAckMessage(EndPointType.Unknown,CircuitId.RollTrim,0));			
			return r;
		}

		public Response GetRollTrimConfiguration()
		{
			Response r = new Response(new TrimSpecMessage(EndPointType.Unknown,_configuration.RollTrimConfiguration.Type,_configuration.RollTrimConfiguration.Enabled,
			                                              _configuration.RollTrimConfiguration.ReversePolarity, _configuration.RollTrimConfiguration.UpEndpoint,
			                                              _configuration.RollTrimConfiguration.DownEndpoint,_configuration.RollTrimConfiguration.NeutralPoint,
			                                              _configuration.RollTrimConfiguration.Power,_configuration.RollTrimConfiguration.Speed ));
			return r;
		}

		public Response ConfigureFlaps( FlapConfiguration flapsConfiguration )
		{
			_configuration.FlapConfiguration = flapsConfiguration;
			Response r = new Response(new SpecAckMessage(EndPointType.Unknown,CircuitId.Flaps,0));			
			return r;
		}

		public Response GetFlapsConfiguration()
		{
			// EndDuration is scaled by 10 and cast to int, which truncates. For example, 1.25
			// becomes 12.5 and is sent as 12, so fractions finer than a tenth are dropped.
			Response r = new Response(new FlapSpecMessage(EndPointType.Unknown, _configuration.FlapConfiguration.Type, _configuration.FlapConfiguration.Enabled,
			                                              _configuration.FlapConfiguration.ReversePolarity, _configuration.FlapConfiguration.UpEndpoint,
			                                              _configuration.FlapConfiguration.DownEndpoint, _configuration.FlapConfiguration.MidPoint1,
			                                              _configuration.FlapConfiguration.MidPoint2, _configuration.FlapConfiguration.BreakerValue, 
			                                              _configuration.FlapConfiguration.OverspeedPosition,
			                                              _configuration.FlapConfiguration.MaxSpeed, (int)(_configuration.FlapConfiguration.EndDuration * 10.0f)));
			return r;
		}

		public Response ConfigureAdvancedSettings(bool continuousFlaps, bool flapReflex, bool flapSlowRetract, bool highRpm)
		{
			// Each flag goes to its own configuration field, and all four are acknowledged
			// together under AdvancedSettingsSpec.
			_configuration.ContinuousFlaps = continuousFlaps;
			_configuration.FlapReflex = flapReflex;
			_configuration.FlapSlowRetract = flapSlowRetract;
			_configuration.FlapSlowRetractHighRpm = highRpm;
			Response r = new Response(new SpecAckMessage(EndPointType.Unknown,CircuitId.AdvancedSettingsSpec,0));
			return r;
		}
		
		public Response GetAdvancedSettings()
		{
			// The first message argument is always true, and the four stored flags follow in the
			// same order ConfigureAdvancedSettings takes them.
			Response r = new Response(new AdvancedSettingsMessage(EndPointType.Unknown, true, _configuration.ContinuousFlaps, _configuration.FlapReflex,
			                                                      _configuration.FlapSlowRetract, _configuration.FlapSlowRetractHighRpm));
			return r;
		}
		
		public Response SetWigWagMode( WigWagMode wigWagMode )
		{
			// The mode is only held in this field, and the reply carries no message.
			_wigWagMode = wigWagMode;
			Response r = new Response( null );
			return r;
		}

		public void MoveTrim(TrimType type,TrimDirection direction)
		{
			// Nothing moves; the requested direction is only written to the console, as are the
			// other commands below.
			Console.WriteLine("trim move {0}",direction);
		}

		public void MoveFlaps(FlapDirection direction)
		{
			Console.WriteLine("flap move {0}",direction);
		}

		public void ClearFault(CircuitId id)
		{
			Console.WriteLine("clear fault {0}",id);
		}
		
		public void ClearTrimFault(TrimType type)
		{
			Console.WriteLine("clear trim fault {0}",type);
		}
		
		public void ClearFlapsFault()
		{
			Console.WriteLine("clear flaps fault");
		}
		
		public void PowerCircuit(CircuitId id,bool power)
		{
			// Power requests change no stored circuit configuration.
			Console.WriteLine(">>> power device (id={0},{1})",id,power);
		}
	
		public void SendExternalData(ExternalDataMessage msg)
		{
			// Each value is printed beside its validity flag, in airspeed, ground speed, altitude,
			// fuel pressure and RPM order.
			Console.WriteLine("simulated data: {0}/{1} {2}/{3} {4}/{5} {6}/{7} {8}/{9}",
			                  msg.IndicatedAirspeed,msg.IndicatedAirspeedValid,
			                  msg.GroundSpeed,msg.GroundspeedValid,
			                  msg.Altitude,msg.AltitudeValid,
			                  msg.FuelPressure,msg.FuelPressureValid,
			                  msg.RPM,msg.RpmValid );
		}
		
		public Response ClearSettings()
		{
			// Nothing is reset here: the stored configuration keeps its values, and the reply
			// carries no message.
			return new Response(null);
		}
		
		// status retrieval
		public SystemStatusMessage SystemStatus()
		{
			return _systemStatus;
		}
		
		public DeviceStatusMessage DeviceStatus()
		{
			return _deviceStatus;
		}

		public FaultStatusMessage FaultStatus()
		{
			return _faultStatus;
		}
		
		public FlapTrimStatusMessage FlapTrimStatus()
		{
			return _flapTrimStatus;
		}
		
		public ExternalDataMessage ExternalData()
		{
			// This returns its own field; data passed to SendExternalData is printed, not stored
			// here.
			return _externalData;
		}
	}
}
