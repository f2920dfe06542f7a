/*
 * Describes a pin short test. The 7-byte request names the MCU port, pin, ADC channel and ADC chip
 * to test, and the reply adds a two-byte current reading and a pass flag. getData writes only the
 * request fields, while Current and Pass come back through setData.
 */
using System;

namespace VpxLink.Message
{
    public class PinShortMessage : IMessage
    {
        public const int DataLength = 7;

        private McuPort _port;
        private byte _pin;
        private byte _adc;
        /// <summary>
        /// This defaults to chip 1; the four-argument constructor keeps the default and the
        /// five-argument one overrides it.
        /// </summary>
        private byte _adcChip = 1;
        private Int32 _current;
        private bool _pass;

        public PinShortMessage() : base(TestPinShortMajor, TestPinShortMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;			
		}

        public PinShortMessage(EndPointType destination, McuPort port, byte pin, byte adc)
            : base(TestPinShortMajor, TestPinShortMinor, destination)
        {
            _dataLength = DataLength;	        
            _port = port;
            _pin = pin;
            _adc = adc;
        }

        public PinShortMessage(EndPointType destination, McuPort port, byte pin, byte adc, byte adcChip)
            : base(TestPinShortMajor, TestPinShortMinor, destination)
        {
            _dataLength = DataLength;
            _port = port;
            _pin = pin;
            _adc = adc;
            _adcChip = adcChip;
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

        public byte AdcChip
        {
            get { return _adcChip; }
            set { _adcChip = value; }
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
            data[2] = _adc;
            data[3] = _adcChip;

            // Bytes 4 to 6 stay zero in an outgoing request.
            return data;
        }

        public override void setData(byte[] data)
        {
            if (data == null || data.Length != _dataLength)
                return;

            int index = 0;

            _port = (McuPort)data[index++];
            _pin = data[index++];
            _adc = data[index++];
            _adcChip = data[index++];
            byte[] shortVal = new byte[2];
            shortVal[0] = data[index++];
            shortVal[1] = data[index++];
            // BitConverter reads the two bytes in the host's byte order, and the Int16 result is
            // sign-extended into the int field. On a little-endian host, bytes 0x10, 0x27 give
            // 10000, while 0x00, 0x80 give -32768.
            _current = BitConverter.ToInt16(shortVal, 0);
            // Pass is true only for an exact 1 in the last byte.
            _pass = (data[index++] == 1);
        }
    }
}
