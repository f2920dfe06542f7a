namespace VpxLink.Message
{
	using System;
	using System.Collections;

	public class TestStatusMessage : IMessage
	{
		public const int DataLength = 115;

		private bool _serialLoopbackOk;
		#region port values
		private BitArray _portA = new BitArray(8);
		private BitArray _portB = new BitArray(8);
		private BitArray _portC = new BitArray(8);
		private BitArray _portD = new BitArray(8);
		private BitArray _portE = new BitArray(8);
		private BitArray _portF = new BitArray(8);
		private BitArray _portG = new BitArray(8);
		private BitArray _portH = new BitArray(8);
		private BitArray _portJ = new BitArray(8);
		private BitArray _portK = new BitArray(8);
		private BitArray _portL = new BitArray(8);
		#endregion port values
		#region pin values
		private BitArray _pinA = new BitArray(8);
		private BitArray _pinB = new BitArray(8);
		private BitArray _pinC = new BitArray(8);
		private BitArray _pinD = new BitArray(8);
		private BitArray _pinE = new BitArray(8);
		private BitArray _pinF = new BitArray(8);
		private BitArray _pinG = new BitArray(8);
		private BitArray _pinH = new BitArray(8);
		private BitArray _pinJ = new BitArray(8);
		private BitArray _pinK = new BitArray(8);
		private BitArray _pinL = new BitArray(8);
		#endregion pin values

		#region analog values
		private short[] adcP = new short[14];
		private short[] adc7490 = new short[16];
		private short[] adc7490_2 = new short[16];
		#endregion analog values

		public TestStatusMessage ()
			: base (TestStatusMajor, TestStatusMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
		}

		#region analog input values
		/// <summary>
		/// Values for internal ADCs
		/// </summary>
		/// <returns>The processor ADC.</returns>
		/// <param name="channel">Channel.</param>
		/// <remarks>
		///	0	PF2 FLAP CS
		///	1	PF3 FLAP MON
		///	2	PF4 BATT CS
		///	3	PF5 BATT MON
		///	4	PF6 BATT2 CS
		///	5	PF7 BATT2 MON
		///	6	PF8 ALT CS
		///	7	PF9 ALT MON
		///	8	PE5 ALT2 MON OR TEST RESISTANCE
		///	9	PE4 LAMP 1
		///	10	PE3 LAMP 2
		///	11	PE2 LAMP 3
		///	12	PK6 LAMP 4
		///	13	PK7 BG (THERMISTOR, AT0041 REV 1.0 ONLY)
		/// </remarks>
		public short GetProcessorAdc(int channel)
		{
			if ((channel < 0) || (channel >= 14))
			{
				return 0;
			}
			return adcP[channel];
		}

		/// <summary>
		/// Values for 7490 (first 16 channels)
		/// </summary>
		/// <returns>The adc.</returns>
		/// <param name="channel">Channel.</param>
		/// <remarks>
		///	0	PE6 ACC CS
		///	1	PE7 ACC2 CS
		///	2	PD2 LAMP_CMD1 (LAMP VOLTAGE FOR LAMP_CUR_MON1)
		///	3	PD1 LAMP_CMD2 (LAMP VOLTAGE FOR LAMP_CUR_MON2)
		///	4	PD0 LAMP_CMD3 (LAMP VOLTAGE FOR LAMP_CUR_MON3)
		///	5	PC5 LAMP_CMD4 (LAMP VOLTAGE FOR LAMP_CUR_MON4)
		///	6	PD7 LAMP_CUR_MON1
		///	7	PD6 LAMP_CUR_MON2
		///	8	PD5 LAMP_CUR_MON3
		///	9	PD4 LAMP_CUR_MON4
		///	10   PD3 ALT_FIELD FEEDBACK 
		///	11   12V MON
		///	12	ALT_CHARGE LIGHT (VP200)
		///	13	ALT_STARTER REGEN
		///	14	ALT_STATOR TEMP
		///	15	SPARE
		/// </remarks>
		public short GetAdc(int channel)
		{
			if ((channel < 0) || (channel >= 16))
			{
				return 0;
			}
			return adc7490[channel];
		}

		/// <summary>
		/// Values for 7490 (last 15 channels ... channel 0 dupicated in this array)
		/// </summary>
		/// <returns>The adc.</returns>
		/// <param name="channel">Channel.</param>
		/// <remarks>
		///	0	PE6 ACC CS (SAME AS CHANNEL 0 OF ADC1)
		///	1	PB0 FAN_OUT (FAN TEMPERATURE SIGNAL)
		///	2	PE1 BAROMETER
		///	3	PB4 VOUT 2 (DIO)
		///	4	PH6 VOUT 4 (DIO)
		///	5	PJ2 VOUT 6 (DIO)
		///	6	PA2 VOUT 8 (DIO)
		///	7	PB5 VOUT 3 (DIO)
		///	8	PH7 VOUT 5 (DIO)
		///	9	PJ1 VOUT 7 (DIO)
		///	10	PG0 VOUT 9 (DIO)
		///	11	PG1 VOUT 10 (DIO)
		///	12	PG2 VOUT 11 (DIO)
		///	13	PG3 VOUT 12 (DIO)
		///	14	PA0 VOUT 13 (DIO)
		///	15	PA1 VOUT 14 (DIO)
		/// </remarks>
		public short GetAdc2(int channel)
		{
			if ((channel < 0) || (channel > 15))
			{
				return 0;
			}
			return adc7490_2[channel];
		}
		#endregion analog input values

		/// <summary>
		/// Bit array for port A values
		/// </summary>
		/// <value>The port A.</value>
		public BitArray PortA
		{
			get { return _portA; }
		}
		/// <summary>
		/// Bit array for port B values
		/// </summary>
		/// <value>The port B.</value>
		public BitArray PortB
		{
			get { return _portB; }
		}
		/// <summary>
		/// Bit array for port C values
		/// </summary>
		/// <value>The port C.</value>
		public BitArray PortC
		{
			get { return _portC; }
		}
		/// <summary>
		/// Bit array for port D values
		/// </summary>
		/// <value>The port D.</value>
		public BitArray PortD
		{
			get { return _portD; }
		}
		/// <summary>
		/// Bit array for port E values
		/// </summary>
		/// <value>The port E.</value>
		public BitArray PortE
		{
			get { return _portE; }
		}
		/// <summary>
		/// Bit array for port F values
		/// </summary>
		/// <value>The port F.</value>
		public BitArray PortF
		{
			get { return _portF; }
		}
		/// <summary>
		/// Bit array for port G values
		/// </summary>
		/// <value>The port G.</value>
		public BitArray PortG
		{
			get { return _portG; }
		}
		/// <summary>
		/// Bit array for port H values
		/// </summary>
		/// <value>The port H.</value>
		public BitArray PortH
		{
			get { return _portH; }
		}
		/// <summary>
		/// Bit array for port J values
		/// </summary>
		/// <value>The port J.</value>
		public BitArray PortJ
		{
			get { return _portJ; }
		}
		/// <summary>
		/// Bit array for port K values
		/// </summary>
		/// <value>The port K.</value>
		public BitArray PortK
		{
			get { return _portK; }
		}
		/// <summary>
		/// Bit array for port L values
		/// </summary>
		/// <value>The port L.</value>
		public BitArray PortL
		{
			get { return _portL; }
		}

		/// <summary>
		/// Bit array for pin A values
		/// </summary>
		/// <value>The pin A.</value>
		public BitArray PinA
		{
			get { return _pinA; }
		}
		/// <summary>
		/// Bit array for pin B values
		/// </summary>
		/// <value>The pin B.</value>
		public BitArray PinB
		{
			get { return _pinB; }
		}
		/// <summary>
		/// Bit array for pin C values
		/// </summary>
		/// <value>The pin C.</value>
		public BitArray PinC
		{
			get { return _pinC; }
		}
		/// <summary>
		/// Bit array for pin D values
		/// </summary>
		/// <value>The pin D.</value>
		public BitArray PinD
		{
			get { return _pinD; }
		}
		/// <summary>
		/// Bit array for pin E values
		/// </summary>
		/// <value>The pin E.</value>
		public BitArray PinE
		{
			get { return _pinE; }
		}
		/// <summary>
		/// Bit array for pin F values
		/// </summary>
		/// <value>The pin F.</value>
		public BitArray PinF
		{
			get { return _pinF; }
		}
		/// <summary>
		/// Bit array for pin G values
		/// </summary>
		/// <value>The pin G.</value>
		public BitArray PinG
		{
			get { return _pinG; }
		}
		/// <summary>
		/// Bit array for pin H values
		/// </summary>
		/// <value>The pin H.</value>
		public BitArray PinH
		{
			get { return _pinH; }
		}
		/// <summary>
		/// Bit array for pin J values
		/// </summary>
		/// <value>The pin J.</value>
		public BitArray PinJ
		{
			get { return _pinJ; }
		}
		/// <summary>
		/// Bit array for pin K values
		/// </summary>
		/// <value>The pin K.</value>
		public BitArray PinK
		{
			get { return _pinK; }
		}
		/// <summary>
		/// Bit array for pin L values
		/// </summary>
		/// <value>The pin L.</value>
		public BitArray PinL
		{
			get { return _pinL; }
		}

		/// <summary>
		/// On the PS Lamp boards, is serial loopback on A0 OK.
		/// </summary>
		/// <value><c>true</c> if loopback OK; else <c>false</c>.</value>
		public bool SerialLoopbackOk
		{
			get { return _serialLoopbackOk; }
		}

		#region byte array serialization
		/// <summary>
		/// Serialize message data into a byte array
		/// </summary>
		/// <returns></returns>
		public override byte[] getData()
		{
			var data = new byte[DataLength];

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
			_portA = new BitArray(new byte[]{data[i++]});
			_portB = new BitArray(new byte[]{data[i++]});
			_portC = new BitArray(new byte[]{data[i++]});
			_portD = new BitArray(new byte[]{data[i++]});
			_portE = new BitArray(new byte[]{data[i++]});
			_portF = new BitArray(new byte[]{data[i++]});
			_portG = new BitArray(new byte[]{data[i++]});
			_portH = new BitArray(new byte[]{data[i++]});
			_portJ = new BitArray(new byte[]{data[i++]});
			_portK = new BitArray(new byte[]{data[i++]});
			_portL = new BitArray(new byte[]{data[i++]});

			_pinA = new BitArray(new byte[]{data[i++]});
			_pinB = new BitArray(new byte[]{data[i++]});
			_pinC = new BitArray(new byte[]{data[i++]});
			_pinD = new BitArray(new byte[]{data[i++]});
			_pinE = new BitArray(new byte[]{data[i++]});
			_pinF = new BitArray(new byte[]{data[i++]});
			_pinG = new BitArray(new byte[]{data[i++]});
			_pinH = new BitArray(new byte[]{data[i++]});
			_pinJ = new BitArray(new byte[]{data[i++]});
			_pinK = new BitArray(new byte[]{data[i++]});
			_pinL = new BitArray(new byte[]{data[i++]});

			for (var ch=0;ch<14;ch++)
			{
				var temp = new byte[2];
				temp[0] = data[i++];
				temp[1] = data[i++];
				adcP[ch] = BitConverter.ToInt16 (temp, 0);
			}
			for (var ch=0;ch<16;ch++)
			{
				var temp = new byte[2];
				temp[0] = data[i++];
				temp[1] = data[i++];
				adc7490[ch] = BitConverter.ToInt16 (temp, 0);
			}
			for (var ch=0;ch<16;ch++)
			{
				var temp = new byte[2];
				temp[0] = data[i++];
				temp[1] = data[i++];
				adc7490_2[ch] = BitConverter.ToInt16 (temp, 0);
			}

			_serialLoopbackOk = (data [i++] == 1) ? true : false;
		}
		#endregion byte array serialization
	}
}
