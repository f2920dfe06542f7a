/*
 * Simulates an IPort in memory for tests. setReadBuffer loads bytes that the read methods then
 * consume in order, and each write appends to one fixed buffer that getWriteBuffer returns. Both
 * buffers hold 255 bytes, and the write position is never reset, so an instance records every
 * write made over its lifetime.
 */
namespace VpxLink.Port
{
	using System;

public class TestPort :IPort
	{
		private const int MAX_SIZE = 255;

		private int _currentRead;
		private int _currentWrite;
		private int _bytesAvailable;
		private byte[] _readBuffer = new byte[MAX_SIZE];
		private byte[] _writeBuffer = new byte[MAX_SIZE];

		public TestPort ()
		{
			_currentRead = 0;
			_currentWrite = 0;

			for (var i=0; i<MAX_SIZE; i++)
			{
				_readBuffer [i] = 0;
				_writeBuffer [i] = 0;
			}
		}

		#region IPort implementation

		public int open ()
		{
			return 0;
		}

		public void close ()
		{
		}

		#endregion

		#region TestPort only

		/// <summary>
		/// Clears only the count; the read position stays where it was until the next setReadBuffer
		/// resets it.
		/// </summary>
		public void setEmptyReadBuffer()
		{
			_bytesAvailable = 0;
		}

		/// <summary>
		/// Restarts reading at position 0; a length over 255 makes Array.Copy throw.
		/// </summary>
		public void setReadBuffer (byte[] buffer, int length)
		{
			_bytesAvailable = length;
			_currentRead = 0;
			Array.Copy (buffer, _readBuffer, length);
		}

		public byte[] getWriteBuffer()
		{
			return _writeBuffer;
		}
		#endregion

		#region IPort implementation
		public bool available ()
		{
			return (_bytesAvailable > 0);
		}

		public int bytesToRead()
		{
			return _bytesAvailable;
		}

		public int read ()
		{
			// Returns -1 when nothing is loaded or the end of the buffer is reached;
			// MessageLink.readChecksum treats -1 as a timeout.
			if ((_bytesAvailable == 0) || ((_currentRead + 1) > MAX_SIZE)) {
				return -1;
			}
			var b = _readBuffer [_currentRead++];
			_bytesAvailable--;
			return b;
		}

		public int read (byte[] buffer, int numBytes)
		{
			// Returns 0 when the request would run past the end of the buffer, even if fewer bytes
			// would be enough. Otherwise it gives at most what is loaded: with 5 loaded, asking
			// for 8 copies 5.
			if ((_bytesAvailable == 0) || (numBytes > MAX_SIZE) || ((_currentRead + numBytes) > MAX_SIZE)) {
				return 0;
			}
			numBytes = Math.Min (numBytes, _bytesAvailable);	// no more than was loaded

			Array.Copy (_readBuffer, _currentRead, buffer, 0, numBytes);
			_currentRead += numBytes;
			_bytesAvailable -= numBytes;

			return numBytes;
		}

		public int read (byte[] buffer)
		{
			return read (buffer, buffer.Length);
		}

		public int write (byte[] buffer, int numBytes)
		{
			// A write that would take the total past 255 bytes is dropped whole and returns 0, for
			// example 10 bytes after 250.
			if ((numBytes > MAX_SIZE) || ((_currentWrite + numBytes) > MAX_SIZE)) {
				return 0;
			}

			Array.Copy (buffer, 0, _writeBuffer, _currentWrite, numBytes);
			_currentWrite += numBytes;

			return numBytes;
		}

		public int write (byte[] buffer)
		{
			return write (buffer, buffer.Length);
		}

		public int write (byte b)
		{
			var buffer = new byte[1];
			buffer [0] = b;
			return write (buffer, 1);
		}
		#endregion
			}
}
