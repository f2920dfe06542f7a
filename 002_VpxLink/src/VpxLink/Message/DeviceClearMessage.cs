namespace VpxLink.Message
{
	public class DeviceClearMessage : IMessage
	{
		public const int DataLength = 1;

		private CircuitId _id;

		/// <summary>
		/// Id of circuit to clear.
		/// </summary>
		public CircuitId Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public DeviceClearMessage ()
			: base (DeviceClearMajor, DeviceClearMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
			_id = CircuitId.Unknown;
		}
			
		public DeviceClearMessage (EndPointType destination, CircuitId id)
			: base (DeviceClearMajor, DeviceClearMinor, destination)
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
			if ((data == null) || (data.Length != DataLength))
			{
				return;
			}

			_id = (CircuitId)data[0];
		}
		#endregion byte array serialization
	}
}
