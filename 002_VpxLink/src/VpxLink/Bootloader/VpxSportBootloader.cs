using System;
using System.IO;
using System.Threading;

using VpxLink.Port;
using VpxLink.Message;
using VpxLink.Link;

namespace VpxLink.Bootloader
{
    /// <summary>
    /// Flashes a hex image to the VP-X over Ethernet. It asks the running application to enter its
    /// bootloader, reconnects on the bootloader port, then erases, writes and verifies bank A.
    /// </summary>
    public class VpxSportBootloader : IVpxBootloader
    {
        private TextWriter _out;

        private EthernetPort _ethernetPort;
        private IPort _port;
        private MessageLink _link;
        private HexFile _hexFile;

        private bool _debug = false;

        public event BootloaderProgressEvent BootloaderProgress;

        public VpxSportBootloader(TextWriter textOut)
        {
            _out = textOut;
        }

        public bool Debug
        {
            get { return _debug; }
            set { _debug = value; }
        }
		
        /// <summary>
        /// The hex file is read before any connection is made, so a bad file fails without touching
        /// the device. This overload opens its own link and pings it.
        /// </summary>
        public void Initialize(string port, string hexFileName)
        {
            _hexFile = readHexFile(hexFileName, AvrDevice.FlashSize());

            initializeLink(port);
        }

        /// <summary>
        /// Uses a link and port the caller has already opened, and sends no ping. _port and
        /// _ethernetPort refer to the same object.
        /// </summary>
        public void Initialize(MessageLink link, EthernetPort port, string hexFileName)
        {
            _link = link;
            _ethernetPort = port;
            _port = _ethernetPort;

            _hexFile = readHexFile(hexFileName, AvrDevice.FlashSize());
        }
		
        public void Run()
        {				
            AvrDevice avr = new AvrDevice(AvrDevice.Mega2560);
			
			//Once we have the VpxBootloader(s) booted, we need to switch our 
            //socket port to the VpxBootloader socket port here.
            initializeVpxBootloader();

            //If we ever have multiple banks we'll do some of this differently
            //... for now, taking shortcuts
            int bankAOffset = 0;            
            int bankBOffset = 1;
            int bankCOffset = 0;

            // Must be built after initializeVpxBootloader, because that call replaces _port with
            // the connection on the bootloader port.
            AvrBootloader boot = new AvrBootloader(_port, bankAOffset, bankBOffset, bankCOffset, _out);
            boot.setPageSize(AvrDevice.Pagesize);
            boot.BootloaderProgress += new BootloaderProgressEvent(UpdateProgress);

            _out.WriteLine();
            try
            {
                loadBank("A", boot, avr);
            }
            finally
            {
                // The bootloader socket is closed even when loading throws; the exception still
                // reaches the caller.
                _ethernetPort.close();  // the bootloader's socket
            }
            _out.WriteLine();

            _out.WriteLine("Cycle power on VP-X.");
			_out.WriteLine();

            debug("<reset>");
        }

        /// <summary>
        /// Re-raises the AvrBootloader progress event with this object as sender. Does nothing if
        /// no handler is attached.
        /// </summary>
        private void UpdateProgress(object sender, EventArgs e)
        {
            if (BootloaderProgress != null)
                BootloaderProgress(this, e);
        }

        /// <summary>
        /// Each check throws on failure, so the chip is erased only after the ports, the id and the
        /// signature have all passed.
        /// </summary>
        private void loadBank(string bank, AvrBootloader boot, AvrDevice avr)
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

        //Here's the super-special magic part that flings us to
        //the secret special VP-X bootloader if we're already running
        //a vpx application.
        private void initializeLink(string port)
        {
            // 11000 is the application's port; the bootloader is reached on 12002 in
            // initializeVpxBootloader.
            _ethernetPort = new EthernetPort(IpAddress.VPX, 11000);
            _port = _ethernetPort;

            _ethernetPort.Debug = false;

            _ethernetPort.open();

            _link = new MessageLink(_ethernetPort);
            _link.run();

            //Sending a ping will make sure the port is open and that there's not 
            //something crazy with firewall ports.
            sendPing(_link);
        }

        /// <summary>
        /// The reply is awaited by the sent message id and by PingMessage type.
        /// </summary>
        private void sendPing(MessageLink link)
        {
            PingMessage ping = new PingMessage(EndPointType.ControlUnit, 0); 
            int id = link.send(ping);
           
            link.receive(id, ping.GetType());
        }

        private void sendSoftwareUpdateMessage()
        {
            //Bank B first because Bank A builds on top of it.
            SoftwareUpdateMessage update = new SoftwareUpdateMessage(EndPointType.BankB);
            _link.send(update);

            //Sleeping to space out these requests to the bank.  There
            //may be other circumstances where we need to do back-to-back
            //requests to both banks, but this fulfills our initial need.
            Thread.Sleep(100);
            
            // The control unit gets its request after bank B, with the 100 ms gap between them.
            update = new SoftwareUpdateMessage(EndPointType.ControlUnit);
            _link.send(update);
        }

        /// <summary>
        /// Polls every 50 ms while the link still reports data available. Returns at once if
        /// nothing is pending. The 41st poll throws, so the limit is about 2050 ms.
        /// </summary>
        private void waitForVpxBootloader()
        {
            int timeout = 0;

            while (_link.available())
            {
                Thread.Sleep(50);
                if(++timeout > 40)
                    throw new TimeoutException("Timeout waiting for bootloader transition");
            }
        }

        //At this point, we're using an instance of ethernet port that's
        //both the bootloader and the app at the moment.  That's technically
        //not a hard requirement, but it does simplify our situation a bit.
        public void initializeVpxBootloader()
        {
            //Send message to app
            sendSoftwareUpdateMessage();
            waitForVpxBootloader();

            // The link is stopped before its port is closed, and both are dropped before the new
            // port is created.
            _link.stop();
            _ethernetPort.close();
            _link = null;

            // Pause between closing the application connection and connecting to the bootloader
            // port.
            Thread.Sleep(500);

            _ethernetPort = null;
            _port = null;

			//Now we're accessing the bootloader, so the other port
			//has to be used
			_ethernetPort = new EthernetPort(IpAddress.VPX, 12002);
			_ethernetPort.Debug = false;

            _port = _ethernetPort;

			// open signals failure with -1; any other return is taken as connected.
			if(_ethernetPort.open() == -1)
			{
                throw new Exception("socket connect failed");
			}

            debug("<vpx bootloader(s) initialized>");
        }

        private void configureBootloaderPorts(AvrBootloader boot)
        {
            string response = boot.setPorts();

            // Any reply other than exactly "!!!", including null, aborts before erase.
            if (response != "!!!")
            {
                throw new InvalidDataException("Unable to detect bootloader");
            }
        }

        private void checkBootloaderId(AvrBootloader boot)
        {
            string readId = boot.readProgrammerId();

            // The id must match exactly, including case.
            if (readId != "VP_AVRBOOT")
            {
                throw new InvalidDataException("Bootloader returned invalid id");
            }
        }

        private HexFile readHexFile(string filename, int flashSize)
        {
            int flashStart = 0;
            int flashEnd = flashSize - 1;

            HexFile hex = new HexFile(flashSize);
            hex.readFile(filename);

            if (hex.getRangeStart() > flashEnd || hex.getRangeEnd() < flashStart)
            {
                throw new FileFormatException("HEX file defines data outside flash memory");
            }

            return hex;
        }

        private void eraseChip(string bank, AvrBootloader boot)
        {
            _out.WriteLine("Erasing Bank {0} software...", bank);
            boot.chipErase();
        }

        private void writeSoftware(string bank, AvrBootloader boot, HexFile hex)
        {
            _out.WriteLine("Writing Bank {0} software...", bank);
            boot.writeFlash(hex);
        }

        private void verifySoftware(string bank, AvrBootloader boot, HexFile hex, int flashSize)
        {
            _out.WriteLine("Verifying Bank {0} software...", bank);

            // The read-back buffer covers the same used range as the source file, so only that
            // range is fetched and compared. The end address is inclusive.
            HexFile readHex = new HexFile(flashSize);
            readHex.setUsedRange(hex.getRangeStart(), hex.getRangeEnd());

            boot.readFlash(readHex);

            // Stops at the first differing address and reports both values.
            for (int i = hex.getRangeStart(); i <= hex.getRangeEnd(); i++)
            {
                if (hex.getData(i) != readHex.getData(i))
                {
                    throw new InvalidDataException("Verification failed @ addr " + i + " {" + hex.getData(i) + " != " + readHex.getData(i) + "}");
                }
            }

            _out.WriteLine("Verification succeeded.");
        }

        private void reset(AvrBootloader boot)
        {
            boot.reset();
        }

        /// <summary>
        /// Goes to the same writer as the progress text, but only when Debug is set.
        /// </summary>
        private void debug(string message)
        {
            if (_debug)
            {
                _out.WriteLine(message);
            }
        }
    }
}
