/*
 * Describes a starter short test in six bytes. The request sends port, pin and ADC channel, and
 * the reply adds a two-byte current and a pass flag in bytes 3 to 5. There is no ADC chip byte as
 * in the pin test, so the current starts one byte earlier.
 */
using System;

namespace VpxLink.Message
{
    public class StarterShortMessage : IMessage
    {
        public const int DataLength = 6;

        private McuPort _port;
        private byte _pin;
        private byte _adc;
        private Int32 _current;
        private bool _pass;

        public StarterShortMessage() : base(TestStarterShortMajor, TestStarterShortMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;			
		}

        public StarterShortMessage(EndPointType destination, McuPort port, byte pin, byte adc)
            : base(TestStarterShortMajor, TestStarterShortMinor, destination)
        {
            _dataLength = DataLength;	        
            _port = port;
            _pin = pin;
            _adc = adc;
        }

        public McuPort Port
        {
            get { return _port; }
            set { _port =value; }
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
            get { return _current; }
            set { _current = value; }
        }

        public bool Pass
        {
            get { return _pass; }
            set { _pass = value; }
        }

        public override byte[] getData()
		{
			byte[] data = new byte[DataLength];			
			
			data[0] = (byte)_port;
            data[1] = _pin;
            // Bytes 3 to 5 stay zero in an outgoing request.
            data[2] = _adc;
							
			return data;
		}
		
		public override void setData(byte[] data)
		{
			// The data is ignored unless exactly six bytes arrive.
			if(data == null || data.Length != _dataLength)
				return;
			
			int index = 0;
			
            _port = (McuPort)data[index++];
            _pin = data[index++];
            _adc = data[index++];
            byte[] shortVal = new byte[2];
            shortVal[0] = data[index++];
            shortVal[1] = data[index++];
            // The bytes are read in host byte order; on a little-endian host, bytes 0xF4, 0x01
            // give 500, and values with the high bit set become negative.
            _current = BitConverter.ToInt16(shortVal, 0);
            _pass = (data[index++] == 1);
		}
    }
}
