/*
 * Parses a 31-byte status report into getter-only properties. The report holds flight mode, a
 * status byte, five big-endian 16-bit bus voltage and current readings, a packed trim and flap
 * status byte, and one byte each for the pitch, roll, yaw and flap endpoints and positions. Only
 * setData fills the fields, and getData returns a zeroed buffer of the right length.
 */
using System;
using System.Collections;

namespace VpxLink.Message
{
    public class Vp200SystemStatusMessage : StatusMessage
    {
        public const int DataLength = 31;

        private int _flightMode;
        private byte _statusByte;
        private int _mainBusVoltsA;
        private int _mainBusVoltsB;
        private int _auxBatteryVolts;
        private int _mainBusCurrentA;
        private int _mainBusCurrentB;

        private int _pitchTrimUpEndpoint;
        private int _pitchTrimDownEndpoint;
        private int _pitchTrimNeutralPoint;
        private int _pitchTrimPower;
        private int _pitchTrimPosition;

        private int _rollTrimUpEndpoint;
        private int _rollTrimDownEndpoint;
        private int _rollTrimNeutralPoint;
        private int _rollTrimPosition;

        private int _yawTrimUpEndpoint;
        private int _yawTrimDownEndpoint;
        private int _yawTrimNeutralPoint;
        private int _yawTrimPosition;

        private int _flapUpEndpoint;
        private int _flapDownEndpoint;
        private int _flapMidpoint1;
        private int _flapMidpoint2;
        private int _flapPosition;

        //Trim and Flap Status
        private const int PitchTrimRunningBit = 7;
        /// <summary>
        /// These constants give positions within the flap and trim status byte, highest bit first,
        /// from pitch trim running in bit 7 down to flaps faulted in bit 0.
        /// </summary>
        private const int PitchTrimFaultedBit = 6;

        private const int RollTrimRunningBit = 5;
        private const int RollTrimFaultedBit = 4;

        private const int YawTrimRunningBit = 3;
        private const int YawTrimFaultedBit = 2;

        private const int FlapsRunningBit = 1;
        private const int FlapsFaultedBit = 0;

        /// <summary>
        /// All eight bits start clear, so FlapTrimStatusByte is 0 before any data is parsed.
        /// </summary>
        private BitArray _flapTrimStatus = new BitArray(8, false);


        public Vp200SystemStatusMessage() 
            : base(Vp200SystemStatusMajor, Vp200SystemStatusMinor, EndPointType.Unknown)
        {
            _dataLength = Vp200SystemStatusMessage.DataLength;
        }

        public int FlightMode { get { return _flightMode; } }
        public byte StatusByte { get { return _statusByte; } }

        public int MainBusVoltsA { get { return _mainBusVoltsA; } }
        public int MainBusVoltsB { get { return _mainBusVoltsB; } }
        public int AuxBatteryVoltage { get { return _auxBatteryVolts; } }

        public override byte[] getData()
        {
            // Outgoing data is all zeros, because the fields are only ever filled by setData.
            return new byte[DataLength];
        }

        public int MainBusCurrentA { get { return _mainBusCurrentA; } }
        public int MainBusCurrentB { get { return _mainBusCurrentB; } }

        public byte FlapTrimStatusByte
        {
            get
            {
                byte[] status = new byte[1];
                // CopyTo puts bit 0 in the least significant position, so the byte reads back
                // exactly as received. A received 0x82 has bits 7 and 1 set, meaning pitch trim
                // running and flaps running.
                _flapTrimStatus.CopyTo(status, 0);

                return status[0];
            }
        }

        public int PitchTrimUpEndpoint { get { return _pitchTrimUpEndpoint; } }
        public int PitchTrimDownEndpoint { get { return _pitchTrimDownEndpoint; } }
        public int PitchTrimNeutralPoint { get { return _pitchTrimNeutralPoint; } }
        public int PitchTrimPosition { get { return _pitchTrimPosition; } }
        public int PitchTrimPower { get { return _pitchTrimPower; } }

        public int RollTrimUpEndpoint { get { return _rollTrimUpEndpoint; } }
        public int RollTrimDownEndpoint { get { return _rollTrimDownEndpoint; } }
        public int RollTrimNeutralPoint { get { return _rollTrimNeutralPoint; } }
        public int RollTrimPosition { get { return _rollTrimPosition; } }

        public int YawTrimUpEndpoint { get { return _yawTrimUpEndpoint; } }
        public int YawTrimDownEndpoint { get { return _yawTrimDownEndpoint; } }
        public int YawTrimNeutralPoint { get { return _yawTrimNeutralPoint; } }
        public int YawTrimPosition { get { return _yawTrimPosition; } }

        public int FlapUpEndpoint { get { return _flapUpEndpoint; } }
        public int FlapDownEndpoint { get { return _flapDownEndpoint; } }
        public int FlapMidpoint1 { get { return _flapMidpoint1; } }
        public int FlapMidpoint2 { get { return _flapMidpoint2; } }
        public int FlapPosition { get { return _flapPosition; } }


        public override void setData(byte[] data)
        {
            // Anything but exactly 31 bytes leaves every field at its previous value. The reads
            // below consume 2 + 10 + 1 + 5 + 4 + 4 + 5 = 31 bytes.
            if (data == null || data.Length != _dataLength)
                return;

            int index = 0;

            _flightMode = data[index++];
            _statusByte = data[index++];
            // One two-byte buffer is reused for all five readings; each pair is overwritten before
            // it is reversed, so the order left by the previous reading does not matter.
            byte[] shortVal = new byte[2];
            shortVal[0] = data[index++];
            shortVal[1] = data[index++];
            // Reversing turns the big-endian pair into the order BitConverter expects on a
            // little-endian host, so bytes 0x01, 0x2C become 0x2C, 0x01 and read as 300. Values at
            // or above 0x8000 come out negative.
            Array.Reverse(shortVal);
            _mainBusVoltsA = BitConverter.ToInt16(shortVal, 0);
            shortVal[0] = data[index++];
            shortVal[1] = data[index++];
            Array.Reverse(shortVal);
            _mainBusVoltsB = BitConverter.ToInt16(shortVal, 0);
            shortVal[0] = data[index++];
            shortVal[1] = data[index++];
            Array.Reverse(shortVal);
            _auxBatteryVolts = BitConverter.ToInt16(shortVal, 0);
            shortVal[0] = data[index++];
            shortVal[1] = data[index++];
            Array.Reverse(shortVal);
            _mainBusCurrentA = BitConverter.ToInt16(shortVal, 0);
            shortVal[0] = data[index++];
            shortVal[1] = data[index++];
            Array.Reverse(shortVal);
            _mainBusCurrentB = BitConverter.ToInt16(shortVal, 0);
            byte[] flapTrimStatusByteArray = new byte[1];
            flapTrimStatusByteArray[0] = data[index++];
            // The single byte becomes an eight-bit array with bit 0 as its least significant bit,
            // which matches the position constants.
            _flapTrimStatus = new BitArray(flapTrimStatusByteArray);

            // The endpoint, neutral, position and power values are single unsigned bytes, so each
            // lies from 0 to 255.
            _pitchTrimUpEndpoint = data[index++];
            _pitchTrimDownEndpoint = data[index++];
            _pitchTrimNeutralPoint = data[index++];
            _pitchTrimPosition = data[index++];
            _pitchTrimPower = data[index++];

            _rollTrimUpEndpoint = data[index++];
            _rollTrimDownEndpoint = data[index++];
            _rollTrimNeutralPoint = data[index++];
            _rollTrimPosition = data[index++];

            _yawTrimUpEndpoint = data[index++];
            _yawTrimDownEndpoint = data[index++];
            _yawTrimNeutralPoint = data[index++];
            _yawTrimPosition = data[index++];

            _flapUpEndpoint = data[index++];
            _flapDownEndpoint = data[index++];
            _flapMidpoint1 = data[index++];
            _flapMidpoint2 = data[index++];
            _flapPosition = data[index++];
        }
    }
}
