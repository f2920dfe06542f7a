/*
 * Packs external flight data (airspeed, ground speed, altitude, fuel pressure, RPM) and a byte of
 * validity flags into a 13-byte payload, and unpacks it again. The layout is bytes 0-1 airspeed,
 * 2-3 ground speed, 4-7 altitude, 8-9 fuel pressure, 10-11 RPM and 12 flags. Every multi-byte
 * field is reversed from BitConverter's machine order, which gives big-endian on a little-endian
 * host.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace VpxLink.Message
{
	public class ExternalDataMessage : IMessage
	{
		public const int DataLength = 13;
		private const int IndicatedAirspeedValidBit = 7;
		private const int GroundSpeedValidBit = 6;
		private const int AltitudeValidBit = 5;
		private const int FuelPressureValidBit = 4;
		private const int RpmValidBit = 3;
		
		public ExternalDataMessage ()
			: base(ExtDataMajor, ExtDataMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
		}
			
		public override byte[] getData()
		{
			byte[] data = new byte[_dataLength];
			int index = 0;
			// The int value is cast to Int16, so anything outside -32768..32767 wraps. For example
			// 250 gives FA 00, which is reversed to 00 FA on the wire.
			byte[] cvt = BitConverter.GetBytes((Int16)_indicatedAirspeed);
			Array.Reverse(cvt);
			data[index++] = cvt[0];
			data[index++] = cvt[1];
			cvt = BitConverter.GetBytes((Int16)_groundSpeed);
			Array.Reverse(cvt);
			data[index++] = cvt[0];
			data[index++] = cvt[1];
			// Altitude keeps all four bytes of the int, with no cast.
			cvt = BitConverter.GetBytes(_altitude);
			Array.Reverse(cvt);
			data[index++] = cvt[0];
			data[index++] = cvt[1];
			data[index++] = cvt[2];
			data[index++] = cvt[3];
			cvt = BitConverter.GetBytes((Int16)_fuelPressure);
			Array.Reverse(cvt);
			data[index++] = cvt[0];
			data[index++] = cvt[1];
			cvt = BitConverter.GetBytes((Int16)_rpm);
			Array.Reverse(cvt);
			data[index++] = cvt[0];
			data[index++] = cvt[1];
			byte[] cvt2 = new byte[1];
			// BitArray.CopyTo puts bit 0 in the least significant bit, so airspeed-valid (bit 7)
			// is 0x80 and RPM-valid (bit 3) is 0x08; with both set the byte is 0x88, and bits 0 to
			// 2 stay zero unless set elsewhere.
			_validityFlags.CopyTo(cvt2, 0);
			data[index++] = cvt2[0];
			return data;
		}

		public override void setData(byte[] data)
		{
			if (data == null)
				return;
			if (data.Length != _dataLength)
				return;
			int index = 0;
			byte[] cvt = new byte[2];
			cvt[0] = data[index++];
			cvt[1] = data[index++];
			Array.Reverse(cvt);
			// ToInt16 is signed, so 0xFF,0xFF on the wire gives -1 before it is widened to int.
			_indicatedAirspeed = BitConverter.ToInt16(cvt, 0);
			cvt[0] = data[index++];
			cvt[1] = data[index++];
			Array.Reverse(cvt);
			_groundSpeed = BitConverter.ToInt16(cvt, 0);
			cvt = new byte[4];
			cvt[0] = data[index++];
			cvt[1] = data[index++];
			cvt[2] = data[index++];
			cvt[3] = data[index++];
			Array.Reverse(cvt);
			_altitude = BitConverter.ToInt32(cvt, 0);
			cvt = new byte[2];
			cvt[0] = data[index++];
			cvt[1] = data[index++];
			Array.Reverse(cvt);
			_fuelPressure = BitConverter.ToInt16(cvt, 0);
			cvt = new byte[2];
			cvt[0] = data[index++];
			cvt[1] = data[index++];
			Array.Reverse(cvt);
			_rpm = BitConverter.ToInt16(cvt, 0);
			byte[] cvt2 = new byte[1];
			cvt2[0] = data[index++];
			// The flag set is replaced, not merged, so all eight received bits are kept, including
			// the three without a property.
			_validityFlags = new BitArray(cvt2);
		}

		public int GroundSpeed { get { return _groundSpeed; } set { _groundSpeed = value; } }
		public int IndicatedAirspeed { get { return _indicatedAirspeed; } set { _indicatedAirspeed = value; } }
		public int Altitude { get { return _altitude; } set { _altitude = value; } }
		public int FuelPressure { get { return _fuelPressure; } set { _fuelPressure = value; } }
		public int RPM { get { return _rpm; } set { _rpm = value; } }
		public bool IndicatedAirspeedValid { get { return _validityFlags.Get(IndicatedAirspeedValidBit); } set { _validityFlags.Set (IndicatedAirspeedValidBit, value); } }
		public bool GroundspeedValid { get { return _validityFlags.Get(GroundSpeedValidBit); } set { _validityFlags.Set (GroundSpeedValidBit, value); } }
		public bool AltitudeValid { get { return _validityFlags.Get(AltitudeValidBit); } set { _validityFlags.Set (AltitudeValidBit, value); } }
		public bool FuelPressureValid { get { return _validityFlags.Get(FuelPressureValidBit); } set { _validityFlags.Set (FuelPressureValidBit, value); } }
		public bool RpmValid { get { return _validityFlags.Get(RpmValidBit); } set { _validityFlags.Set (RpmValidBit, value); } }

		private int _groundSpeed;
		private int _indicatedAirspeed;
		private int _altitude;
		private int _fuelPressure;
		private int _rpm;
		/// <summary>
		/// Every flag starts false, so a new message reports all fields invalid.
		/// </summary>
		private BitArray _validityFlags = new BitArray (8, false);
	}
}
