namespace VpxLink.Message
{
	/// <summary>
	/// The payload is one byte holding the circuit id.
	/// </summary>
	public class DeviceSpecQueryMessage : IMessage
	{
		private const int DataLength = 1;	// circuit id

		private CircuitId _id;

		/// <summary>
		/// Id of circuit to query capability
		/// </summary>
		public CircuitId CircuitId 
		{
			get { return _id; }
			set { _id = value; }
		}

		public DeviceSpecQueryMessage ()
			: base (DeviceSpecQueryMajor, DeviceSpecQueryMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
			_id = VpxLink.CircuitId.Unknown;
		}

		public DeviceSpecQueryMessage (EndPointType destination, CircuitId id)
			: base (DeviceSpecQueryMajor, DeviceSpecQueryMinor, destination)
		{
			_dataLength = DataLength;
			_id = id;
		}

		#region byte array serialization
		/// <summary>
		/// Serialize message data into a byte array
		/// </summary>
		/// <returns></returns>
		public override byte[] getData()
		{
			var data = new byte[DataLength];

			data[0] = (byte)_id;

			return data;
		}
			
		/// <summary>
		/// Deserialize message data from byte array
		/// </summary>
		/// <param name="data"></param>
		public override void setData(byte[] data)
		{
			// Null or wrong-length data leaves the current circuit id unchanged.
			if ((data == null) || (data.Length != _dataLength))
			{
				// incorrect length for data, so don't parse it
				return;
			}

			var value = data[0];
			// Values at or above NumberOfCircuits become Unknown, so the enum never holds an
			// out-of-range id.
			if (value >= Constants.NumberOfCircuits) {
				// overun; make it Unknown
				_id = VpxLink.CircuitId.Unknown;
				return;
			}
			_id = (CircuitId)data[0];
		}
		#endregion byte array serialization
	}
}
