namespace VpxLink.Message
{
	public class SystemSpecMessage : IMessage
	{
		public const int DataLength = 2;	// voltage limit, secondary alternator

		private SystemVoltageLimit _voltageLimit;
		private CircuitId _secondaryAlternator;

		/// <summary>
		/// The voltage limit of the system.
		/// </summary>
		public SystemVoltageLimit VoltageLimit
		{
			get { return _voltageLimit; }
			set { _voltageLimit = value; }
		}

		/// <summary>
		/// Circuit the secondary alternator outputs to.
		/// </summary>
		public CircuitId SecondaryAlternator 
		{
			get { return _secondaryAlternator; }
			set { _secondaryAlternator = value; }
		}

		public SystemSpecMessage ()
			: base (SystemSpecMajor, SystemSpecMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
			_voltageLimit = SystemVoltageLimit.Volts16;
			_secondaryAlternator = CircuitId.NoCircuit;
		}

		public SystemSpecMessage (EndPointType destination, SystemVoltageLimit voltageLimit, CircuitId secondaryAlternator)
			: base (SystemSpecMajor, SystemSpecMinor, destination)
		{
			_dataLength = DataLength;
			_voltageLimit = voltageLimit;
			_secondaryAlternator = secondaryAlternator;
		}

		#region byte array serialization
		/// <summary>
		/// Serialize message data into a byte array
		/// </summary>
		/// <returns></returns>
		public override byte[] getData()
		{
			var data = new byte[DataLength];

			data[0] = (byte)VoltageLimit;
			data[1] = (byte)SecondaryAlternator;

			return data;
		}
			
		/// <summary>
		/// Deserialize message data from byte array
		/// </summary>
		/// <param name="data"></param>
		public override void setData(byte[] data)
		{
			if ((data == null) || (data.Length != _dataLength))
			{
				return;
			}

			VoltageLimit = (SystemVoltageLimit)data [0];
			SecondaryAlternator = (CircuitId)data [1];
		}

		#endregion byte array serialization
	}
}
