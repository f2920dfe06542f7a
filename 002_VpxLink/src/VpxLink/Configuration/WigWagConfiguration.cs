/*
 * Holds two circuit ids and two timing values as plain properties with no checks. Both devices
 * start as CircuitId.NoCircuit.
 */
namespace VpxLink.Configuration
{
	public class WigWagConfiguration
	{
		public WigWagConfiguration ()
		{
		}

		public CircuitId Device1 { get { return _device1; } set { _device1 = value; } }
		public CircuitId Device2 { get { return _device2; } set { _device2 = value; } }
		public int WarmUpPeriod { get { return _warmUpPeriod; } set { _warmUpPeriod = value; } }
		public int Speed { get { return _speed; } set { _speed = value; } }

		private CircuitId _device1 = CircuitId.NoCircuit;
		private CircuitId _device2 = CircuitId.NoCircuit;
		/// <summary>
		/// WarmUpPeriod starts at 5, while Speed starts at zero.
		/// </summary>
		private int _warmUpPeriod = 5;
		private int _speed;
	}
}
