/*
 * Carries a trim short test. The outgoing 7-byte payload fills only type, port, pin and adc, so
 * bytes 4–6 stay zero. A received payload also yields a signed 16-bit current and a pass flag.
 */
using System;

namespace VpxLink.Message
{
	public class TrimShortMessage : IMessage
	{
		public const int DataLength = 7;

		private byte _type;
		private McuPort _port;
		private byte _pin;
		private byte _adc;
		private int _current;
		private bool _pass;

		public TrimShortMessage() : base(TestTrimShortMajor, TestTrimShortMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
		}

		public TrimShortMessage( EndPointType destination, byte type, McuPort port, byte pin, byte adc) : base(TestTrimShortMajor, TestTrimShortMinor, destination)
		{
			_dataLength = DataLength;

			_type = type;
			_port = port;
			_pin = pin;
			_adc = adc;
		}

		public byte Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public McuPort Port
		{
			get { return _port; }
			set { _port = value; }
		}

		public byte Pin
		{
			get { return _pin; }
			set { _pin = value; }
		}

		public byte Adc
		{
			get { return _adc; }
			set { _adc = value; }
		}
		public int Current
        {
			get { return _current;}
			set { _current = value;}
        }

		public bool Pass
        {
			get { return _pass;}
			set { _pass = value;}
        }

		public override byte[] getData()
		{
			byte[] data = new byte[DataLength];

			int i = 0;

			data[i++] = _type;
			data[i++] = (byte)_port;
			data[i++] = _pin;
			data[i++] = _adc;

			return data;

		}

	     public override void setData( byte[] data)
	     {
			if(data == null || data.Length != _dataLength) return;

		 	int i = 0;

			_type = data[i++];
			_port = (McuPort)data[i++];
			_pin = data[i++];
			_adc = data[i++];

			byte[] ampbytes = new byte[2];
			ampbytes[0] = data[i++];
			ampbytes[1] = data[i++];

			// BitConverter follows the machine's byte order; on a little-endian host, bytes 0x2C,
			// 0x01 give 300.
			_current = BitConverter.ToInt16(ampbytes, 0);

			// Only exactly 0x01 counts as a pass; any other value gives false.
			_pass = data[i++] == 0x01 ? true : false;
	    }		
	}
}
