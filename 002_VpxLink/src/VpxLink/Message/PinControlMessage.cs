/*
 * A four-byte test command: port, pin, power as 1 or 0, and duration. getData and setData use the
 * same layout.
 */
using System;

namespace VpxLink.Message
{
	public class PinControlMessage : IMessage
	{
		public const int DataLength = 4;

		public PinControlMessage ()
			: base(TestPinControlMajor, TestPinControlMinor, EndPointType.Unknown)
		{
            _dataLength = DataLength;
		}

		public PinControlMessage (EndPointType destination, McuPort port, byte pin, bool power, byte duration)
			: base(TestPinControlMajor, TestPinControlMinor, destination)
		{
            _dataLength = DataLength;
			_port = port;
			_pin = pin;
			_power = power;
			_duration = duration;
		}

		public McuPort Port { get { return _port; } set { _port = value; } }
		public byte Pin { get { return _pin; } set { _pin = value; } }
		public Boolean Power { get { return _power; } set { _power = value; } }
		public byte Duration { get { return _duration; } set { _duration = value; } }

		public override byte[] getData()
		{
			byte[] data = new byte[DataLength];
			data[0] = (byte)_port;
			data[1] = _pin;
			// true is sent as 1 and false as 0.
			data[2] = (byte)(_power == true ? 1 : 0);
			data[3] = _duration;
			return data;
		}

		public override void setData(byte[] data)
		{
			if (data == null)
				return;
			// A null or wrong-length payload is ignored, and the fields keep their values.
			if (data.Length != _dataLength)
				return;
			int index = 0;
			_port = (McuPort)data[index++];
			_pin = data[index++];
			// Only exactly 1 decodes as true; any other byte gives false.
			_power = (data[index++] == 1 ? true : false);
			_duration = data[index++];
		}

		private McuPort _port;
		private byte _pin;
		private Boolean _power;
		private byte _duration;
	}
}
