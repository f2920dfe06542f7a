/*
 * Defines the frame every VP-X message shares and the codes that identify each message type. A
 * frame is an 8-byte header (two sync bytes, major, minor, count, source, destination, data
 * length), then the payload from the subclass's getData, then one checksum byte. The major code
 * names a group and the minor code a message within it; MessageFactory reads those two header
 * bytes to pick the subclass. Subclasses supply the payload through getData and setData and must
 * set _dataLength, which the header reports.
 */
namespace VpxLink.Message
{
	public abstract class IMessage
	{
	    /****** MESSAGE GROUPS ******/
	    public const int SystemGroup = 0x10;
	    public const int DeviceGroup = 0x11;
	    public const int StatusGroup = 0x12;
	    public const int PowerGroup = 0x13;
	    public const int FaultGroup = 0x14;
	    public const int DataGroup = 0x15;
        public const int TesterGroup = 0x30;

	    /****** SYSTEM GROUP ******/
	    public const int PingMajor = SystemGroup;
	    public const int PingMinor = 0x00;
	    public const int VersionMessageMajor = SystemGroup;
	    public const int VersionMessageMinor = 0x01;
	    public const int SoftwareUpdateMajor = SystemGroup;
	    public const int SoftwareUpdateMinor = 0x02;
        public const int EepromEraseMajor = SystemGroup;
        public const int EepromEraseMinor = 0x03;
        public const int DebugMajor = SystemGroup;
	    public const int DebugMinor = 0xFF;
		public const int LogMajor = SystemGroup;
	    public const int LogMinor = 0xFE;
		public const int RebootMajor = SystemGroup;
	    public const int RebootMinor = 0xFD;

	    /****** DEVICE GROUP ******/
	    public const int DeviceSpecMajor = DeviceGroup;
	    public const int DeviceSpecMinor = 0x00;
	    public const int SystemSpecMajor = DeviceGroup;
	    public const int SystemSpecMinor = 0x01;
	    public const int TrimSpecMajor = DeviceGroup;
	    public const int TrimSpecMinor = 0x02;
        public const int FlapSpecMajor = DeviceGroup;
        public const int FlapSpecMinor = 0x03;
        public const int WigWagSpecMajor = DeviceGroup;
        public const int WigWagSpecMinor = 0x04;
	    public const int DeviceSpecQueryMajor = DeviceGroup;
	    public const int DeviceSpecQueryMinor = 0x05;
        public const int SpecAckMajor = DeviceGroup;
        public const int SpecAckMinor = 0x06;
        public const int DeviceNameMajor = DeviceGroup;
        public const int DeviceNameMinor = 0x07;
        public const int DeviceNameQueryMajor = DeviceGroup;
        public const int DeviceNameQueryMinor = 0x08;
        public const int DeviceEnableMajor = DeviceGroup;
        public const int DeviceEnableMinor = 0x09;
        public const int AdvancedSettingsMajor = DeviceGroup;
        public const int AdvancedSettingsMinor = 0x0A;
        public const int ConfigSpecEnableMajor = DeviceGroup;
        public const int ConfigSpecEnableMinor = 0x0B;

        /****** STATUS GROUP ******/
	    public const int SystemStatusMajor = StatusGroup;
	    public const int SystemStatusMinor = 0x00;
	    public const int DeviceStatusMajor = StatusGroup;
	    public const int DeviceStatusMinor = 0x01;
	    public const int FlapTrimStatusMajor = StatusGroup;
	    public const int FlapTrimStatusMinor = 0x02;
	    public const int FaultStatusMajor = StatusGroup;
	    public const int FaultStatusMinor = 0x03;

	    /****** POWER GROUP ******/
	    public const int DevicePowerMajor = PowerGroup;
	    public const int DevicePowerMinor = 0x00;
	    public const int TrimMoveMajor = PowerGroup;
	    public const int TrimMoveMinor = 0x01;
        public const int FlapMoveMajor = PowerGroup;
        public const int FlapMoveMinor = 0x02;
        public const int WigWagModeMajor = PowerGroup;
        public const int WigWagModeMinor = 0x03;

	    /****** FAULT GROUP ******/
	    public const int DeviceClearMajor = FaultGroup;
	    public const int DeviceClearMinor = 0x00;

        /****** DATA GROUP ******/
        public const int ExtDataMajor = DataGroup;
	    public const int ExtDataMinor = 0x00;
        public const int Vp200SystemStatusMajor = DataGroup;
        public const int Vp200SystemStatusMinor = 0x03;

        /****** TESTER GROUP ******/
        public const int TestControlMajor = TesterGroup;
        public const int TestControlMinor = 0x00;
        public const int TestPinControlMajor = TesterGroup;
        public const int TestPinControlMinor = 0x01;
        public const int TestStatusMajor = TesterGroup;
        public const int TestStatusMinor = 0x02;
        public const int TestPinShortMajor = TesterGroup;
        public const int TestPinShortMinor = 0x03;
        public const int TestTrimShortMajor = TesterGroup;
        public const int TestTrimShortMinor = 0x04;
        public const int TestFlapShortMajor = TesterGroup;
        public const int TestFlapShortMinor = 0x05;
        public const int TestBatteryContactorShortMajor = TesterGroup;
        public const int TestBatteryContactorShortMinor = 0x06;
        public const int TestStarterShortMajor = TesterGroup;
        public const int TestStarterShortMinor = 0x07;

        /****** MESSAGE COMPONENT SIZES ******/
        public const int Header0 = 0xE7;
	    public const int Header1 = 0x7E;
	    /// <summary>
	    /// The Index constants give each field's offset in the header, in the order getHeader
	    /// writes them.
	    /// </summary>
	    public const int IndexHeader0 = 0;
	    public const int IndexHeader1 = 1;
	    public const int IndexMajor = 2;
	    public const int IndexMinor = 3;
	    public const int IndexCount = 4;
	    public const int IndexSource = 5;
	    public const int IndexDestintation = 6;
		public const int IndexDataLength = 7;
		public const int HeaderLength = 8;
		/// <summary>
		/// 255 − 8 − 1 = 246 payload bytes fit in a maximum frame once the header and checksum are
		/// counted.
		/// </summary>
		public const int MessageDataSize = MessageMaxSize - HeaderLength - 1;
		public const int MessageMaxSize = 255;

	    private int _major;
	    private int _minor;
	    private int _count;

	    private EndPointType _source;
	    private EndPointType _destination;

		/// <summary>
		/// The payload length written into header byte 7. Each subclass sets it in its constructors
		/// or in setData, and it stays 0 if a subclass never does.
		/// </summary>
		protected int _dataLength;

        public int Major
        {
            get { return _major; }
            set { _major = value; }
        }

        public int Minor
        {
            get { return _minor; }
            set { _minor = value; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

	    public EndPointType Source
	    {
			get { return _source; }
			set { _source= value;}
		}

		public EndPointType Destination
		{
			get { return _destination;}
			set { _destination = value;}
	    }

		public int Length
		{
		    get { return _dataLength; }
		}

        /// <summary>
        /// Count starts at 0 and Source at ControlUnit; MessageFactory overwrites count, source and
        /// destination from a received header.
        /// </summary>
        public IMessage( int major, int minor, EndPointType destination)
        {
            Major = major;
            Minor = minor;
            Destination = destination;

            _source = EndPointType.ControlUnit;
        }

        public byte[] getHeader()
		{
			// Every field is cast to byte, so a major, minor, count or length above 255 keeps only
			// its low 8 bits.
			byte[] header =
			{
				(byte)Header0,
		        (byte)Header1,
		        (byte)Major,
		        (byte)Minor,
		        (byte)Count,
		        (byte)Source,
		        (byte)Destination,
		        (byte)Length
			};

			return header;
        }

        public byte[] getMessageBytes()
		{
			byte[] header = getHeader();
			byte[] data = getData();

			// Room for the header, the payload and one trailing checksum byte; for example, a
			// 4-byte payload gives 8 + 4 + 1 = 13 bytes.
			int size = header.Length + data.Length + 1;

		    byte[] message = new byte[size];

		    int i = 0;
		    //copy header chars
		    foreach(byte b in header) 
			{
		    	message[i++] = b;
		    }

		    //copy data bytes
		    foreach(byte b in data) 
			{
		    	message[i++] = b;
		    }

		    //add checksum
		    message[i++] = calcChecksum(message);

		    return message;
        }

		public byte getChecksum()
		{
			// getMessageBytes already ends with the checksum; recomputing over that array skips
			// the last byte and yields the same value.
			byte[] message = getMessageBytes();
			return calcChecksum(message);
		}

		/// <summary>
		/// XORs every byte except the last, then inverts the result. For E7 7E 10 00 plus a
		/// trailing slot, the running XOR is 0x99, then 0x89, then 0x89, which inverts to 0x76. A
		/// null array gives 0, and an empty or one-byte array gives 0xFF.
		/// </summary>
		public static byte calcChecksum(byte[] data)
		{
			if(data == null) return 0;

		    byte checksum = 0;

		    for(int i = 0; i < (data.Length - 1); i++) {
				checksum ^= data[i];
			}

		    checksum = (byte)~checksum;

		    return checksum;
        }

        /// <summary>
        /// Returns the payload bytes that follow the header.
        /// </summary>
        public abstract byte[] getData();

        /// <summary>
        /// Fills the subclass's fields from a received payload.
        /// </summary>
        public abstract void setData( byte[] data);
	}
}
