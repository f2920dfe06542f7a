/*
 * Encodes and decodes a 35-byte fault status. Four bytes form a 32-bit mask of faulted circuits,
 * followed by one fault code byte per circuit. The mask answers hasFaults, getNumFaults and
 * isCircuitFaulted, while the per-circuit codes back getFault and getFaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace VpxLink.Message
{
	public class FaultStatusMessage : StatusMessage
	{
		public const int DataLength = 35;
		
		private BitArray _faultStatus = new BitArray(32);
		/// <summary>
		/// The constructor fills this with a FaultCode.None entry per circuit, so lookups find an
		/// object until setData replaces it.
		/// </summary>
		private CircuitFault[] faults = new CircuitFault[Constants.NumberOfCircuits];
			
		public FaultStatusMessage() 
            : base(FaultStatusMajor, FaultStatusMinor, EndPointType.Unknown)
		{
			_dataLength = FaultStatusMessage.DataLength;
			
			for(int i=0; i<Constants.NumberOfCircuits; i++)
			{
				CircuitFault fault = new CircuitFault((CircuitId)i, FaultCode.None);
				faults[i] = fault;
			}
		}
		
		public override byte[] getData()
		{
			byte[] data = new byte[FaultStatusMessage.DataLength];
			int index = 0;
			
			byte[] fs = new byte[4];
			
			// BitArray.CopyTo packs bit i into byte i / 8 at bit i % 8, so circuit 9 lands in
			// fs[1] bit 1.
			_faultStatus.CopyTo(fs, 0);
			
			data[index++]= fs[0];
			data[index++]= fs[1];
			data[index++]= fs[2];
			data[index++]= fs[3];
			
			for(int i=0; i<Constants.NumberOfCircuits; i++)
			{
				data[index++]=(byte)faults[i].Code;
			}
			
			return data;
		}
		
		public override void setData(byte[] data)
		{
			if(data == null || data.Length != FaultStatusMessage.DataLength)
				return;
			
			byte[] fs = new byte[4];
			
			Array.Copy(data, 0, fs, 0, 4);		
			_faultStatus = new BitArray(fs);
			
			// The codes start after the four mask bytes; the loop assumes DataLength is at least 4
			// plus Constants.NumberOfCircuits.
			int i, offset = 4;
			
			for(i=0; i<Constants.NumberOfCircuits; i++)
			{
				CircuitFault fault = new CircuitFault((CircuitId)i, (FaultCode)data[offset++]);
				faults[i] = fault;
			}
		}
		
		public bool hasFaults()
		{
			for(int i=0; i<32; i++)
			{
				if(_faultStatus.Get(i)==true)
					return true;
			}
			
			return false;
		}
		
		public bool isCircuitFaulted(CircuitId id)
		{
			int index = (int)id;
			
			// Only the 32 mask bits exist, so ids outside 0 to 31 report not faulted rather than
			// throwing.
			if(index < 0 || index > 31)
			{
				return false;
			}
			
			return _faultStatus.Get(index);
		}
		
		public int getNumFaults()
		{
			int count = 0;
			
			for(int i=0; i<32; i++)
			{
				if(_faultStatus.Get(i)==true)
					count++;
			}
			
			return count;
		}
		
		public CircuitFault getFault(CircuitId id)
		{
			int index = (int)id;
			
			if(index < 0 || index >= faults.Length)
			{
				return null;
			}
			
			return faults[index];
		}
		
		public List<CircuitFault> getFaults()
		{
			List<CircuitFault> tFaults = new List<CircuitFault>();
			
			for(int i=0; i<faults.Length; i++)
			{
				tFaults.Add(faults[i]);
			}
			return tFaults;
		}
	}
}
