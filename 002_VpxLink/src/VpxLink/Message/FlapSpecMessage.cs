using System;
using BitArray = System.Collections.BitArray;

namespace VpxLink.Message
{
    /// <summary>
    /// FlapSpecMessage are used to communicate the type of flaps and their
    /// specifications.  The flap spec can be set on the controller for active use or
    /// be applied to any data sent or received from the controller.  To configure 
    /// the controllers flaps, the application needs to send these messages
    /// with the required information.  Likewise, the controller will respond with 
    /// the current flap spec if it is asked or when it changes.  Application must 
    /// respond to changes of state in flap specs by updating UI components or 
    /// logging the change.
    /// 
    /// Sending/receiving the FlapSpecMessage:
    /// When the FlapSpecMessage is sent by the application, it is with the 
    /// intent of configuring a flap circuit across the network.  Once configured, the
    /// flap circuit will report that specifications when queried. The flap 
    /// specifications must be sent with any message to the flaps 
    /// (for example: FlapMoveMessage).
    /// 
    /// </summary>
    public class FlapSpecMessage:IMessage
    {
        /// <summary> Gets the flap type.
        /// 
        /// </summary>
        /// <returns> FlapType indicating type of flap circuit.  
        /// 
        /// </returns>
        public FlapType Type
        {
            get
            {
                // A set bit 7 means Position and a clear bit means Momentary. The constructor
                // writes the bit with the same mapping, so a default message reads as Momentary.
                if (_flags.Get(FlapMomentaryBit))
                {
                    return FlapType.Position;
                }
                return FlapType.Momentary;
            }

        }
        /// <summary> Gets whether the flaps are enabled.
        /// 
        /// </summary>
        /// <returns> whether the flaps are enabled.
        /// 
        /// </returns>
        public bool Enabled
        {
            get
            {
                return _flags.Get(FlapEnableBit);
            }

        }
        /// <summary> Gets whether the polarity on the flaps was reversed.
        /// 
        /// </summary>
        /// <returns> whether the polarity is reversed.
        /// 
        /// </returns>
        public bool ReversePolarity
        {
            get
            {
                return _flags.Get(FlapPolarityBit);
            }

        }
        /// <summary> Gets the up endpoint - the point at which the flap is sensed to be in 
        /// the up position.  This is the minimum of the resistance range.
        /// 
        /// </summary>
        /// <returns> up endpoint
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the up endpoint - the point at which the flap is sensed to be in 
        /// the up position.  This is the minimum of the resistance range.
        /// 
        /// </summary>
        /// <param name="val">up endpoint
        /// 
        /// </param>
        public int UpEndpoint
        {
            get
            {
                return _upEndpoint;
            }
            set
            {

                _upEndpoint = value;
            }
        }
        /// <summary> Gets the down endpoint - the point at which the flap is sensed to be 
        /// in the down position.  This is the maximum of the resistance range.
        /// 
        /// </summary>
        /// <returns> down endpoint
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the down endpoint - the point at which the flap is sensed to be 
        /// in the down position.  This is the maximum of the resistance range.
        /// 
        /// </summary>
        /// <param name="val">down endpoint
        /// 
        /// </param>
        public int DownEndpoint
        {
            get
            {
                return _downEndpoint;
            }
            set
            {

                _downEndpoint = value;
            }

        }

        /// <summary> Gets the midpoint 1 - a point in the endpoint selector that the flap has 
        /// passed to return errors for the flaps to selectors out of sync with the 
        /// flap selector.
        /// 
        /// </summary>
        /// <returns> midpoint 1 point
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the midpoint 1 - a point in the endpoint selector that the flap has 
        /// passed to return errors for the flaps to selectors out of sync with the 
        /// flap selector.
        /// 
        /// </summary>
        /// <param name="val">The endpoint value
        /// 
        /// </param>
        public int MidPoint1
        {
            get
            {
                return _midPoint1;
            }
            set
            {
                _midPoint1 = value;
            }
        }
        /// <summary> Gets the midpoint 2 - a point in the endpoint selector that the flap has 
        /// passed to return errors for the flaps to selectors out of sync with the 
        /// flap selector.
        /// 
        /// </summary>
        /// <returns> midpoint 2 point
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the midpoint 2 - a point in the endpoint selector that the flap has 
        /// passed to return errors for the flaps to selectors out of sync with the 
        /// flap selector.
        /// 
        /// </summary>
        /// <param name="val">The endpoint value
        /// 
        /// </param>
        public int MidPoint2
        {
            get
            {
                return _midPoint2;
            }
            set
            {
                _midPoint2 = value;
            }
        }
        /// <summary> Gets the breaker value.
        /// 
        /// </summary>
        /// <returns> The breaker
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the breaker value.
        /// 
        /// </summary>
        /// <param name="val">The breaker value
        /// 
        /// </param>
        public int Breaker
        {
            get
            {
                return _breaker;
            }
            set
            {

                _breaker = value;
            }

        }
        /// <summary> Gets the position of the flaps to travel to when a REFO is sensed.
        /// 
        /// </summary>
        /// <returns> The over speed position.
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the position of the flaps to travel to when a REFO is sensed.</summary>
        /// <param name="val">The over speed position.
        /// 
        /// </param>
        public int OverSpeedPosition
        {
            get
            {
                return _overSpeedPosition;
            }
            set
            {
                _overSpeedPosition = value;
            }
        }
        /// <summary> 
        /// Gets the amount of slack added to endpoints. 
        /// </summary>
        public int EndDuration
        {
            get
            {
                return _endDuration;
            }
            set
            {
                _endDuration = value;
            }

        }
        /// <summary> Gets the speed ratio to apply to the drive.  The 'speed' ratio is the
        /// amount of time, in milliseconds, required to move the flaps from the down to
        /// the up endpoint.  The reverse direction will move faster, and extensions/retracts
        /// will move faster than single position moves.  
        /// 
        /// </summary>
        /// <returns> The speed ratio.
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the speed ratio to apply to the drive.  The 'speed' ratio is the
        /// amount of time, in milliseconds, required to move the flaps from the down to
        /// the up endpoint.  The reverse direction will move faster.
        /// 
        /// </summary>
        /// <param name="val">The speed ratio.
        /// 
        /// </param>
        public int MaxSpeed
        {
            get
            {
                return _maxSpeed;
            }
            set
            {

                _maxSpeed = value;
            }

        }
        /// <summary> Bit flags </summary>
        private BitArray _flags = new BitArray(8, false);

        /// <summary> Data length in bytes </summary>
        public const int DataLength = 11;

        /// <summary> Bit representing the flap type - momentary or position </summary>
        private const int FlapMomentaryBit = 7;

        /// <summary> Bit representing whether the flap is enabled</summary>
        private const int FlapEnableBit = 6;

        /// <summary> Bit representing the polarity of the flaps 
        /// </summary>
        private const int FlapPolarityBit = 5;

        /// <summary> Up - maximum resistance value the sensor can sense</summary>
        private int _upEndpoint;

        /// <summary> Down - minimum resistance value the sensor can sense</summary>
        private int _downEndpoint;

        /// <summary> Midpoint 1 - point in the endpoint selector that the flaps must be in to ensure 
        /// the flap selector is in sync with the flaps selector.
        /// </summary>
        private int _midPoint1;

        /// <summary> Midpoint 2 - another point in the endpoint selector that the flaps can be in 
        /// to ensure the flap selector is in sync with the flaps selector.
        /// </summary>
        private int _midPoint2;

        /// <summary> Breaker value </summary>
        private int _breaker;

        /// <summary> Position to retract the flaps to on a REFO input </summary>
        private int _overSpeedPosition;

        /// <summary>
        /// Amount of slack to add to endpoints in 10ths of a second
        /// </summary>
        private int _endDuration;

        /// <summary> Amount of time it takes for the flaps to go from up to down. </summary>
        private int _maxSpeed;

        /// <summary> Constructs a new FlapSpecMessage.</summary>
        public FlapSpecMessage()
            : base(FlapSpecMajor, FlapSpecMinor, EndPointType.Unknown)
        {
            // setData checks incoming length against _dataLength, so it must match the 11 bytes
            // that getData writes.
            _dataLength = DataLength;
            _upEndpoint = 0;
            // With all flags clear, the default spec is Momentary, disabled and not reversed. 255
            // is the largest value the one-byte down field can carry.
            _downEndpoint = 255;
            _midPoint1 = 0;
            _midPoint2 = 0;
            _breaker = 7;
            _overSpeedPosition = 0;
            _endDuration = 0;
            _maxSpeed = 0;
        }

        /// <summary> Constructs a new FlapSpecMessage.</summary>
        public FlapSpecMessage(EndPointType destination, FlapType type, bool enabled, bool reversePolarity, int upEndpoint, int downEndpoint, int midPoint1, int midPoint2, int breaker, int overSpeedPosition, int maxSpeed, int endDuration)
            : base(FlapSpecMajor, FlapSpecMinor, destination)
        {
            _dataLength = DataLength;

            // Only bits 5 to 7 are set here. Bits 0 to 4 stay clear unless setData replaces the
            // array with received flags.
            _flags.Set(FlapMomentaryBit, (type == FlapType.Position));
            _flags.Set(FlapEnableBit, enabled);
            _flags.Set(FlapPolarityBit, reversePolarity);

            _upEndpoint = upEndpoint;
            _downEndpoint = downEndpoint;
            _midPoint1 = midPoint1;
            _midPoint2 = midPoint2;
            _breaker = breaker;
            _overSpeedPosition = overSpeedPosition;
            _maxSpeed = maxSpeed;
            _endDuration = endDuration;
        }

        /// <summary> Gets data portion of message.
        /// 
        /// </summary>
        /// <returns> byte[] Data portion of message.
        /// 
        /// </returns>
        public override byte[] getData()
        {
            byte[] msg = new byte[DataLength];

            int offset = 0;
            // The first 8 bits are flags
            byte[] flags = new byte[1];
            // BitArray index 0 maps to the least significant bit of the byte, so bit 7 is 0x80,
            // bit 6 is 0x40 and bit 5 is 0x20. For example, Position, enabled and normal polarity
            // gives 0xC0.
            _flags.CopyTo(flags, 0);
            msg[offset++] = flags[0];

            // Wire layout is flags, up, down, midpoint 1, midpoint 2, breaker and over speed
            // position at offsets 0 to 6. Max speed follows at 7-8 and end duration at 9-10, 11
            // bytes in all. In the default unchecked context each cast keeps only the low 8 bits,
            // so 300 is sent as 44.
            msg[offset++] = (byte)_upEndpoint;
            msg[offset++] = (byte)_downEndpoint;
            msg[offset++] = (byte)_midPoint1;
            msg[offset++] = (byte)_midPoint2;
            msg[offset++] = (byte)_breaker;
            msg[offset++] = (byte)_overSpeedPosition;

            // Split the number into 2 bytes in reverse order so we can send it 
            byte[] shortVal = BitConverter.GetBytes((Int16)_maxSpeed);
            // GetBytes uses host byte order, and reversing on a little-endian host puts the high
            // byte first, so 1000 (0x03E8) goes out as 0x03, 0xE8. The Int16 cast turns values
            // above 32767 negative, so 40000 goes out as -25536.
            Array.Reverse(shortVal);
            msg[offset++] = shortVal[0];
            msg[offset++] = shortVal[1];

            // End duration uses the same high-byte-first two-byte form as max speed.
            shortVal = BitConverter.GetBytes((Int16)_endDuration);
            Array.Reverse(shortVal);
            msg[offset++] = shortVal[0];
            msg[offset++] = shortVal[1];

            return msg;
        }

        /// <summary> Sets data portion of message.
        /// 
        /// </summary>
        /// <param name="data">data portion of message
        /// 
        /// </param>
        public override void setData(byte[] data)
        {

            // A null or wrong-length buffer is ignored without error, and every field keeps its
            // previous value.
            if ((data == null) || (data.Length != _dataLength))
                return;

            int offset = 0;

            byte[] flags = new byte[1];
            flags[0] = data[offset++];
            // The received byte replaces all eight flag bits, so bits 0 to 4 are kept as received
            // and sent back by getData.
            _flags = new BitArray(flags);

            // Single-byte fields come back as 0 to 255, so a value set above 255 does not survive
            // a round trip.
            _upEndpoint = data[offset++];
            _downEndpoint = data[offset++];
            _midPoint1 = data[offset++];
            _midPoint2 = data[offset++];
            _breaker = data[offset++];
            _overSpeedPosition = data[offset++];

            // Split the number into 2 bytes (in reverse order) so we can get the max speed
            byte[] shortVal = new byte[2];
            shortVal[0] = data[offset++];
            shortVal[1] = data[offset++];
            // Undo the high-byte-first order before converting. ToInt16 is signed, so 0xFF, 0xFF
            // reads as -1, and anything from 0x80, 0x00 upward is negative.
            Array.Reverse(shortVal);
            _maxSpeed = BitConverter.ToInt16(shortVal, 0);

            shortVal = new byte[2];
            shortVal[0] = data[offset++];
            shortVal[1] = data[offset++];
            Array.Reverse(shortVal);
            _endDuration = BitConverter.ToInt16(shortVal, 0);
        }

    }
}
