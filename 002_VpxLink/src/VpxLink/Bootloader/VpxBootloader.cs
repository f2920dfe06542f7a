/*
 * Drives a firmware update of the unit over one serial port. Initialize either opens its own
 * serial link and pings the unit, or adopts a link and port supplied by the caller, and in both
 * cases parses the HEX image into a buffer the size of AvrDevice.FlashSize(). Run then sends a
 * software update message, waits for incoming traffic to stop, stops the message link and
 * reconfigures the same port for the bootloader. It then hands that port to AvrBootloader for port
 * detection, ID and signature checks, erase, write and read-back verification. _port, _serialPort,
 * _link and _hexFile are shared state, so Initialize must be called before Run.
 */
using System;
using System.IO;
using System.Threading;
using VpxLink.Port;
using VpxLink.Link;
using VpxLink.Message;

namespace VpxLink.Bootloader
{
	public class VpxBootloader : IVpxBootloader
	{
		private const int PrimaryPort = 3;

		public VpxBootloader(TextWriter textOut)
		{
			_out = textOut;
		}

		/// <summary>
		/// The ping is a full round trip, so an unreachable unit stops here before the HEX file is
		/// read; a bad HEX file throws from readFile, also before Run.
		/// </summary>
		public void Initialize(string port, string hexFile)
		{
			initializeLink(port);

			_hexFile = readHexFile(hexFile, AvrDevice.FlashSize());
		}

		/// <summary>
		/// _port and _serialPort are set to the same object, so the later casts of _port to
		/// SerialPort succeed on this path too.
		/// </summary>
		public void Initialize(MessageLink link, SerialPort port, string hexFileName)
		{
			_link = link;
			_serialPort = port;
			_port = _serialPort;
			_hexFile = readHexFile(hexFileName, AvrDevice.FlashSize());
		}

		/// <summary>
		/// Re-raises AvrBootloader progress as this object's BootloaderProgress with this as
		/// sender; with no subscriber the event is dropped.
		/// </summary>
		private void UpdateProgress (object sender, EventArgs e)
		{
			if (BootloaderProgress != null)
				BootloaderProgress (this, e);
		}

		/// <summary>
		/// The steps run in a fixed order and each throws on failure, so nothing is written unless
		/// the ID and signature checks pass, and the verify step reads back only after a complete
		/// write.
		/// </summary>
		public void Run()
		{
			initializeVpxBootloader();
			Console.WriteLine("<bootloader initialized>");

			AvrBootloader boot = new AvrBootloader(_port, PrimaryPort, 255, 0, _out);
			AvrDevice atmega2560 = new AvrDevice(AvrDevice.Mega2560);
			boot.setPageSize(AvrDevice.Pagesize);
			boot.BootloaderProgress += new BootloaderProgressEvent(UpdateProgress);

			try
			{
				configureBootloaderPorts(boot);
				Console.WriteLine("<bootloader ports configured>");

				checkBootloaderId(boot);
				Console.WriteLine("<bootloader id verified>");

				boot.checkSignature(atmega2560);
				Console.WriteLine("<bootloader signature verified>");

				eraseChip(boot);
				writeSoftware(boot, _hexFile);
				verifySoftware(boot, _hexFile, atmega2560.getFlashSize());
			}
			catch
			{
				closeBootloaderSerialPort();	// a failed step leaves the port free for the next attempt
				throw;
			}
			
			// Reached only when every step succeeded; on failure the catch above has already
			// closed the port.
			reset(boot);
		}

		private void initializeLink(string port)
		{
			initializeSerialLink(port);
			sendPing(_link);
		}

		private void initializeSerialLink(string commPort)
		{
			_serialPort = new SerialPort(commPort);
			_serialPort.open();
			_serialPort.Debug = true;
			_port = _serialPort;
			_link = new MessageLink(_serialPort);
			_link.run();
		}

		private void sendPing(MessageLink link)
		{
			PingMessage ping = new PingMessage(EndPointType.ControlUnit, 0);
			// receive waits for the reply that carries the sequence number returned by send and
			// has the ping's type.
			int sequenceNumber = link.send(ping);
			link.receive(sequenceNumber, ping.GetType());
		}

		private void configureBootloaderSerialPort(int baud, int timeout)
		{
			SerialPort port = (SerialPort)_port;
			// A -1 from open stops here, before the baud rate or timeout is changed.
			if (port.open() == -1)
			{	// trap problem where port is closed
				throw new InvalidOperationException("the serial port is closed");
			}
			port.SetBaud(baud);
			port.SetTimeout(timeout);
			// Discards bytes left in both buffers from message traffic, so the bootloader's first
			// reply is not mixed with stale data.
			port.Reset();
		}

		private void closeBootloaderSerialPort()
		{
			SerialPort port = (SerialPort)_port;
			port.close();
		}

		private void sendSoftwareUpdateMessage()
		{
			SoftwareUpdateMessage message = new SoftwareUpdateMessage( EndPointType.ControlUnit );
			_link.send(message);
		}

		private void waitForVpxBootloader()
		{
			// Polls every 50 ms while bytes are still arriving and gives up on the 41st pass,
			// about 2050 ms of continuous traffic.
			int count = 0;

			while (_link.available())
			{
				Thread.Sleep(50);
				
				if (++count > 40)
					throw new TimeoutException("Timeout waiting for bootloader transition");
			}
		}

		/// <summary>
		/// The message is sent first and the link is stopped only after traffic ends; the 500 ms
		/// pause comes before the port is switched to 115200 baud with a 2000 ms read timeout.
		/// </summary>
		public void initializeVpxBootloader()
		{
			sendSoftwareUpdateMessage();
			waitForVpxBootloader();
			_link.stop();

			Thread.Sleep(500);

			configureBootloaderSerialPort(115200, 2000);
		}

		private void configureBootloaderPorts(AvrBootloader boot)
		{
			// detect ports; send escape sequence to bootloader
			string detectPortsResponse = boot.setPorts();

			// make sure we received the proper bootloader response
			if (detectPortsResponse != "!!!")
				throw new InvalidDataException("Unable to detect bootloader");
		}

		private void checkBootloaderId(AvrBootloader boot)
		{
			// get programmer ID
			string id = boot.readProgrammerId();
			if (id != "VP_AVRBOOT")
				throw new InvalidDataException("Bootloader returned invalid id");
		}

		// opens and reads an Intel HEX file of a firmware image
		// input - name of HEX file
		// output - returns the parsed HEX data
		private HexFile readHexFile(string hexFile, int flashSize)
		{
			int start = 0;			// flash address of possible bootloader start
			int end = flashSize - 1;		// flash address of last valid bootloader address
			// A data record past flashSize makes readFile throw. If the file has no data records,
			// the range stays start = flashSize, end = 0, so the check below rejects it because
			// flashSize > flashSize - 1.
			HexFile data = new HexFile (flashSize);
			data.readFile(hexFile);
			// determine if valid firmware is specified
			if (data.getRangeStart() > end || data.getRangeEnd() < start) {
				throw new FileFormatException ("HEX file defines data outside flash memory");
			}
			return data;
		}

		private void eraseChip(AvrBootloader boot)
		{
			_out.WriteLine ("Erasing old software...");
			boot.chipErase();
		}

		private void writeSoftware(AvrBootloader boot, HexFile hex)
		{
			_out.WriteLine("Writing new software...");
			boot.writeFlash(hex);
		}

		private void verifySoftware(AvrBootloader boot, HexFile hex, int flashSize)
		{
			_out.WriteLine("Verifying new software...");
			// The read-back buffer gets the image's used range so that only that region is read
			// and compared; the first differing byte throws, with its address and both values in
			// decimal.
			HexFile flash = new HexFile(flashSize);
			flash.setUsedRange(hex.getRangeStart(), hex.getRangeEnd());
			boot.readFlash(flash);
			
			for (int offset = hex.getRangeStart(); offset <= hex.getRangeEnd(); offset++)
			{
				if (hex.getData(offset) != flash.getData(offset))
				{
					throw new InvalidDataException ("Verification failed @ addr " + offset + " {" + hex.getData (offset) + " != " + flash.getData (offset) + "}");
				}
			}
			_out.WriteLine("Verification succeeded.");
		}

		private void reset(AvrBootloader boot)
		{
			_out.WriteLine("Software update complete.");
			closeBootloaderSerialPort();
		}

		private TextWriter _out;
		private SerialPort _serialPort;
		private IPort _port;
		private MessageLink _link;
		private HexFile _hexFile;

		/// <summary>
		/// A public delegate field; UpdateProgress checks it for null before invoking it.
		/// </summary>
		public BootloaderProgressEvent BootloaderProgress = null;
	}
}
