using System;
using System.Collections.Generic;
using VpxLink;

namespace VpxConfigurator.Configuration {
	public class CircuitDefaults {
		#region members

		private static CircuitDefaults _instance;

		#endregion

		#region public members

		public static CircuitDefaults Instance {
			get {
				if (_instance == null) {
					_instance = new CircuitDefaults();
				}
				return _instance;
			}
		}

		private List<CircuitDefault> _defaults = new List<CircuitDefault>();
		public CircuitDefaults() {
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_1,  10, 7, false, false));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_2,  10, 5, false, false));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_3,   5, 5,  true, false));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_4,   5, 5,  true, false));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_5,   5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_6,   5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_7,   5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_8,   5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_9,   5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_10,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_11,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_12,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_13,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_14,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_15,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J1_PIN_16,  5, 2,  true, true));

			_defaults.Add(new CircuitDefault(CircuitId.J2_PIN_1,   5,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J2_PIN_2,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J2_PIN_3,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J2_PIN_4,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J2_PIN_5,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J2_PIN_6,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J2_PIN_7,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J2_PIN_8,  15,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J2_PIN_9,  15,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J2_PIN_10, 15,  2, true, true));

			_defaults.Add(new CircuitDefault(CircuitId.J3_PIN_1,   3,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J3_PIN_2,   2,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J3_PIN_3,   2,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J3_PIN_3,   2,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J3_PIN_4,   1,  1, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.J3_PIN_5,   1,  1, true, true));
		}

		private static CircuitDefault getDefault(CircuitId id) {
			List<CircuitDefault> defaults = Instance._defaults;
			CircuitDefault result = defaults.Find(delegateCircuitDefault => delegateCircuitDefault.Id == id);
			if (result == null) {
				throw new ArgumentNullException("circuit default not found");
			}
			return result;
		}

		public static int BreakerMax(CircuitId id) {
			CircuitDefault circuitDefault = getDefault(id);
			return circuitDefault.BreakerMax;
		}

		public static bool SwitchAssignable(CircuitId id) {
			CircuitDefault circuitDefault = getDefault(id);
			return circuitDefault.SwitchAssignable;
		}

		public static bool CurrentFaultSettable(CircuitId id) {
			CircuitDefault circuitDefault = getDefault(id);
			return circuitDefault.CurrentFaultSettable;
		}

		#endregion
	}

}
