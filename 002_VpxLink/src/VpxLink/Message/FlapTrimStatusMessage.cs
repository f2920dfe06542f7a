/*
 * Decodes and encodes the 18-byte status report for the flaps and the pitch and roll trim. setData
 * fills private fields from a fixed byte layout, and read-only properties expose them; the two
 * flag bytes are kept as BitArrays and queried by bit index. getData writes the same fields back
 * in the same order, so a decoded message re-encodes byte for byte. There are no setters, so
 * unless setData has run, every field stays zero or false.
 */
using System;
using System.Collections;

namespace VpxLink.Message
{
    public class FlapTrimStatusMessage : StatusMessage
    {
		/// <summary>
		/// Two flag bytes, three positions, three fault codes and ten limit settings: 2 + 3 + 3 +
		/// 10 = 18.
		/// </summary>
		public const int DataLength = 18;

		//flap flag indices
		private const int FlapsEnabledBit 					= 7;
		private const int FlapsRunningBit 					= 6;
		private const int FlapsFaultedBit 					= 5;
		private const int FlapsOverspeedBit 				= 4;
		private const int FlapsDownSwitchInhibitedBit 		= 3;
		//trim flag indices
		private const int PitchTrimEnabledBit 				= 7;
		private const int PitchTrimRunningBit				= 6;
		private const int PitchTrimFaultedBit 				= 5;
		private const int RollTrimEnabledBit 				= 4;
		private const int RollTrimRunningBit 				= 3;
		private const int RollTrimFaultedBit 				= 2;

		/// <summary>
		/// Holds payload byte 0. A BitArray built from a byte puts index 0 at the least significant
		/// bit, so index 7 is mask 0x80: a flap byte of 0xC0 reads as enabled and running, 0x20 as
		/// faulted, and bits 0–2 are not exposed.
		/// </summary>
		private BitArray _flapFlags = new BitArray(8);
		/// <summary>
		/// Holds payload byte 1: pitch trim uses bits 7–5 and roll trim bits 4–2, while bits 1 and
		/// 0 are not read.
		/// </summary>
		private BitArray _trimFlags = new BitArray(8);
		private FaultCode _flapFault;
		private FaultCode _pitchTrimFault;
		private FaultCode _rollTrimFault;
		private int _flapPosition;
		private int _flapUp;
		private int _flapDown;
		private int _flapMidpoint1;
		private int _flapMidpoint2;
		private int _pitchTrimPosition;
		private int _pitchTrimUp;
		private int _pitchTrimDown;
		private int _pitchTrimNeutral;
		private int _rollTrimPosition;
		private int _rollTrimUp;
		private int _rollTrimDown;
		private int _rollTrimNeutral;

		public FlapTrimStatusMessage() : base(FlapTrimStatusMajor, FlapTrimStatusMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
		}

		public override byte[] getData ()
		{
			byte[] data = new byte[DataLength];

	 		int i = 0;

			// BitArray.CopyTo packs index 0 into the low bit, the inverse of the constructor used
			// in setData, so the flag byte comes out as it went in.
			byte[] bits = new byte[1];
			_flapFlags.CopyTo(bits, 0);
			data[i++] = bits[0];
			_trimFlags.CopyTo(bits, 0);
			data[i++] = bits[0];

			// Each int is cast to byte and keeps only its low 8 bits; values that came through
			// setData are already in 0–255.
			data[i++] = (byte)_flapPosition;
			data[i++] = (byte)_pitchTrimPosition;
			data[i++] = (byte)_rollTrimPosition;
			data[i++] = (byte)_flapFault;
			data[i++] = (byte)_pitchTrimFault;
			data[i++] = (byte)_rollTrimFault;
			data[i++] = (byte)_flapUp;
			data[i++] = (byte)_flapDown;
			data[i++] = (byte)_flapMidpoint1;
			data[i++] = (byte)_flapMidpoint2;
			data[i++] = (byte)_pitchTrimUp;
			data[i++] = (byte)_pitchTrimDown;
			data[i++] = (byte)_pitchTrimNeutral;
			data[i++] = (byte)_rollTrimUp;
			data[i++] = (byte)_rollTrimDown;
			data[i++] = (byte)_rollTrimNeutral;

			return data;
		}

		public override void setData( byte[] data)
		{
			// Any array that is not exactly 18 bytes is ignored without error, and the previous
			// field values stay.
			if(data == null || data.Length != DataLength) return;

 		 	int i = 0;

			_flapFlags = new BitArray(new byte[]{data[i++]});
			_trimFlags = new BitArray(new byte[]{data[i++]});
			_flapPosition = data[i++];
			_pitchTrimPosition = data[i++];
			_rollTrimPosition = data[i++];
			// Fault bytes become FaultCode values by a direct cast, so a byte with no named member
			// still converts.
			_flapFault = (FaultCode)data[i++];
			_pitchTrimFault = (FaultCode)data[i++];
			_rollTrimFault = (FaultCode)data[i++];
			// The limits follow in this order: flap up, down, midpoint 1 and midpoint 2, then up,
			// down and neutral for pitch trim and for roll trim.
			_flapUp = data[i++];
			_flapDown = data[i++];
			_flapMidpoint1 = data[i++];
			_flapMidpoint2 = data[i++];
			_pitchTrimUp = data[i++];
			_pitchTrimDown = data[i++];
			_pitchTrimNeutral = data[i++];
			_rollTrimUp = data[i++];
			_rollTrimDown = data[i++];
			_rollTrimNeutral = data[i++];
		}

		public bool FlapsEnabled
		{
			get { return _flapFlags.Get(FlapsEnabledBit);}
		}

		public bool FlapsRunning
		{
			get { return _flapFlags.Get(FlapsRunningBit);}
		}

		public bool FlapsFaulted
		{
			get { return _flapFlags.Get(FlapsFaultedBit);}
		}

		public bool FlapsOverspeed
		{
			get { return _flapFlags.Get(FlapsOverspeedBit);}
		}
		
		public bool FlapsDownSwitchInhibited
		{
			get { return _flapFlags.Get(FlapsDownSwitchInhibitedBit);}
		}

		public FaultCode FlapFault
		{
			get { return _flapFault; }
		}

		public int FlapPosition
		{
			get{ return _flapPosition;}
		}

		public int FlapUp
		{
			get { return _flapUp; }
		}

		public int FlapDown
		{
			get { return _flapDown; }
		}

		public int FlapMidpoint1
		{
			get { return _flapMidpoint1; }
		}

		public int FlapMidpoint2
		{
			get { return _flapMidpoint2; }
		}

		public bool PitchTrimEnabled
		{
			get{ return _trimFlags.Get(PitchTrimEnabledBit);}
		}

		public bool PitchTrimRunning
		{
			get{ return _trimFlags.Get(PitchTrimRunningBit);}
		}

		public bool PitchTrimFaulted
		{
			get{ return _trimFlags.Get(PitchTrimFaultedBit);}
		}

		public FaultCode PitchTrimFault
		{
			get { return _pitchTrimFault; }
		}

		public int PitchTrimPosition
		{
			get { return _pitchTrimPosition; }
		}

		public int PitchTrimUp
		{
			get { return _pitchTrimUp; }
		}

		public int PitchTrimDown
		{
			get { return _pitchTrimDown; }
		}


		public int PitchTrimNeutralPoint
		{
			get { return _pitchTrimNeutral; }
		}


		public bool RollTrimEnabled
		{
			get{ return _trimFlags.Get(RollTrimEnabledBit);}
		}

		public bool RollTrimRunning
		{
			get{ return _trimFlags.Get(RollTrimRunningBit);}
		}

		public bool RollTrimFaulted
		{
			get{ return _trimFlags.Get(RollTrimFaultedBit);}
		}

		public FaultCode RollTrimFault
		{
			get { return _rollTrimFault; }
		}

		public int RollTrimPosition
		{
			get { return _rollTrimPosition; }
		}

		public int RollTrimUp
		{
			get { return _rollTrimUp; }
		}

		public int RollTrimDown
		{
			get { return _rollTrimDown; }
		}

		public int RollTrimNeutralPoint
		{
			get { return _rollTrimNeutral; }
		}
	}
}
