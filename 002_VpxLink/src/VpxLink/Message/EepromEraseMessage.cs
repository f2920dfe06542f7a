/*
 * A one-byte message whose single byte is the ack flag given when sending and the response code
 * read back when receiving; the default constructor sets it to zero, and setData ignores null or
 * any length other than 1.
 */
namespace VpxLink.Message
{
	public class EepromEraseMessage : IMessage
	{
		public const int DataLength = 1;

		public EepromEraseMessage ()
			: base(EepromEraseMajor, EepromEraseMinor, EndPointType.Unknown)
		{
            _dataLength = DataLength;
			_responseCode = 0;
		}

		public EepromEraseMessage(EndPointType destination, byte ackFlag)
			: base(EepromEraseMajor, EepromEraseMinor, destination)
		{
			_dataLength = DataLength;
			_responseCode = ackFlag;
		}

		public override byte[] getData()
		{
			byte[] data = new byte[DataLength];
			data[0] = _responseCode;
			return data;
		}

		public override void setData(byte[] data)
		{
			if (data == null)
				return;
			if (data.Length != _dataLength)
				return;
			_responseCode = data[0];
		}

		public byte ResponseCode { get { return _responseCode; } set { _responseCode = value; } }

		private byte _responseCode;
	}
}
