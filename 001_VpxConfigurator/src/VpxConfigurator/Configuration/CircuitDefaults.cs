/*
 * Holds a fixed table of default settings for each circuit, keyed by CircuitId, and answers
 * lookups against it. One shared instance is built on first use through Instance, and its
 * constructor fills the list. The static accessors each go through getDefault, which searches that
 * instance's list and returns one field of the match. Callers need no setup, but every id they
 * pass must have an entry in the table.
 */
using System;
using System.Collections.Generic;
using VpxLink;

namespace VpxConfigurator.Configuration {
	public class CircuitDefaults {
		#region members

		private static CircuitDefaults _instance;

		#endregion

		#region public members

		/// <summary>
		/// Creates the shared instance on first read, so the table is built only when a lookup
		/// first needs it.
		/// </summary>
		public static CircuitDefaults Instance {
			get {
				if (_instance == null) {
					_instance = new CircuitDefaults();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Lookups scan this list from the start, so its order decides which entry is found when
		/// ids repeat.
		/// </summary>
		private List<CircuitDefault> _defaults = new List<CircuitDefault>();
		/// <summary>
		/// Any separately constructed object gets its own list, but the static lookups read only
		/// the one behind Instance.
		/// </summary>
		public CircuitDefaults() {
			_defaults.Add(new CircuitDefault(CircuitId.Flaps,  10, 7, false, false));
			_defaults.Add(new CircuitDefault(CircuitId.Starter,  10, 5, false, false));
			_defaults.Add(new CircuitDefault(CircuitId.EFIS,   5, 5,  true, false));
			_defaults.Add(new CircuitDefault(CircuitId.Alternator,   5, 5,  true, false));
			_defaults.Add(new CircuitDefault(CircuitId.A5_1,   5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_2,   5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_3,   5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_4,   5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_5,   5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_6,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_7,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_8,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_9,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_10,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_11,  5, 2,  true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A5_12,  5, 2,  true, true));

			_defaults.Add(new CircuitDefault(CircuitId.A5_13,   5,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A10_1,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A10_2,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A10_3,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A10_4,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A10_5,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A10_6,  10,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A15_1,  15,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A15_2,  15,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A15_3, 15,  2, true, true));

			_defaults.Add(new CircuitDefault(CircuitId.A3_1,   3,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A2_1,   2,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A2_2,   2,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.A2_2,   2,  2, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.RollTrim,   1,  1, true, true));
			_defaults.Add(new CircuitDefault(CircuitId.PitchTrim,   1,  1, true, true));
		}

		/// <summary>
		/// List.Find returns the first entry with a matching Id, or null. A null result becomes an
		/// ArgumentNullException, so an id missing from the table throws instead of yielding a
		/// default.
		/// </summary>
		private static CircuitDefault getDefault(CircuitId id) {
			List<CircuitDefault> defaults = Instance._defaults;
			CircuitDefault result = defaults.Find(circuitDefault => circuitDefault.Id == id);
			if (result == null) {
				throw new ArgumentNullException("circuit default not found");
			}
			return result;
		}

		/// <summary>
		/// Throws, as getDefault does, for an id with no entry in the table.
		/// </summary>
		public static int BreakerMax(CircuitId id) {
			CircuitDefault circuitDefault = getDefault(id);
			return circuitDefault.BreakerMax;
		}

		/// <summary>
		/// Reads the matching entry's flag; an unlisted id throws.
		/// </summary>
		public static bool SwitchAssignable(CircuitId id) {
			CircuitDefault circuitDefault = getDefault(id);
			return circuitDefault.SwitchAssignable;
		}

		/// <summary>
		/// Reads the matching entry's flag; an unlisted id throws.
		/// </summary>
		public static bool CurrentFaultSettable(CircuitId id) {
			CircuitDefault circuitDefault = getDefault(id);
			return circuitDefault.CurrentFaultSettable;
		}

		#endregion
	}

}
