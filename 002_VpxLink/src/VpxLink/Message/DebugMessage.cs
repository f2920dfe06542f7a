/*
 * Carries a text log line as a system-group message with the Log major and minor codes. Each
 * character is stored as one byte, and the header's data length is kept equal to the text length.
 */
namespace VpxLink.Message
{
    public class DebugMessage : IMessage
    {
        private string _logMessage;

        public string LogMessage
        {
            get { return _logMessage; }
            set {
                _logMessage = value;
                _dataLength = _logMessage.Length;
            }
        }

        public DebugMessage() : base(LogMajor, LogMinor, EndPointType.Unknown)
        {
            _logMessage = "";
        }

        public DebugMessage(EndPointType destination, string message) : base(LogMajor, LogMinor, destination)
        {
            _logMessage = message;
            _dataLength = message == null ? 0 : message.Length;
        }

        public override byte[] getData()
        {
            char[] chars = (LogMessage ?? "").ToCharArray();     // the constructor takes a null message

            byte[] data = new byte[chars.Length];

            for( int i = 0; i < chars.Length; i++)
            {
                // Each char is cast to a single byte, so only its low 8 bits are sent.
                data[i] = (byte)chars[i];
            }

            return data;
        }

        public override void setData(byte[] data)
        {
            if (data == null)
                return;

            char[] chars = new char[data.Length];

            for (int i = 0; i < data.Length; i++)
            {
                // Decoding reverses the cast byte by byte, so a received 0x41 becomes 'A'.
                chars[i] = (char)data[i];
            }

            LogMessage = new string(chars);
            _dataLength = LogMessage.Length;
        }
    }
}
