namespace VpxLink.Message
{
    /// <summary>
    /// WigWagModeMessage are used to change whether the wigwags are in auto or 
    /// manual mode.  WigWags can be triggered automatically or powered normally using
    /// this message.
    /// 
    /// Sending/receiving the WigWagModeMessage:
    /// When the WigWagModeMessage is sent by the application it is with the 
    /// intent of changing the wigwag mode to either auto or manual.  On success,
    /// the wigwag mode will be changed to the desired mode, and is reported via the
    /// WigWagStatus message.  On failure, a fault is reported if applicable.  
    /// 
    /// </summary>
    public class WigWagModeMessage:IMessage
    {
        /// <summary> Gets or sets the wigwag mode.
        /// 
        /// </summary>
        public WigWagMode WigWagMode
        {
            get
            {
                return _wigWagMode;
            }
            set
            {
                _wigWagMode = value;
            }
        }
        /// <summary> WigWagMode describing the current mode of the wig wag - auto or manual
        /// 
        /// </summary>
        private WigWagMode _wigWagMode;

        /// <summary> wigWagMode length in bytes</summary>
        public const int DataLength = 1;

        /// <summary> Constructs a new WigWagModeMessage</summary>
        public WigWagModeMessage()
            : base(WigWagModeMajor, WigWagModeMinor, EndPointType.Unknown)
        {
            _dataLength = DataLength;
            // The parameterless form stays in Auto until the setter or setData changes it.
            _wigWagMode = WigWagMode.Auto;
        }

        /// <summary> Constructs a new WigWagModeMessage</summary>
        public WigWagModeMessage(EndPointType destination, WigWagMode wigWagMode)
            : base(WigWagModeMajor, WigWagModeMinor, destination)
        {
            _dataLength = DataLength;
            _wigWagMode = wigWagMode;
        }

        /// <summary> Gets data portion of message.</summary>
        /// <returns> byte[] Data portion of message.
        /// </returns>
        public override byte[] getData()
        {
            byte[] msg = new byte[DataLength];
            // The mode's underlying value is cast to a single byte, so only its low 8 bits are
            // sent.
            msg[0] = (byte)_wigWagMode;
            return msg;
        }

        /// <param name="data">The data.
        /// 
        /// Sets data portion of message.
        /// </param>
        public override void setData(byte[] data)
        {
            if ((data == null) || (data.Length != _dataLength))
                return;

            // Any byte is cast straight to WigWagMode without a range check, so a value with no
            // named member is stored as received.
            _wigWagMode = (WigWagMode)data[0];
        }
    }
}
