/*
 * Carries a battery contactor short test. The request holds port, pin and ADC channel, and the
 * 6-byte reply adds a current and a pass flag. getData fills only bytes 0 to 2, so bytes 3 to 5 go
 * out as zero.
 */
using System;

namespace VpxLink.Message
{
	public class BatteryContactorShortMessage : IMessage
	{
		public const int DataLength = 6;

		public BatteryContactorShortMessage ()
			: base(TestBatteryContactorShortMajor, TestBatteryContactorShortMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
		}

		public BatteryContactorShortMessage (EndPointType destination, McuPort port, byte pin, byte adc)
			: base(TestBatteryContactorShortMajor, TestBatteryContactorShortMinor, destination)
		{
			_dataLength = DataLength;
			_port = port;
			_pin = pin;
			_adc = adc;
		}

		public McuPort Port { get { return _port; } set { _port = value; } }
		public byte Pin { get { return _pin; } set { _pin = value; } }
		public byte Adc { get { return _adc; } set { _adc = value; } }
		public Int32 Current { get { return _current; } set { _current = value; } }
		public Boolean Pass { get { return _pass; } set { _pass = value; } }

		public override byte[] getData()
		{
			byte[] data = new byte[DataLength];
			data[0] = (byte)_port;
			data[1] = _pin;
			data[2] = _adc;
			return data;
		}

		public override void setData(byte[] data)
		{
			if (data == null)
				return;
			// A null or wrong-length payload is ignored without error, leaving every field
			// unchanged.
			if (data.Length != _dataLength)
				return;
			int index = 0;
			_port = (McuPort)data[index++];
			_pin = data[index++];
			_adc = data[index++];
			byte[] cvt = new byte[2];
			cvt[0] = data[index++];
			cvt[1] = data[index++];
			// Bytes 3 and 4 are read in machine byte order with no reversal, unlike
			// ExternalDataMessage; on a little-endian host 0x10,0x00 gives 16, and the signed
			// 16-bit value is widened to Int32.
			_current = BitConverter.ToInt16(cvt, 0);
			// Only a byte of exactly 1 counts as pass; any other value gives false.
			_pass = (data[index++] == 1 ? true : false);
		}

		private McuPort _port;
		private byte _pin;
		private byte _adc;
		private Int32 _current;
		private Boolean _pass;
	}
}
