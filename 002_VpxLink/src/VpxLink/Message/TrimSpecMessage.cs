using System;
using BitArray = System.Collections.BitArray;

namespace VpxLink.Message
{
    /// <summary>
    /// TrimSpecMessage are used to communicate the type of trim and its
    /// specifications.  The trim spec can be set on the controller for active use or
    /// be applied to any data sent or received from the controller.  To configure 
    /// the controllers trim functions, the application needs to send these messages
    /// with the required information.  Likewise, the controller will respond with 
    /// the current trim spec if it is asked or when it changes.  Application must 
    /// respond to changes of state in trim specs by updating UI components or 
    /// logging the change.
    /// 
    /// Sending/receiving the TrimSpecMessage:
    /// When the TrimSpecMessage is sent by the application, it is with the 
    /// intent of configuring a trim across the network.  Once configured, the
    /// trim will report that specifications when queried. The trim 
    /// specifications must be sent with any message to the trim 
    /// (for example: TrimMoveMessage).
    /// 
    /// </summary>
    public class TrimSpecMessage : IMessage
    {
        /// <summary> Gets the trim type.
        /// 
        /// </summary>
        /// <returns> TrimType indicating type of trim.  
        /// 
        /// </returns>
        public TrimType Type
        {
            // Bit 7 set means Roll; clear means Pitch. The default constructor leaves all flags
            // clear, so its type is Pitch.
            get
            {
                if (_flags.Get(TrimTypeBit))
                {
                    return TrimType.Roll;
                }
                return TrimType.Pitch;
            }

        }
        /// <summary> Gets whether the trim is enabled.
        /// 
        /// </summary>
        /// <returns> whether the trim is enabled.
        /// 
        /// </returns>
        public bool Enabled
        {
            get
            {
                // Bit 6 of the flag byte; it is false after the default constructor.
                return _flags.Get(TrimEnableBit);
            }

        }
        /// <summary> Gets whether the polarity on the trim was reversed.
        /// 
        /// </summary>
        /// <returns> whether the polarity is reversed.
        /// 
        /// </returns>
        public bool ReversePolarity
        {
            get
            {
                // Bit 5 of the flag byte.
                return _flags.Get(TrimPolarityBit);
            }

        }
        /// <summary> Gets the up endpoint - the point at which the trim is sensed to be in 
        /// the up position.  This is the minimum of the resistance range.
        /// 
        /// </summary>
        /// <returns> up endpoint
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the up endpoint - the point at which the trim is sensed to be in 
        /// the up position.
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

                // No range check is done here. getData keeps only the low byte, so 300 goes out as
                // 44.
                _upEndpoint = value;
            }
        }
        /// <summary> Gets the down endpoint - the point at which the trim is sensed to be 
        /// in the down position.  This is the maximum of the resistance range.
        /// 
        /// </summary>
        /// <returns> down endpoint
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the down endpoint - the point at which the trim is sensed to be 
        /// in the up position.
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

                // Like UpEndpoint, only the low byte is sent, so values above 255 wrap.
                _downEndpoint = value;
            }

        }
        /// <summary> Gets the neutral point - a resistance value for which the controller 
        /// should consider trim to be considered in neutral.  The listener using this 
        /// data would be responsible for looking at the neutral point and 
        /// displaying/triggering an event.
        /// 
        /// </summary>
        /// <returns> neutral point
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the neutral point - a resistance value for which the controller 
        /// should consider trim to be considered in neutral.  The listener using this 
        /// data would be responsible for looking at the neutral point and 
        /// displaying/triggering an event.
        /// 
        /// </summary>
        /// <param name="val">neutral point
        /// 
        /// </param>
        public int NeutralPoint
        {
            get
            {
                return _neutralPoint;
            }
            set
            {

                // Only the low byte is sent, so the usable range is 0 to 255.
                _neutralPoint = value;
            }

        }
        /// <summary> Gets the power applied to the circuit.  This ranges from 0-255 where
        /// 255 is full power.  255 should not necessarily be selected unless 
        /// necessary.  Trim duty cycle of 25% is recommended - 25% of on state and 75%
        /// of off state.  Lower power should be selected to reduce heat accumulation.
        /// 
        /// </summary>
        /// <returns> power
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the power applied to the circuit.  This ranges from 0-255 where
        /// 255 is full power.  255 should not necessarily be selected unless 
        /// necessary.  Trim duty cycle of 25% is recommended - 25% of on state and 75%
        /// of off state.  Lower power should be selected to reduce heat accumulation.
        /// 
        /// </summary>
        /// <param name="val">power
        /// 
        /// </param>
        public int Power
        {
            get
            {
                return _power;
            }
            set
            {
                // No clamping is done; values outside 0 to 255 lose their high bits when sent.
                _power = value;
            }
        }
        /// <summary> Gets the speed ratio to apply to the motor.  The 'speed' ratio is the
        /// amount of time, in milliseconds, required to move the trim from the down to
        /// the up endpoint.  The reverse direction will move faster. 
        /// 
        /// </summary>
        /// <returns> The speed ratio.
        /// 
        /// </returns>
        /// 
        /// <summary> Sets the speed ratio to apply to the motor.  The 'speed' ratio is the
        /// amount of time, in milliseconds, required to move the trim from the down to
        /// the up endpoint.  The reverse direction will move faster.
        /// 
        /// </summary>
        /// <param name="val">The speed ratio.
        /// 
        /// </param>
        public int Speed
        {
            get
            {
                return _speed;
            }
            set
            {

                // Sent as a signed 16-bit value. 40000 goes out as 0x9C40 and reads back as
                // -25536.
                _speed = value;
            }

        }
        /// <summary> 
        /// Bit flags 
        /// </summary>
        private BitArray _flags = new BitArray(8, false);

        /// <summary> 
        /// Data length in bytes 
        /// </summary>
        public const int DataLength = 7;

        /// <summary> 
        /// Bit representing the trim type - roll or pitch 
        /// </summary>
        private const int TrimTypeBit = 7;

        /// <summary> 
        /// Bit representing whether the trim is enabled 
        /// </summary>
        private const int TrimEnableBit = 6;

        /// <summary> 
        /// Bit representing the polarity of the trim 
        /// </summary>
        private const int TrimPolarityBit = 5;

        /// <summary> 
        /// Up - maximum resistance value the sensor can sense 
        /// </summary>
        private int _upEndpoint;

        /// <summary> 
        /// Down - minimum resistance value the sensor can sense 
        /// </summary>
        private int _downEndpoint;

        /// <summary> 
        /// Neutral point - resistance value to consider as the neutral position 
        /// </summary>
        private int _neutralPoint;

        /// <summary> 
        /// Output duty cycle 
        /// </summary>
        private int _power;

        /// <summary> 
        /// Speed value.  Amount of time to get to the endpoint. 
        /// </summary>
        private int _speed;

        /// <summary> Constructs a new TrimSpecMessage with default values.</summary>
        public TrimSpecMessage()
            : base(TrimSpecMajor, TrimSpecMinor, EndPointType.Unknown)
        {
            _dataLength = DataLength;
            _upEndpoint = 0;
            // The defaults span the full one-byte range: up 0, down 255, and neutral 128 near the
            // middle.
            _downEndpoint = 255;
            _neutralPoint = 128;
            // A power of 90 out of 255 is about a 35% duty cycle.
            _power = 90;
            _speed = 0;
        }

        /// <summary> Constructs a new TrimSpecMessage.</summary>
        public TrimSpecMessage(EndPointType destination, TrimType type, bool enabled, bool reversePolarity, int upEndpoint, int downEndpoint, int neutralPoint, int power, int speed)
            : base(TrimSpecMajor, TrimSpecMinor, destination)
        {
            _dataLength = DataLength;

            // Only Roll sets the type bit; every other TrimType clears it.
            _flags.Set(TrimTypeBit, (type == TrimType.Roll));
            _flags.Set(TrimEnableBit, enabled);
            _flags.Set(TrimPolarityBit, reversePolarity);

            _upEndpoint = upEndpoint;
            _downEndpoint = downEndpoint;
            _neutralPoint = neutralPoint;
            _power = power;
            _speed = speed;
        }

        /// <summary> Gets data portion of message.</summary>
        /// <returns> byte[] Data portion of message.
        /// </returns>
        public override byte[] getData()
        {
            byte[] msg = new byte[DataLength];

            int offset = 0;
            // The first 8 bits are flags
            byte[] flags = new byte[1];
            // BitArray.CopyTo puts bit 0 in the least significant position, so type is 0x80,
            // enable 0x40 and polarity 0x20. For example, Roll, enabled and not reversed gives
            // 0xC0.
            _flags.CopyTo(flags, 0);
            msg[offset++] = flags[0];

            // The cast keeps the low 8 bits; nothing is clamped.
            msg[offset++] = (byte)_upEndpoint;
            msg[offset++] = (byte)_downEndpoint;
            msg[offset++] = (byte)_neutralPoint;
            msg[offset++] = (byte)_power;

            // Split the number into 2 bytes in reverse order so we can send it 
            byte[] shortVal = BitConverter.GetBytes((Int16)_speed);
            // On a little-endian host this puts the high byte first. Speed 1000 (0x03E8) is sent
            // as 0x03, 0xE8.
            Array.Reverse(shortVal);
            msg[offset++] = shortVal[0];
            msg[offset++] = shortVal[1]; ;

            return msg;
        }

        /// <param name="data">The data.
        /// 
        /// Sets data portion of message.
        /// </param>
        public override void setData(byte[] data)
        {

            // Null or any length but seven is ignored, and the previous spec stays in place.
            if ((data == null) || (data.Length != _dataLength))
                return;

            int offset = 0;

            byte[] flags = new byte[1];
            flags[0] = data[offset++];
            // A one-byte array yields an 8-bit BitArray with the same bit numbering that getData
            // used, so the flags round-trip.
            _flags = new BitArray(flags);

            // Each byte reads back as 0 to 255 and is never negative.
            _upEndpoint = data[offset++];
            _downEndpoint = data[offset++];
            _neutralPoint = data[offset++];
            _power = data[offset++];

            // Split the number into 2 bytes (in reverse order) so we can get the speed
            byte[] shortVal = new byte[2];
            shortVal[0] = data[offset++];
            shortVal[1] = data[offset++];
            // This undoes the reversal in getData: 0x03, 0xE8 becomes 1000. A set high bit gives a
            // negative speed, so 0xFF, 0xFF gives -1.
            Array.Reverse(shortVal);
            _speed = BitConverter.ToInt16(shortVal, 0);
        }
    }
}
