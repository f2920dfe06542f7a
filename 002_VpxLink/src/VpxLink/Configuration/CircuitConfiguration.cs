/*
 * Holds one circuit's settings (id, breaker value, fault flag, switch assignment, enabled flag and
 * user name) and derives the labels shown for it. The display names fall back to a fixed label per
 * CircuitId when no name is set, and ErrorString turns configuration error codes into messages.
 */
namespace VpxLink.Configuration
{
	public class CircuitConfiguration
	{
		private const int MaxDisplayNameLength = 9;

		public CircuitConfiguration()
		{
			_id = CircuitId.Unknown;
			initialize();
		}

		public CircuitConfiguration(CircuitId id)
		{
			_id = id;
			initialize();
		}

		/// <summary>
		/// Shared by both constructors: breaker 2, switch AlwaysOff, disabled, empty name.
		/// </summary>
		private void initialize()
		{
			_breakerValue = 2;
			_currentFault = false;
			_switchId = SwitchId.AlwaysOff;
			_enabled = false;
			_name = "";
		}

		private bool onVpxSport(CircuitId id)
		{
			// Relies on the enum order: every id from A5_5 to A5_11 inclusive, plus A10_1, gives
			// false, and all others, Unknown included, give true.
			if ((id >= CircuitId.A5_5 && id <= CircuitId.A5_11) || id == CircuitId.A10_1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public CircuitId Id
		{
			get { return _id; }
			set { _id = value; }
		}
		private CircuitId _id;

		public int BreakerValue
		{
			get { return _breakerValue; }
			set { _breakerValue = value; }
		}
		private int _breakerValue;

		public bool CurrentFault
		{
			get { return _currentFault; }
			set { _currentFault = value; }
		}
		private bool _currentFault;

		public SwitchId SwitchId
		{
			get { return _switchId; }
			set { _switchId = value; }
		}
		private SwitchId _switchId;

		public bool OnVpxSport { get { return onVpxSport(_id); } }

		public bool Enabled { get { return _enabled; } set { _enabled = value; } }
		private bool _enabled;

		public string FullDisplayName
		{
			// For A5_1 named "Pump": disabled gives "5A-1*" and ignores the name; enabled gives
			// "Pump"; enabled with an empty name or the name "5A-1" gives "5A-1".
			get { return (Enabled == false ? (GetCircuitIdDisplayName(_id) + "*") : ((_name == "" || _name == GetCircuitIdDisplayName(_id)) ? GetCircuitIdDisplayName (_id) : _name)); }
		}
		public string DisplayName
		{
			get { return (_name == "" ? GetCircuitIdDisplayName(_id) : _name); }
		}
		public string ShortDisplayName
		{
			get { return (_name==""? GetCircuitIdDisplayName(_id) : GetTruncatedDisplayName()); }
		}

		/// <summary>
		/// A 12-character name "LandingLight" becomes "LandingLi..." (9 characters plus the
		/// ellipsis); names of 9 characters or fewer are returned unchanged.
		/// </summary>
		public string GetTruncatedDisplayName ()
		{
			if (_name.Length <= MaxDisplayNameLength)
				return _name;

			return _name.Substring(0, MaxDisplayNameLength) + "...";
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		string _name;

		public static string GetCircuitIdDisplayName(CircuitId id)
		{
			switch (id)
			{
				case CircuitId.Alternator: return "Primary Alternator";
				case CircuitId.A5_1: return "5A-1";
				case CircuitId.A5_2: return "5A-2";
				case CircuitId.A5_3: return "5A-3";
				case CircuitId.A5_4: return "5A-4";
				case CircuitId.A5_5: return "5A-5";
				case CircuitId.A5_6: return "5A-6";
				case CircuitId.A5_7: return "5A-7";
				case CircuitId.A5_8: return "5A-8";
				case CircuitId.A5_9: return "5A-9";
				case CircuitId.A5_10: return "5A-10";
				case CircuitId.A5_11: return "5A-11";
				case CircuitId.A5_12: return "5A-12";
				case CircuitId.A5_13: return "5A-13";
				case CircuitId.A10_1: return "10A-1";
				case CircuitId.A10_2: return "10A-2";
				case CircuitId.A10_3: return "10A-3";
				case CircuitId.A10_4: return "10A-4";
				case CircuitId.A10_5: return "10A-5";
				case CircuitId.A10_6: return "10A-6";
				case CircuitId.A15_1: return "15A-1";
				case CircuitId.A15_2: return "15A-2";
				case CircuitId.A15_3: return "15A-3";
				case CircuitId.A3_1: return "3A-1";
				case CircuitId.A2_1: return "2A-1";
				case CircuitId.A2_2: return "2A-2";
				// Ids without a case return their enum member name, e.g. Flaps gives "Flaps".
				default: return id.ToString();
			}
		}

		public static string ErrorString(ConfigurationError error)
		{
			// Any error code without a case below, including one meaning no error, returns "None".
			string message = "None";
			switch (error)
			{
				case ConfigurationError.BadParam:
					message = "Invalid parameter value";
					break;
				case ConfigurationError.BadId:
					message = "Invalid device ID";
					break;
				case ConfigurationError.BadBreaker:
					message = "Invalid breaker value";
					break;
				case ConfigurationError.BadSwitch:
					message = "Invalid switch value";
					break;
				case ConfigurationError.BadConfiguration:
					message = "Invalid device configuration";
					break;
				case ConfigurationError.EepromError:
					message = "EEPROM error";
					break;
				case ConfigurationError.BadOrder:
					message = "Parameters out of order";
					break;
				case ConfigurationError.WigWagConfig:
					message = "Invalid wig-wag configuration";
					break;
				case ConfigurationError.SecAltConfig:
					message = "Invalid secondary alternator configuration";
					break;
				case ConfigurationError.ConnectionError:
					message = "Connection error";
					break;
				case ConfigurationError.ConnectionTimeout:
					message = "Connection Timeout";
					break;
			}
			return message;
		}
	}
}
