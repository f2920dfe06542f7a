namespace VpxLink.Message
{
	using System;

	/// <summary>
	/// Version message.
	/// </summary>
	public class VersionMessage :IMessage
	{
		/// <summary>
		/// The payload is three bytes in this order: hardware version, software major, software
		/// minor.
		/// </summary>
		public const int DataLength = 3;		// hardware, software major, software minor

		private int _hardwareVersion;
		private int _softwareMajor;
		private int _softwareMinor;

		/// <summary>
		/// Returns the hardware version of the device.
		/// </summary>
		public int HardwareVersion
		{
			get { return _hardwareVersion; }
			set { _hardwareVersion = value; }
		}

		/// <summary>
		/// The software major version of the device.
		/// </summary>
		public int SoftwareMajor
		{
			get { return _softwareMajor; }
			set { _softwareMajor = value; }
		}

		/// <summary>
		/// The software minor version of the device.
		/// </summary>
		public int SoftwareMinor
		{
			get { return _softwareMinor; }
			set { _softwareMinor = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VpxLink.Message.VersionMessage"/> class.
		/// </summary>
		public VersionMessage()
			: base(VersionMessageMajor, VersionMessageMinor, EndPointType.Unknown)
		{
			// The parameterless constructor takes its values from VpxVersion, so such a message
			// starts out describing those versions.
			_dataLength = DataLength;
			_hardwareVersion = VpxVersion.HardwareVersion;
			_softwareMajor = VpxVersion.SoftwareVersionMajor;
			_softwareMinor = VpxVersion.SoftwareVersionMinor;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VpxLink.Message.VersionMessage"/> class.
		/// </summary>
		/// <param name='destination'>
		/// Destination.
		/// </param>
		/// <param name='hardwareVersion'>
		/// Hardware version.
		/// </param>
		/// <param name='softwareMajor'>
		/// Software major.
		/// </param>
		/// <param name='softwareMinor'>
		/// Software minor.
		/// </param>
		public VersionMessage(EndPointType destination, int hardwareVersion, int softwareMajor, int softwareMinor)
			: base(VersionMessageMajor, VersionMessageMinor, destination)
		{
			_dataLength = DataLength;
			_hardwareVersion = hardwareVersion;
			_softwareMajor = softwareMajor;
			_softwareMinor = softwareMinor;
		}

		#region byte array serialization
		/// <summary>
		/// Serialize message data into a byte array
		/// </summary>
		/// <returns></returns>
		public override byte[] getData()
		{
			var data = new byte[DataLength];

			// Only the low byte of each value is sent. For example, a version of 300 goes out as
			// 44 (300 - 256).
			data[0] = (byte)HardwareVersion;
			data[1] = (byte)SoftwareMajor;
			data[2] = (byte)SoftwareMinor;
			return data;
		}

		/// <summary>
		/// Deserialize message data from byte array
		/// </summary>
		/// <param name="data"></param>
		public override void setData(byte[] data)
		{
			// Null or wrong-length data leaves all three fields as they were. A message made by
			// the parameterless constructor then still holds the VpxVersion values.
			if ((data == null) || (data.Length != _dataLength))
			{
				return;
			}

			HardwareVersion = data[0];
			SoftwareMajor = data[1];
			SoftwareMinor = data[2];
		}
		#endregion byte array serialization
	}
}
