namespace VpxLink.Message
{
	using System.Text;

	public class DeviceNameMessage : IMessage
	{
		private const int NameLength = 16;	// including NULL terminator

		private CircuitId _circuitId;
		private string _name;

		/// <summary>
		/// Id of circuit to set (or get) the name for
		/// </summary>
		public CircuitId CircuitId
		{
			get { return _circuitId; }
			set { _circuitId = value; }
		}

		/// <summary>
		/// Name of the load (or blank if not set)
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public DeviceNameMessage ()
			: base (DeviceNameMajor, DeviceNameMinor, EndPointType.Unknown)
		{
			_circuitId = VpxLink.CircuitId.Flaps;
			_name = "";
			_dataLength = 17; // 1 (circuitid) + 16 (name length)
		}
			
		public DeviceNameMessage (EndPointType destination, CircuitId circuitId, string name)
			: base (DeviceNameMajor, DeviceNameMinor, destination)
		{
			_circuitId = circuitId;
			_name = name;
			_dataLength = 17; // 1 (circuitid) + 16 (name length)
		}

		#region byte array serialization
		/// <summary>
		/// Serialize message data into a byte array
		/// </summary>
		/// <returns></returns>
		public override byte[] getData()
		{
			var data = new byte[_dataLength];

			data[0] = (byte)this.CircuitId;

			var i = 0;
			var dataIndex = 1;
			while (i < NameLength) {
				if (i < _name.Length) {
					data [dataIndex] = (byte)_name [i];
				} else {
					data [dataIndex] = 0;
				}
				i++;
				dataIndex++;
			}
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

			this.CircuitId = (CircuitId)data[0];
			_name = "";
			var i = 0;
			var dataIndex = 1;
			while (i < NameLength) {
				if (data [dataIndex] != 0) {
					_name += Encoding.ASCII.GetString (data, dataIndex, 1);
				}	
				i++;
				dataIndex++;
			}
		}
		#endregion byte array serialization
	}
}
