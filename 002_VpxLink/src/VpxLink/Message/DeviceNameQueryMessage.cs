/*
 * Wraps one circuit identifier in a one-byte message; a default instance holds CircuitId.Unknown
 * until setData fills it.
 */
namespace VpxLink.Message
{
    public class DeviceNameQueryMessage : IMessage
    {
        public const int DataLength = 1;
        private CircuitId _id;
        public CircuitId Id
        {
            get { return _id; }
            set { _id = value; }
        }


        public DeviceNameQueryMessage() :
            base(DeviceNameQueryMajor, DeviceNameQueryMinor, EndPointType.Unknown)
        {
           _dataLength = DataLength;
            _id = CircuitId.Unknown;
        }

        public DeviceNameQueryMessage(EndPointType destination, CircuitId id ) :
            base(DeviceNameQueryMajor, DeviceNameQueryMinor, destination)
        {
            _dataLength = DataLength;
            _id = id;
        }

        public override byte[] getData()
        {
            byte[] data = new byte[DataLength];

           // The identifier is cast straight to a byte, so it is written as its numeric enum
           // value.
           data[0] = (byte)Id;

            return data;
        }

        public override void setData(byte[] data)
        {
            // This compares against the constant rather than the instance length; anything but
            // exactly one byte leaves the id unchanged.
            if (data == null || data.Length != DataLength)
                return;
            
            _id = (CircuitId)data[0];

           
        }
    }
}
