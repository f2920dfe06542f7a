using System;
using System.IO;

namespace VpxLink.Bootloader
{
	/// <summary>
	/// In-memory flash image filled from an Intel HEX file. The start and end fields track the
	/// lowest and highest address written, with end inclusive.
	/// </summary>
	public class HexFile
	{
		private byte[] data;		// stores actual data
		private int start;			// flash address for start of used range
		private int end;			// flash address for end of used range (inclusive)
		private int size;			// total size of flash memory

		public HexFile(int buffersize, int value)
		{
			this.data = new byte[buffersize];
			this.size = buffersize;
			clearAll(value);
		}

		public HexFile(int buffersize)
		{
			this.data = new byte[buffersize];
			this.size = buffersize;
			clearAll(0xff);
		}

		public int getRangeStart() {
	    	return start;
		}

		public int getRangeEnd() {
	    	return end;
		}

		public int getSize() {
	    	return size;
		}

		public void clearAll(int value) {
			for (int i=0; i<size; i++) {
				data[i] = (byte)(value & 0xff);
			}
		}

		public void readFile(string filename) {
			int offset;
			int indx;
			bool stop;
			FileInfo f = new FileInfo(filename);
			// open HEX file
			StreamReader sr = f.OpenText();
			string line;
			// initial values
			offset = 0;
			// Start begins at size and end at 0 so the first data record sets both. A file with no
			// data records leaves start greater than end.
			start = size;
			end = 0;
			stop = false;
			try
			{
				while (!stop && (line = sr.ReadLine()) != null) {
					HexRecord rec = parseRecord(line);
				
					switch (rec.type)
					{
						case 0:		// data record
							// The whole record is bounds-checked before any byte is copied, so a
							// refused record writes nothing. For example, base 0x10000, record
							// offset 0xFFF8 and 16 bytes end at 0x20007, which must be below size.
							if (offset+rec.offset+rec.length > size)
							{
								throw new FileFormatException ("HEX file defines data outside buffer limits!");
							}
							for (indx = 0; indx<rec.length; indx++)
								data[offset+rec.offset+indx] = rec.data[indx];
							if (offset+rec.offset<start)
								start = offset + rec.offset;
							if (offset+rec.offset+rec.length-1 > end)
								end = offset + rec.offset + rec.length - 1;
							break;
						case 1:		// EOF record
							stop = true;
							break;
						case 2:		// extended segment address
							// convert byte from record into 20 bit address use in 8088
							offset = rec.data[0] << 8 | rec.data[1];
							offset =  offset << 4;
							break;
						case 3:		// start segment address, ignored
							break;
						case 4:		// extended linear address
							// convert bytes from record into flash address
							offset = rec.data[0] << 8 | rec.data[1];
							offset = offset << 16;
							break;
						case 5:		// start linear address, ignored
							break;
						default:
							throw new FileFormatException ("Unsupported HEX record format: line from file: (" + line + ").");
					}
			  	}
			}
			finally
			{
				sr.Close();	// a refused file too
			}
		}

		private int convertHex(string str)
		{
			return Convert.ToInt32 (str, 16);
		}

		// parse an Intel HEX record and verify its checksum
		public HexRecord parseRecord(string line)
		{
			HexRecord rec = new HexRecord();
			// Eleven characters is the shortest record: the colon, then 2 length, 4 address, 2
			// type and 2 checksum characters.
			if (line.Length < 11) {
				throw new FileFormatException ("HEX file format error: missing fields");
			}
		  // check if its a HEX file line, starts with ':'
			if (line[0] != ':') {
				throw new FileFormatException ("Wrong HEX file format");
			}
			rec.length = convertHex(line.Substring (1, 2));
			rec.offset = convertHex(line.Substring (3, 4));
			rec.type = convertHex(line.Substring (7, 2));
			// Each data byte takes two hex characters.
			if (line.Length < 11 + rec.length * 2) {
				throw new FileFormatException ("Wrong HEX file format, missing fields!");
			}
			// calculate checksum, which must sum to zero with all data bytes
			byte checksum = (byte)(rec.length);
			checksum += (byte)((rec.offset>>8) & 0xff);
			checksum += (byte)((rec.offset) & 0xff);
			checksum += (byte)(rec.type);
			if (rec.length != 0)
			{
				rec.data = new byte[rec.length];
				for (int i = 0; i<rec.length; i++)
				{
					int offset = 9 + i * 2;
					rec.data[i] = (byte)convertHex(line.Substring (offset, 2));
					checksum += rec.data[i];
				}
			}
			int offsetCheck = 9 + rec.length * 2;
			checksum += (byte)convertHex(line.Substring (offsetCheck, 2));
			if (checksum != 0)
			{
				throw new InvalidDataException ("Wrong checksum for HEX record!");
			}
	
			return rec;
		} // end parserecord

		// sets the flash address range that is expected to contain data
		// this is useful for comparing flash memory with regular buffers,
		// so that only the valid region is compared
		public void setUsedRange(int start, int end)
		{
			// End is inclusive, so end may be at most size - 1.
			if (start < 0 || end >= size || start > end)
				throw new Exception ("Invalid flash address range!");
    		this.start = start;
    		this.end = end;
		}

		public void setData(int address, int value)
		{
			if (address < 0 || address >= size)
				throw new Exception ("Address outside legal range!");
			data[address] = (byte)(value & 0xff);
		}

		public int getData(int address)
		{
			if (address < 0 || address >= size)
				throw new Exception ("Address outside legal range!");
			return data[address];
		}
	} // end class HexFile

	public class HexRecord
	{
		public int length;
		public int offset;
		public int type;
		public byte[] data;
	}
}
