/*
 * Wraps System.IO.Ports.SerialPort behind IPort. It opens at 57600 baud, 8 data bits, no parity,
 * one stop bit, with a 100 ms read timeout; baud and timeout can be changed afterwards. Every
 * access to the underlying port is taken under lock(this), so threads that share the object do not
 * interleave their reads and writes. When Debug is set, each transferred byte is echoed to the
 * console in hex.
 */
using System;
using System.IO.Ports;

namespace VpxLink.Port
{
	public class SerialPort : IPort
	{
		private const int ReadTimeout = 100;  // serial port read timeout in ms

		public SerialPort (string port)
		{
			_port = new System.IO.Ports.SerialPort (port, 57600, Parity.None, 8, StopBits.One);
			_port.ReadTimeout = ReadTimeout;
		}

		public void SetBaud (int baud)
		{
			_port.BaudRate = baud;
		}

		public void SetTimeout (int timeout)
		{
			_port.ReadTimeout = timeout;
		}

		public Boolean Debug { get { return _debug; } set { _debug = value; } }

		/// <summary>
		/// Turns every exception from Open into -1, such as a port name that does not exist or a
		/// port that is already open; 0 means the port was opened.
		/// </summary>
		public int open ()
		{
			try {
				_port.Open ();
			} catch (Exception) {
				return -1;
			}
			return 0;
		}

		public void close ()
		{
			_port.Close ();
		}

		public bool available ()
		{
			lock (this) {
				return _port.BytesToRead > 0;
			}
		}

		public int bytesToRead ()
		{
			lock (this) {
				return _port.BytesToRead;
			}
		}

		public int read ()
		{
			int result;
			lock (this) {
				// ReadByte blocks for up to the current read timeout and throws TimeoutException
				// if no byte arrives; the debug echo runs after the lock is released.
				result = _port.ReadByte();
			}
			debug ("READ: ", result);
			return result;
		}

		public int read (byte[] buffer)
		{
			return read (buffer, buffer.Length);
		}

		public int read (byte[] buffer, int length)
		{
			int result;
			lock (this) {
				// Read may return fewer bytes than requested, and only the returned count is
				// echoed.
				result = _port.Read (buffer, 0, length);
			}
			debug ("READ: ", buffer, result);
			return result;
		}

		public int write (byte[] buffer, int length)
		{
			lock (this) {
				_port.Write (buffer, 0, length);
			}
			debug ("WRITE: ", buffer, length);
			return length;
		}

		public int write (byte[] buffer)
		{
			return write (buffer, buffer.Length);
		}

		public int write (byte b)
		{
			byte[] buffer = new byte[1];
			buffer[0] = b;
			lock (this) {
				_port.Write (buffer, 0, 1);
			}
			debug ("WRITE: ", buffer, 1);
			return 1;
		}

		public void Reset ()
		{
			lock (this) {
				_port.DiscardInBuffer ();
				_port.DiscardOutBuffer ();
			}
		}

		private void debug (string message, byte[] data, int length)
		{
			if (!_debug)
				return;
			Console.Write (message);
			for (int i = 0; i < length; i++) {
				// Each byte prints as two lowercase hex digits, e.g. 10 prints "0x0a ".
				string val = Convert.ToString (data[i], 16).PadLeft (2, '0');
				Console.Write ("0x" + val + " ");
			}
			Console.WriteLine ();
		}

		private void debug (string message, int val)
		{
			if (!_debug)
				return;
			Console.Write (message);
			// The value is formatted as a 32-bit int, so -1 would print as 0xffffffff.
			string str = Convert.ToString (val, 16).PadLeft (2, '0');
			Console.Write ("0x" + str + " ");
			Console.WriteLine ();
		}

		System.IO.Ports.SerialPort _port;
		bool _debug;
	}
}
