/*
 * Runs a framed protocol over an IPort. run opens the port and starts a background thread that
 * polls it and reads frames: two start bytes, a header, data and an XOR checksum. MessageFactory
 * builds each frame into a message, which is then routed. Status, external data and test status
 * messages replace the latest copy held in a field, debug messages go to the console, and all
 * other messages are queued. send stamps a rolling id on a message and writes its frame, and
 * receive polls the queue for a reply with that id and exact type.
 */
namespace VpxLink.Link
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using global::VpxLink.Message;

	public class MessageLink
	{
		/// <summary>
		/// Polling step and limit for the first receive overload: with 50 and 1500 it throws on the
		/// 31st sleep, after about 1.55 s of waiting.
		/// </summary>
		private const int ReceiveSleepTime = 50;
		private const int ReceiveTimeout = 1500;
		/// <summary>
		/// Wait per read stage for header, data and checksum bytes: each stage throws
		/// TimeoutException on its 11th 10 ms sleep, about 110 ms.
		/// </summary>
		private const int ReadSleepTime = 10;
		private const int ReadTimeout = 100;

		private const byte MajorStart = IMessage.Header0;
		private const byte MinorStart = IMessage.Header1;
		private const int HeaderLength = IMessage.HeaderLength;
		private const int LengthOffset = IMessage.IndexDataLength;
		private const int MaxMessageLength = IMessage.MessageMaxSize;

		/// <summary>
		/// Last id handed out: 0 until the first send, then it cycles through 1..255.
		/// </summary>
		private int _messageIdCount;
		private IPort _port;
		private bool _running;
		/// <summary>
		/// Replies waiting for receive; the reader thread adds to it and callers search and remove
		/// from it, with both sides taking lock(this).
		/// </summary>
		private List<IMessage> _messages;
		private Thread _messageThread;
		#region status messages
		private DeviceStatusMessage _deviceStatus;
		private FaultStatusMessage _faultStatus;
		private FlapTrimStatusMessage _flapTrimStatus;
		private SystemStatusMessage _systemStatus;
		private ExternalDataMessage _externalData;
		private TestStatusMessage _testStatus;
		/// <summary>
		/// Set by every StatusMessage; it keeps DateTime's default until the first one arrives, so
		/// messageReceived stays false until then.
		/// </summary>
		private DateTime _lastStatusMessageTimeStamp;
		private Vp200SystemStatusMessage _vp200SystemStatus;
		#endregion status messages

		private LinkStats _stats = new LinkStats ();

		public MessageLink (IPort port)
		{
			_port = port;
			_messages = new List<IMessage> ();
		}

		public IPort Port
		{
			get { return _port; }
		}

		#region status messages
		public DeviceStatusMessage DeviceStatus {
			get { return _deviceStatus; }
		}

		public FaultStatusMessage FaultStatus {
			get { return _faultStatus; }
		}

		public FlapTrimStatusMessage FlapTrimStatus {
			get { return _flapTrimStatus; }
		}

		public SystemStatusMessage SystemStatus {
			get { return _systemStatus; }
		}

		public Vp200SystemStatusMessage Vp200SystemStatusMessage {
			get { return _vp200SystemStatus; }
		}

		public ExternalDataMessage ExternalData {
			get { return _externalData; }
		}

		public TestStatusMessage TestStatus {
			get { return _testStatus; }
		}
		#endregion status messages

		public LinkStats Stats {
			get { return _stats; }
			}


		/// <summary>
		/// receive only finds replies once this thread is feeding the queue, so this must run
		/// before any send that expects an answer.
		/// </summary>
		public void run()
		{
			_port.open ();
				_running = true;	// before the thread starts, so that a stop right after run ends it
				_messageThread = new Thread (readMessages);
				_messageThread.Start ();
			}

		public void stop()
		{
			_running = false;
			if (_messageThread != null) _messageThread.Join ();	// none when the port did not open
			_port.close ();
		}

		/// <summary>
		/// Is there data available on the port
		/// </summary>
		/// <returns><c>true</c>, if available was ised, <c>false</c> otherwise.</returns>
		public bool available()
		{
			return _port.available ();
		}

		/// <summary>
		/// Have we heard from the port
		/// </summary>
		/// <returns><c>true</c>, if it has, <c>false</c> otherwise.</returns>
		public bool messageReceived()
		{
			// True only if a status message arrived in the last 2 seconds: one 1.5 s ago gives
			// true, one 2.5 s ago gives false.
			var timeOut = _lastStatusMessageTimeStamp.AddSeconds (2.0);
			return timeOut > DateTime.Now;
		}


		#region message input handling
		/// <summary>
		/// Read messages from the port (in a separate thread).
		/// </summary>
		public void readMessages()
		{
			// Polls every 20 ms until stop clears _running. An exception from available is logged
			// and counts as no data, and an exception from read or routing is dropped so the loop
			// keeps going.
			while (_running)
			{
				bool available = false;
				try 
				{
					available = _port.available ();
				} 
				catch (Exception e) 
				{
					Console.WriteLine ("exception " + e.ToString());
				}
				if (available)
				{
					try 
					{
						var message = read ();
						if (message != null) 
						{
							processMessage (message);
						} 
					} 
					catch (Exception) 
					{
					}
				}
				Thread.Sleep (20);
			}
		}

		/// <summary>
		/// Processes the message.
		/// </summary>
		/// <param name="message">Message.</param>
		private void processMessage (IMessage message)
		{
			// The StatusMessage branch is tested first, so any message that is a StatusMessage
			// never reaches the later branches.
			if (message is StatusMessage) 
			{
				processStatusMessage (message);
			} 
			else if (message is ExternalDataMessage) 
			{
				processExternalDataMessage (message);
			}
			else if (message is DebugMessage)
			{
				processDebugMessage (message);
			}
			else if (message is TestStatusMessage)
			{
				processTestStatusMessage(message);
			}
			else 
			{
				// Only messages not routed above are queued; this lock pairs with the locks in
				// findMessage and messageInQueue.
				lock (this) {
					_messages.Add (message);
					if (message is PingMessage)
					{
						_stats.NumPingMessages++;
					}
				}
			}
		}

		/// <summary>
		/// Processes the status message.
		/// </summary>
		/// <param name="message">Message.</param>
		private void processStatusMessage(IMessage msg)
		{
			// Keeps only the newest message of each kind, and the properties hand out that same
			// object.
			lock (this) {
				if (msg is DeviceStatusMessage) {
					_deviceStatus = (DeviceStatusMessage)msg;
					_stats.NumDeviceStatusMessages++;
				} else if (msg is FlapTrimStatusMessage) {
					_flapTrimStatus = (FlapTrimStatusMessage)msg;
					_stats.NumFlapTrimStatusMessages++;
				} else if (msg is FaultStatusMessage) {
					_faultStatus = (FaultStatusMessage)msg;
					_stats.NumFaultStatusMessages++;
				} else if (msg is SystemStatusMessage) {
					_systemStatus = (SystemStatusMessage)msg;
					_stats.NumSystemStatusMessages++;
				} else if (msg is Vp200SystemStatusMessage) {
					_vp200SystemStatus = (Vp200SystemStatusMessage)msg;
				}
			}
			// Any StatusMessage refreshes the time that messageReceived checks, whether or not one
			// of the branches above matched it.
			if (msg is StatusMessage) {
				_lastStatusMessageTimeStamp = DateTime.Now;
			}
		}

		/// <summary>
		/// Processes the external data message.
		/// </summary>
		/// <param name="message">Message.</param>
		private void processExternalDataMessage (IMessage msg)
		{
			if (msg is ExternalDataMessage) 
			{
				_externalData = (ExternalDataMessage)msg;
			}
		}

		private void processDebugMessage (IMessage msg)
		{
			DebugMessage debugMessage = msg as DebugMessage;
			Console.WriteLine ("DEBUG: " + debugMessage.LogMessage);
		}

		private void processTestStatusMessage (IMessage msg)
		{
			if (msg is TestStatusMessage) 
			{
				_testStatus = (TestStatusMessage)msg;
			}
		}
		#endregion message input handling

		#region message send and receive
		/// <summary>
		/// Send the message.
		/// </summary>
		/// <param name="message">Message.</param>
		/// <returns>
		/// Id of message that was sent
		/// </returns>
		public int send (IMessage message)
		{
			// The id is written into the frame header as one byte and is the key that receive
			// matches replies on.
			message.Count = getNextMessageId();

			write (message);

			return message.Count;
		}

		/// <summary>
		/// Example: after 255 the next id is 1, so 0 is never issued and ids repeat every 255
		/// sends.
		/// </summary>
		private byte getNextMessageId()
		{
			_messageIdCount++;
			if (_messageIdCount > 255)
			{
				_messageIdCount = 1;
			}

			return (byte)_messageIdCount;
		}

		/// <summary>
		/// Receive a message that was sent.
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <returns>
		/// Message response 
		/// </returns>
		/// Blocks until recieved (using internal timeout)
		public IMessage receive(int id, Type type)
		{
			var count = 0;
			// Waits until a message with this id and exactly this type is queued, then removes it
			// from the queue and returns it.
			while ((_messages.Count == 0) || !messageInQueue(id, type))
			{
				Thread.Sleep (ReceiveSleepTime);
				if (((++count) * ReceiveSleepTime) > ReceiveTimeout)
				{
					throw new TimeoutException ();
				}
			}
			return findMessage (id, type);
		}

		/// <summary>
		/// Receive a message that was sent.
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="timeout">Timeout (seconds).</param>
		/// <returns>
		/// Message response 
		/// </returns>
		/// Blocks until recieved 
		public IMessage receive(int id, Type type, int timeout)
		{
			// timeout is in seconds: 2 gives 2000 ms, so it throws on the 41st 50 ms sleep, and 0
			// throws after the first sleep if nothing has matched.
			var nTimeout = timeout * 1000;

			var count = 0;
			while ((_messages.Count == 0) || !messageInQueue(id, type))
			{
				Thread.Sleep (ReceiveSleepTime);

				if (((++count) * ReceiveSleepTime) > nTimeout)
				{
					throw new TimeoutException ();
				}
			}
			return findMessage (id, type);
		}


		/// <summary>
		/// Find the specified message in the queue
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <returns>The message if found; else null</returns>
		public IMessage findMessage(int id, Type type)
		{
			// Matches on the exact runtime type, so a subclass of type does not match. The first
			// match is removed, so a reply can be received only once. Returning right after Remove
			// stops the foreach from going on over the changed list.
			lock (this)		// the reader thread adds to the list
			foreach (var message in _messages) 
			{
				if ((message.Count == id) && (type == message.GetType ())) 
				{
					var foundMessage = message;

					lock (this) {
						_messages.Remove (message);
					} 
					return foundMessage;
				}
			}

			return null;
		}

		public bool messageInQueue (int id, Type type)
		{
			lock (this)		// the reader thread adds to the list
			foreach (var msg in _messages) 
			{
				if ((msg.Count == id) && (type == msg.GetType ()))
				{
					return true;
				}
			}
			return false;
		}
		#endregion message send and receive

		#region read messages from port
		/// <summary>
		/// Returns null instead of throwing on a checksum failure, a timeout or any other error,
		/// and readMessages skips null.
		/// </summary>
		public IMessage read ()
		{
			try 
			{
				readToStartOfMessage ();
				var header = readHeader();
				// The data length is the header byte at LengthOffset, so a frame carries between 0
				// and 255 data bytes.
				var data = readData (header[LengthOffset]);
				var checksum = readChecksum (); // should always read this; no matter of exceptions.
				if (checksumsMatch (header, data, checksum) == true) 
				{
					var message = MessageFactory.buildMessage (header, data);
					return message;
				} 
				else 
				{
					Console.WriteLine ("checksum failed (MINOR=" + header [IMessage.IndexMinor] + ")");
				}

				return null;
			} 
			catch (TimeoutException)
			{
				Console.WriteLine ("MessageLink.read() : TIMEOUT");
				return null;
			}
			catch (Exception e) 
			{
				Console.WriteLine ("MessageLink.read() : exception=" + e.ToString ());
				return null;
			}
		}

		/// <summary>
		/// Blocks with no timeout until MajorStart is followed straight away by MinorStart. The
		/// byte after a MajorStart is consumed either way, so it is never itself tested as a new
		/// MajorStart.
		/// </summary>
		private void readToStartOfMessage ()
		{
			var done = false;
			while (!done) 
			{
				var c = _port.read ();
				if ((c == MajorStart) && (_port.read () == MinorStart))
				{
					done = true;
				}
			}
		}

		private byte[] readHeader()
		{
			var header = new byte[HeaderLength];
			// readToStartOfMessage already consumed the start bytes, so they are put back here,
			// where the checksum covers them.
			header [0] = MajorStart;
			header [1] = MinorStart;

			// Waits until the whole rest of the header is buffered, then takes it in one bulk
			// read.
			var count = HeaderLength - 2;
			var sleepCount = 0;
			while (_port.bytesToRead() < count) 
			{
				Thread.Sleep (ReadSleepTime);
				if (((++sleepCount) * ReadSleepTime) > ReadTimeout)
				{
					throw new TimeoutException ();
				}
			}
			var remainingHeader = new byte[count];
			_port.read (remainingHeader, count);
			Array.Copy (remainingHeader, 0, header, 2, count);

			return header;
		}

		private byte[] readData (int length)
		{
			var data = new byte[length];
			var count = 0;
			// A length of 0 passes the wait at once and gives an empty array.
			while (_port.bytesToRead() < length)
			{
				Thread.Sleep (ReadSleepTime);
				if (((++count) * ReadSleepTime) > ReadTimeout)
				{
					throw new TimeoutException ();
				}
			}
			_port.read (data, (byte)length);

			return data;
		}

		private byte readChecksum()
		{
			var count = 0;
			while (_port.bytesToRead() < 1) 
			{
				Thread.Sleep (ReadSleepTime);
				if (((++count) * ReadSleepTime) > ReadTimeout)
				{
					throw new TimeoutException ();
				}
			}
			var c = 0;
			// A byte that reads as -1 even after bytesToRead reported one is treated as a timeout.
			if ((c = _port.read ()) != -1)
			{
				return (byte)c;
			} 
			else 
			{
				throw new TimeoutException ();
			}

		}

		/// <summary>
		/// XORs every header byte, start bytes included, and every data byte, then inverts the
		/// result: if the XOR is 0x5A, the checksum must be 0xA5.
		/// </summary>
		private bool checksumsMatch (byte[] header, byte[] data, int checksum)
		{
			// reset data values
			byte sum = 0x00;
			foreach (var b in header)
			{
				sum ^= b;
			}
			foreach (var b in data)
			{
				sum ^= b;
			}

			// invert
			sum = (byte)~sum;

			if (sum == checksum)
			{
				return true;
			}

			Console.WriteLine ("checksum mismatch: {0}, {1}", sum, checksum);
			return false;
		}

		/// <summary>
		/// Same rule as checksumsMatch, applied to the first length bytes of a buffer; write
		/// applies it over the start bytes, header and data.
		/// </summary>
		private byte calcChecksum (byte[] data, int length)
		{
			// reset data values
			byte sum = 0x00;
			for (int i = 0; i < length; i++)
			{
				sum ^= data [i];
			}

			// invert
			sum = (byte)~sum;

			return sum;
		}
		#endregion read messages from port

		#region write messages to port
		private int write (IMessage message)
		{
			var message_buffer = new byte[MaxMessageLength];

			// get data from message
			var data = message.getData ();

			// fill header
			var index = 0;
			message_buffer [index++] = MajorStart;
			message_buffer [index++] = MinorStart;
			message_buffer [index++] = (byte)message.Major;
			message_buffer [index++] = (byte)message.Minor;
			message_buffer [index++] = (byte)message.Count;
			message_buffer [index++] = (byte)message.Source;
			message_buffer [index++] = (byte)message.Destination;
			message_buffer [index++] = (byte)data.Length;

			// add data
			for (var i = 0; i < data.Length; i++) 
			{
				message_buffer [index++] = data [i];
			}

			// calculate checksum
			var length = (byte)(HeaderLength + data.Length);
			message_buffer [length] = calcChecksum (message_buffer, length);
			length++;

			// Returns the port's count of bytes written; send ignores this and returns the id
			// instead.
			return _port.write (message_buffer, length);
		}
		#endregion write messages to port
	}
}
