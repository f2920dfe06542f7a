/*
 * A two-byte message pairing a CircuitId (byte 0) with an EnableState (byte 1). getData and
 * setData mirror each other, and both values are cast to a byte. The default constructor builds a
 * query for the Flaps circuit.
 */
namespace VpxLink.Message
{
	public class DeviceEnableMessage : IMessage
	{
		public CircuitId CircuitId { get { return _circuitId; } set { _circuitId = value; } }
		public EnableState EnableState { get { return _enableState; } set { _enableState = value; } }

		public DeviceEnableMessage()
			: base(DeviceEnableMajor, DeviceEnableMinor, EndPointType.Unknown)
		{
			_circuitId = CircuitId.Flaps;
			_enableState = EnableState.Query;
			_dataLength = 2;
		}

		public DeviceEnableMessage(EndPointType destination, CircuitId circuitId, EnableState enableState)
			: base(DeviceEnableMajor, DeviceEnableMinor, destination)
		{
			_circuitId = circuitId;
			_enableState = enableState;
			_dataLength = 2;
		}

		public override byte[] getData()
		{
			byte[] data = new byte[2];
			data[0] = (byte)CircuitId;
			data[1] = (byte)_enableState;
			return data;
		}

		public override void setData(byte[] data)
		{
			if (data == null)
				return;
			// A payload that is not two bytes long, or is null, is ignored, and the current values
			// stay.
			if (data.Length != _dataLength)
				return;
			CircuitId = (CircuitId)data[0];
			EnableState = (EnableState)data[1];
		}

		private CircuitId _circuitId;
		private EnableState _enableState;
	}
}
