namespace VpxLink.Message
{
	using System;

	public class FlapShortMessage : IMessage
	{
		public const int DataLength = 6;

		private McuPort _port;
		private byte _pin;
		private byte _adc;
		private bool _pass;

		private int _current;	// for PC use only, can't exceed 16 bits

		/// <summary>
		/// MCU port driving lamp
		/// </summary>
		public McuPort Port
		{
			get { return _port; }
			set { _port = value; }
		}

		/// <summary>
		/// MCU pin driving lamp
		/// </summary>
		public byte Pin
		{
			get { return _pin; }
			set { _pin = value; }
		}

		/// <summary>
		/// ADC for current reading
		/// </summary>
		/// <value>The adc.</value>
		public byte Adc
		{
			get { return _adc; }
			set { _adc = value; }
		}

		/// <summary>
		/// Current reading through the lamp output
		/// </summary>
		public int Current
		{
			get { return _current; }
			set { _current = value; }
		}

		/// <summary>
		/// Did the current reading pass for the VPX200
		/// </summary>
		/// <value><c>true</c> if it pass; else <c>false</c>.</value>
		public bool Pass
		{
			get { return _pass; }
			set { _pass = value; }
		}

		public FlapShortMessage ()
			: base (TestFlapShortMajor, TestFlapShortMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
		}

		public FlapShortMessage (EndPointType destination, McuPort port, byte pin, byte adc)
			: base (TestFlapShortMajor, TestFlapShortMinor, destination)
		{
			_dataLength = DataLength;

			_port = port;
			_pin = pin;
			_adc = adc;
		}

		#region byte array serialization
		/// <summary>
		/// Serialize message data into a byte array
		/// </summary>
		/// <returns></returns>
		public override byte[] getData()
		{
			var data = new byte[DataLength];
			data[0] = (byte)_port;
			data[1] = _pin;
			data[2] = _adc;

			return data;
		}
			
		/// <summary>
		/// Deserialize message data from byte array
		/// </summary>
		/// <param name="data"></param>
		public override void setData(byte[] data)
		{
			if ((data == null) || (data.Length != _dataLength))
			{
				return;
			}

			var i = 0;
			_port = (McuPort)data[i++];
			_pin = data[i++];
			_adc = data[i++];
			var temp = new byte[2];
			temp[0] = data[i++];
			temp[1] = data[i++];
			_current = BitConverter.ToInt16 (temp, 0);
			_pass = (data [i++] == 1) ? true : false;
		}

		#endregion byte array serialization
	}
}
