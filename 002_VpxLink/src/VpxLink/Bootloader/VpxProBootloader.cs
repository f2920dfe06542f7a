/*
 * Reflashes both banks of a VP-X unit over Ethernet. Initialize either opens its own message link
 * on port 11000 and checks it with a ping, or adopts a caller's link and port; either way it loads
 * the hex image, sized to the device flash. Run asks the unit to enter its bootloader, stops the
 * message link and opens a raw socket on port 12002, then drives two AvrBootloader instances over
 * that one socket. For each bank it runs port setup, the id and signature checks, erase, write and
 * read-back verification. Initialize must come before Run, and Run closes the bootloader socket in
 * a finally block.
 */
using System.Threading;
using System.IO;

using VpxLink.Link;
using VpxLink.Message;
using VpxLink.Port;


namespace VpxLink.Bootloader
{
	public class VpxProBootloader : IVpxBootloader
	{
		TextWriter _out;

		EthernetPort _ethernetPort;
		IPort _port;
		MessageLink _link;

		HexFile _hexFile;

		bool _debug = false;

		/// <summary>
		/// Raised with this bootloader as sender whenever either bank's AvrBootloader reports
		/// progress.
		/// </summary>
		public BootloaderProgressEvent BootloaderProgress;


		/***** PUBLIC INTERFACE *****/

		public VpxProBootloader( TextWriter textOut)
		{
			_out = textOut;
		}

		public bool Debug
		{
			get { return _debug; }
			set { _debug = value; }
		}

		public void Initialize( string port, string hexFileName)
		{
			// The image is read and range-checked before any link is opened, so a bad file fails
			// without contacting the unit.
			_hexFile = readHexFile( hexFileName, AvrDevice.FlashSize());
			initializeLink(port);
		}

		/// <summary>
		/// Adopts a running link and its Ethernet port instead of opening one. No ping is sent
		/// here, and Run later stops that link and closes that port.
		/// </summary>
		public void Initialize( MessageLink link, EthernetPort port, string hexFileName)
		{
			_link = link;
			_ethernetPort = port;
			_port = _ethernetPort;
			_hexFile = readHexFile( hexFileName, AvrDevice.FlashSize());
        }

		public void Run()
		{
			AvrDevice avr = new AvrDevice(AvrDevice.Mega2560);
			// Must come before the AvrBootloader objects are built, because it replaces _port with
			// the new bootloader socket and both banks take whatever _port holds when they are
			// constructed.
			initializeVpxBootloader();

			// bank A bootloader - ports E, L, reset#2
			int bank = 0;
			int port = 1;
			int reset = 0;
			AvrBootloader bootA = new AvrBootloader( _port, bank, port, reset, _out);
			bootA.setPageSize(AvrDevice.Pagesize);
			bootA.BootloaderProgress += UpdateProgress;

			// bank B bootloader - ports E, L, reset#1
			bank = 1;
			port = 255;
			reset = 1;
			AvrBootloader bootB = new AvrBootloader( _port, bank, port, reset, _out);
			bootB.setPageSize(AvrDevice.Pagesize);
			bootB.BootloaderProgress += UpdateProgress;

			_out.WriteLine();
			// Banks load in order, so if bank A throws, bank B is not attempted; the finally still
			// closes the socket.
			try
			{
				loadBank( "A", bootA, avr);
				_out.WriteLine();
				loadBank( "B", bootB, avr);
			}
			finally
			{
				_ethernetPort.close();	// the bootloader's socket
			}
			_out.WriteLine();
			_out.WriteLine("Cycle power on VP-X.");
			_out.WriteLine();

			debug("<reset>");
		}

		void UpdateProgress( object sender, System.EventArgs e)
        {
			if( BootloaderProgress != null)
            {
				BootloaderProgress(this, e);
            }
        }
	
		/// <summary>
		/// Each step throws on failure, so the erase only happens once the ports, id and signature
		/// have all checked out.
		/// </summary>
		void loadBank( string bank, AvrBootloader boot, AvrDevice avr)
		{
			configureBootloaderPorts(boot);
			debug("<bootloader " + bank + " ports configured>"); 

			checkBootloaderId(boot);
			debug("<bootloader " + bank + " id verified>");

			boot.checkSignature(avr);
			debug("<bootloader " + bank + " signature verified>");

			eraseChip(bank, boot);
			writeSoftware(bank, boot, _hexFile);
			verifySoftware(bank, boot, _hexFile, avr.getFlashSize());

        }

		void initializeLink( string port)
		{
			// initialize an ethernet port and link
			_ethernetPort = new EthernetPort( IpAddress.VPX, 11000);
			_port = _ethernetPort;
			_ethernetPort.Debug = false;
			_ethernetPort.open();
			_link = new MessageLink( _ethernetPort);
			_link.run();

			// check link with a ping and receive
			sendPing( _link);
		}
    
		void sendPing(MessageLink link)
		{
			PingMessage ping = new PingMessage( EndPointType.ControlUnit, 0);
			int cnt = link.send( ping);
			link.receive( cnt, typeof(PingMessage));
		}

		// send SoftwareUpdateMessage to both banks
		void sendSoftwareUpdateMessage()
		{
			VpxLink.Message.SoftwareUpdateMessage msg = new VpxLink.Message.SoftwareUpdateMessage( EndPointType.BankB);
			_link.send( msg);
			// Bank B is told first, and there is a 100 ms gap before the control unit gets its
			// message.
			Thread.Sleep( 100);
			msg = new VpxLink.Message.SoftwareUpdateMessage( EndPointType.ControlUnit);
			_link.send(msg);
		}

		/// <summary>
		/// Polls every 50 ms while the link still has incoming data and returns once it goes quiet.
		/// If data is still there after 41 polls (about 2.05 s), it throws TimeoutException.
		/// </summary>
		void waitForVpxBootloader()
		{
			int cnt = 0;

			while( _link.available()) {
				Thread.Sleep( 50);
				if( (++cnt) > 40) {
					throw new System.TimeoutException("Timeout waiting for bootloader transition");
				}
			}
		}

		public void initializeVpxBootloader()
		{
			sendSoftwareUpdateMessage();

			waitForVpxBootloader();

			// restart port so that bootloader becomes active
			_link.stop();
			_ethernetPort.close();
			_link = null;
			// The 500 ms pause separates closing the message socket from opening the bootloader
			// socket on the other port.
			Thread.Sleep( 500);
			_ethernetPort = null;
			_port = null;

			_ethernetPort = new EthernetPort( IpAddress.VPX, 12002);
			_ethernetPort.Debug = false;
			_port = _ethernetPort;

			if( _ethernetPort.open() == -1)
				throw new System.Exception("socket connect failed");

			debug("<vpx bootloader(s) initialized>");
		}

	    void configureBootloaderPorts(AvrBootloader boot)
		{ 
			string response = boot.setPorts();

			// The bootloader must answer setPorts with exactly "!!!" and readProgrammerId with
			// exactly "VP_AVRBOOT"; any other reply aborts the run.
			if (response != "!!!")
				throw new System.IO.InvalidDataException("Unable to detect bootloader");
		}

		void checkBootloaderId(AvrBootloader boot)
		{
			string id = boot.readProgrammerId();

			if (id != "VP_AVRBOOT")
				throw new System.IO.InvalidDataException("Bootloader returned invalid id");
		}

		HexFile readHexFile( string filename, int flashSize)
		{
		  // Verify that .hex file lies within range expected by target device
		  int start = 0;
		  int end = flashSize - 1;

		  HexFile hex = new HexFile( flashSize);
		  hex.readFile( filename);

		  // Rejects the file only when its whole used range lies outside 0..flashSize-1. With
		  // flashSize 1000, a range of 1200–1300 fails, while 900–1100 passes this check.
		  if (hex.getRangeStart() > end || hex.getRangeEnd() < start)
		    throw new System.IO.FileFormatException("HEX file defines data outside flash memory");

	      return hex;
		}

		void eraseChip(string bank, AvrBootloader boot)
		{
			_out.WriteLine( "Erasing Bank {0} software...", bank);
			boot.chipErase();
		}

		void writeSoftware(string bank, AvrBootloader boot, HexFile hex)
		{
			_out.WriteLine( "Writing Bank {0} software...", bank);
			boot.writeFlash(hex);
		}

		void verifySoftware(string bank, AvrBootloader boot, HexFile hex, int flashSize)
		{
			_out.WriteLine( "Verifying Bank {0} software...", bank);
			HexFile device_mem = new HexFile( flashSize);
			// The read-back buffer gets the image's used range, so both HexFiles describe the same
			// addresses.
			device_mem.setUsedRange( hex.getRangeStart(), hex.getRangeEnd());
			boot.readFlash( device_mem);

			// Compares every address from range start to range end inclusive and throws on the
			// first mismatch, naming the address and both values.
			for( int addr = hex.getRangeStart(); addr <= hex.getRangeEnd(); addr++) {
				if (hex.getData(addr) != device_mem.getData(addr)) throw new System.IO.InvalidDataException("Verification failed @ addr " + addr + " {" + hex.getData(addr) + " != " + device_mem.getData(addr) + "}");
			}

			_out.WriteLine("Verification succeeded.");
		}

		void reset(AvrBootloader boot)
		{
			boot.reset();
		}

		void debug(string message)
		{
			// Progress markers are printed only when Debug is set.
			if (_debug) _out.WriteLine( message);
		}

  }
}
