/*
 * Defines a ping message whose whole payload is the single AckFlag byte; getData returns it and
 * setData replaces it only from a one-byte array.
 */
namespace VpxLink.Message
{
    public class PingMessage : IMessage
    {
        public const int DataLength = 1;
        private const byte ProtocolId = 0;

        private byte _responseCode;

        public byte AckFlag
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }

        public PingMessage()
            : base(PingMajor, ProtocolId, EndPointType.Unknown)
        {
            _dataLength = DataLength;
            _responseCode = 0;
        }

        /// <summary>
        /// The ack flag given here is sent as it is; the serial bootloader pings with 0.
        /// </summary>
        public PingMessage(EndPointType destination, byte ackFlag)
            : base(PingMajor, ProtocolId, destination)
        {
            _dataLength = DataLength;
            _responseCode = ackFlag;
        }

        public override byte[] getData()
        {
            byte[] data = { _responseCode };
            return data;
        }

        /// <summary>
        /// Null or any length other than one leaves the flag unchanged.
        /// </summary>
        public override void setData(byte[] data)
        {
            if (data == null) return;

            int iLength = data.Length;
            if (iLength != _dataLength) return;

            _responseCode = data[0];
        }

    }
}
