/*
 * Carries an acknowledgement as two bytes, a circuit id and an error code, each cast to a single
 * byte on the way out and widened back on the way in.
 */
namespace VpxLink.Message
{
    public class SpecAckMessage : IMessage
    {
        public const int DataLength = 2;
        private CircuitId _circuitId;
        /// <summary>
        /// Circuit ID for ack
        /// </summary>
        public CircuitId CircuitId
        {
            get { return _circuitId; }
            set { _circuitId = value; }
        }
        private int _errorCode;
        /// <summary>
        /// Error Code for ACK
        /// </summary>
        public int ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        public SpecAckMessage() : base(SpecAckMajor, SpecAckMinor, EndPointType.Unknown)
        {
            _dataLength = DataLength;
            // A default instance names the flaps circuit with error code 0 until setData
            // overwrites both.
            _circuitId = VpxLink.CircuitId.Flaps;
            _errorCode = 0;
        }

        public SpecAckMessage(EndPointType destination, CircuitId circuitId, int errorCode) :
            base(SpecAckMajor, SpecAckMinor, destination)
        {
            _dataLength = DataLength;
            _circuitId = circuitId;
            _errorCode = errorCode;
        }

        public override byte[] getData()
        {
            byte[] data = new byte[DataLength];

            data[0] = (byte)CircuitId;
            // The cast keeps only the low eight bits, so an error code of 300 is sent as 44, and
            // setData can only return values from 0 to 255.
            data[1] = (byte)ErrorCode;

            return data;
        }

        public override void setData(byte[] data)
        {
            if (data == null || data.Length != _dataLength)
                return;

            CircuitId = (CircuitId)data[0];
            ErrorCode = data[1];

        }
    }
}
