using System;
using System.Net;
using System.Net.Sockets;

namespace VpxLink.Port
{
    /// <summary>
    /// Ethernet port object wrapper for sending and receiving messages.
    /// </summary>
    public class EthernetPort : IPort
    {
        /// <summary> Gets whether debug mode is on or off.  This will display read/write
        /// statements to the console.
        /// 
        /// </summary>
        /// <returns> true if debug is on, false otherwise
        /// 
        /// </returns>
        /// 
        /// <summary> Sets whether debug mode is on or off.  This will display read/write
        /// statements to the console.
        /// 
        /// </summary>
        /// <param name="enable">true to enable debug, false to disable
        /// 
        /// </param>
        public bool Debug
        {
            get
            {
                return _debug;
            }
            set
            {
                _debug = value;
            }
        }
        /// <summary> Debug mode switch.  When debug is on, all reads/writes will be logged
        /// to console.
        /// </summary>
        private bool _debug;

        /// <summary> Port to listen/send messages to </summary>
        private const int Port = 11000;

        /// <summary> TCP/IP socket to send/receive messages</summary>
        private Socket _socket;

        /// <summary> Read timeout for reading data</summary>
        private const int ReadTimeout = 10000;

        /// <summary> Write timeout for writing data</summary>
        private const int WriteTimeout = 5000;

        private IPEndPoint _endpoint;

        /// <summary> Initializes a new socket port on a port for a specific IP address. 
        /// 
        /// </summary>
        /// <param name="ip">IP address of the controller, or null for the default address
        /// 
        /// </param>
        /// <param name="port">Port number
        /// 
        /// </param>
        public EthernetPort(String ip, int port)
        {
            if (ip == null)
            {
                ip = IpAddress.VPX;
            }
            // IPAddress.Parse throws FormatException for a malformed address string, before the
            // socket is created.
            _endpoint = new IPEndPoint(IPAddress.Parse(ip), port);
            // The socket is IPv4 TCP, so connecting to an IPv6 address fails when open is called.
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Timeouts are in milliseconds. A send blocked for 5 s or a receive waiting 10 s
            // throws SocketException.
            _socket.SendTimeout = WriteTimeout;
            _socket.ReceiveTimeout = ReadTimeout;
        }

        /// <summary> Connects the socket to the controller.
        /// 
        /// </summary>
        /// <returns> 0 on success
        /// </returns>
        public int open()
        {
            // Connect blocks and throws on failure, so the 0 return only ever reports success.
            _socket.Connect(_endpoint);
            return 0;
        }

        /// <summary> Closes the socket.</summary>
        public void close()
        {
            // A closed socket cannot be reused, and calling open afterwards throws
            // ObjectDisposedException.
            _socket.Close();
        }

        /// <summary> Checks to see if data is available on socket binding.</summary>
        /// <returns> True if data is available, false otherwise
        /// </returns>
        public bool available()
        {
            // All socket access locks on this instance, so reads and writes from different threads
            // do not interleave.
            lock (this)
            {
                return _socket.Available > 0;
            }
        }

        /// <summary> Determines how many bytes are available in the socket buffer</summary>
        /// <returns> Number of bytes available in the buffer
        /// </returns>
        public int bytesToRead()
        {
            lock (this)
            {
                // Whats in the rcv buffer
                return _socket.Available;
            }
        }

        /// <summary> Reads a single byte from the socket buffer</summary>
        /// <returns> Byte read from buffer
        /// </returns>
        public int read()
        {
            int ret;
            lock (this)
            {
                byte[] buf = new byte[1];
                // If the peer has closed, Receive returns 0 bytes and buf[0] stays 0, which looks
                // the same as reading a zero byte.
                read(buf, 1);
                ret = buf[0];
            }

            debug("READ: ", ret);
            return ret;
        }

        /// <summary> Reads all the data in the socket training buffer into the specified buffer
        /// </summary>
        /// <param name="buffer">Data buffer to read into
        /// </param>
        /// <returns> The number of bytes read, or 0 if none were available
        /// </returns>
        public int read(byte[] buffer)
        {
            return read(buffer, buffer.Length);
        }

        /// <summary> Reads length bytes of data into the specified buffer from the socket 
        /// buffer
        /// </summary>
        /// <param name="buffer">Data buffer to read into
        /// </param>
        /// <param name="length">Maximum number of bytes to read from the buffer
        /// </param>
        /// <returns> The number of bytes read, or 0 if none were available
        /// </returns>
        public int read(byte[] buffer, int length)
        {
            int ret;

            lock (this)
            {
                // Receive blocks until at least one byte arrives and may return fewer than length.
                // A return of 0 means the peer closed, and the receive timeout throws
                // SocketException.
                ret = _socket.Receive(buffer, 0, length, SocketFlags.None);
            }

            debug("READ: ", buffer, ret);

            return ret;
        }

        /// <summary> Writes the provided data buffer to the socket</summary>
        /// <param name="buffer">Buffer to write
        /// </param>
        /// <param name="length">Number of bytes to write
        /// </param>
        /// <returns> The number of bytes written
        /// </returns>
        public int write(byte[] buffer, int length)
        {
            lock (this)
            {
                try
                {
                    // Send and timeout failures are caught and reported as 0 bytes written, and
                    // only the debug output shows the exception.
                    _socket.Send(buffer, 0, length, SocketFlags.None);
                }
                catch (Exception e)
                {
                    debug("EXCEPTION: " + e.ToString());
                    return 0;
                }
            }

            debug("WRITE: ", buffer, length);
            return length;
        }

        /// <summary> Writes the provided data buffer to the socket</summary>
        /// <param name="buffer">Buffer to write
        /// </param>
        /// <returns> The number of bytes written
        /// </returns>
        public int write(byte[] buffer)
        {
            return write(buffer, buffer.Length);
        }


        /// <summary> Writes the provided data buffer to the socket.</summary>
        /// <param name="b">Byte to write
        /// </param>
        /// <returns> The number of bytes written
        /// </returns>
        public int write(byte b)
        {
            byte[] bytes = new byte[1];
            bytes[0] = b;

            lock (this)
            {
                // Unlike write(byte[], int), exceptions from this send reach the caller.
                _socket.Send(bytes);
            }

            debug("WRITE: ", bytes, 1);
            return 1;
        }

        /// <summary>
        /// This overload writes without a trailing newline, unlike the other debug overloads.
        /// </summary>
        private void debug(String message)
        {
            if (!_debug)
                return;

            Console.Write(message);
        }

        private void debug(String message, byte[] data, int length)
        {
            if (!_debug)
                return;

            Console.Write(message);
            for (int i = 0; i < length; i++)
            {
                // Each byte prints as two lowercase hex digits, so 10 shows as 0x0a.
                String strByte = Convert.ToString(data[i], 16).PadLeft(2, '0');
                Console.Write("0x" + strByte + " ");
            }
            Console.WriteLine();
        }

        private void debug(String message, int val)
        {
            if (!_debug)
                return;

            Console.Write(message);

            String strByte = Convert.ToString(val, 16).PadLeft(2, '0');
            Console.Write("0x" + strByte + " ");

            Console.WriteLine();
        }
    }
}
