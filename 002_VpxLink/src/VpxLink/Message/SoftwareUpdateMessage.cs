/*
 * Defines a software update command message, protocol id 2, with no payload: getData returns an
 * empty array and setData stores nothing.
 */
namespace VpxLink.Message
{
    public class SoftwareUpdateMessage : IMessage
    {
        public const int DataLength = 0;
        private const byte ProtocolId = 2;

        public SoftwareUpdateMessage()
            : base(SoftwareUpdateMajor, ProtocolId, EndPointType.Unknown)
        {
            _dataLength = DataLength;
        }

        public SoftwareUpdateMessage(EndPointType destination) :
            base(SoftwareUpdateMajor, ProtocolId, destination)
        {
            _dataLength = DataLength;
        }

        public override byte[] getData()
        {
            byte[] data = { };
            return data;
        }

        /// <summary>
        /// Only the length checks run; with no fields to fill, every input leaves the message as it
        /// was.
        /// </summary>
        public override void setData(byte[] data)
        {
            if (data == null) return;

            int iLength = data.Length;
            if (iLength != _dataLength) return;
        }
    }
}
