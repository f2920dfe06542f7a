using System;
using System.IO;
using VpxLink.Port;
using VpxLink.Link;
using VpxLink.Message;

namespace VpxLink.Bootloader
{
    /// <summary>
    /// VPX Pro Serial Bootloader reprograms the primary and secondary banks
    /// </summary>
    public class VpxProSerialBootloader : IVpxBootloader
    {
        private const int PrimaryPort = 0;
        private TextWriter _out;
        private SerialPort _serialPort;
        private IPort _port;
        private MessageLink _link;
        private string _hexFile;

        public VpxProSerialBootloader(TextWriter textOut)
        {
            _out = textOut;
        }

        /// <summary>
        /// Opens the serial port and pings the unit. Run needs this first, and the hex file path is
        /// only read later inside loadBank.
        /// </summary>
        public void Initialize(string port, string hexFile)
        {
            initializeLink(port);
            _hexFile = hexFile;
        }

        public void Run()
        {
            AvrDevice dev = new AvrDevice(AvrDevice.Mega2560);
            
            // Bank A uses hop code 0 with ports 0 and 1.
            int primaryPort = 0x00;
            int secondaryPort = 0x01;
            int hopCode = 0x00;
            AvrBootloader primaryBootloader = new AvrBootloader(_port, primaryPort, secondaryPort, hopCode, _out);
            primaryBootloader.setPageSize(AvrDevice.Pagesize);
            
            // Bank B uses hop code 1, primary port 1 and secondary 0xFF.
            primaryPort = 0x01;
            secondaryPort = 0xFF;
            hopCode = 0x01;
            AvrBootloader secondaryBootloader = new AvrBootloader(_port, primaryPort, secondaryPort, hopCode, _out);
            secondaryBootloader.setPageSize(AvrDevice.Pagesize);

            // initialize the VP-X Boot loader(s)
            initializeVpxBootloader();

            // initializeVpxBootloader runs before this try, so a failure there skips the close
            // below.
            try
            {
                loadBank("A", primaryBootloader, dev);
                loadBank("B", secondaryBootloader, dev);

                reset(secondaryBootloader);
                reset(primaryBootloader);
                Console.WriteLine("<reset>");
            }
            finally
            {
                // Runs even if a bank fails partway through.
                _serialPort.close();    // reopened for the bootloader
            }
        }

        private void loadBank(string id, AvrBootloader boot, AvrDevice avr)
        {
            configureBootloaderPorts(boot);
            Console.WriteLine("<bootloader {0} ports configured>", id);

            // Ports, id and signature must all pass before erasing, so a wrong or missing device
            // throws while its flash is still intact.
            checkBootloaderId(boot);
            Console.WriteLine("<bootloader {0} id verified>", id);

            boot.checkSignature(avr);
            Console.WriteLine("<bootloader {0} signature verified>", id);

            // The file is parsed again for each bank into a new HexFile.
            HexFile hex = readHexFile(avr.getFlashSize());
            eraseChip(boot);
            writeSoftware(boot, hex);
            verifySoftware(boot, hex, avr.getFlashSize());
            
        }

        private void initializeLink(string port)
        {
            _serialPort = new SerialPort(port);
            _serialPort.open();
            _serialPort.Debug = false;
            _port = _serialPort;
            _link = new MessageLink(_serialPort);
            _link.run();

            // The ping runs before any update command; its reply object is not inspected.
            sendPing(_link);
        }

        void sendPing(MessageLink link)
        {
            PingMessage ping = new PingMessage(EndPointType.ControlUnit, 0);
            int messageNumber = link.send(ping);
            IMessage result = link.receive(messageNumber, ping.GetType());
        }

        void configureBootloaderSerialPort(int baud, int timeout)
        {
            SerialPort sp = (SerialPort) _port;
            sp.open();      // stopping the message link closed it, as in VpxBootloader
            sp.SetBaud(baud);
            sp.SetTimeout(timeout);
            sp.Reset();
        }

        /// <summary>
        /// This message sends the software update command to the Control Unit
        /// and the primary XBus device (since the target uC is connected to the
        /// bus device) in case the primary device is currently alive.
        /// </summary>
        private void sendSoftwareUpdateMessage()
        {
            IMessage message = new SoftwareUpdateMessage(EndPointType.BankB);
            _link.send(message);

            // Keeps 100 ms between the two update messages.
            System.Threading.Thread.Sleep(100);
            message = new SoftwareUpdateMessage(EndPointType.ControlUnit);
            _link.send(message);
        }

        /// <summary>
        /// This method will block until the axe in the VPX System stops sending data
        /// on the XBus.  This is used to make sure the axe is in the bootloader.
        /// </summary>
        /// <exception cref="System.TimeoutException">
        /// Exception that is thrown if the message link continues to remain active after approximately 2000 ms
        /// </exception>
        private void waitForVpxBootloader()
        {
            int waitCount = 0;
            while (_link.available())
            {
                System.Threading.Thread.Sleep(50);
                // 40 polls of 50 ms give about 2 s before the timeout.
                if (++waitCount > 40)
                    throw new TimeoutException("Timeout waiting for bootloader transition");
            }
        }

        public void initializeVpxBootloader()
        {
            // tell the axes to go into bootloader mode
            sendSoftwareUpdateMessage();

            // wait for them to transition
            waitForVpxBootloader();

            // stop using the message link - this also stops the serial port thread
            _link.stop();

            // let the serial port settle
            System.Threading.Thread.Sleep(1000);

            // now we can configure the port settings for the bootloader
            configureBootloaderSerialPort(115200, 2000);

            Console.WriteLine("<vpx bootloader(s) initialized>");
        }

        private void configureBootloaderPorts(AvrBootloader boot)
        {
            String ok = boot.setPorts();
            if (ok != "!!!")
                throw new InvalidDataException("Unable to detect bootloader");
        }

        private void checkBootloaderId(AvrBootloader boot)
        {
            String id = boot.readProgrammerId();
            // This exact comparison relies on readProgrammerId returning exactly 10 characters,
            // the length of "VP_AVRBOOT".
            if (id != "VP_AVRBOOT")
                throw new InvalidDataException("Bootloader returned invalid id");
        }

        private HexFile readHexFile(int flashSize)
        {
            // set allowed address range based on the target device
            int AVR_MEMORY_RANGE_START = 0;
            int AVR_MEMORY_RANGE_END = flashSize - 1;

            HexFile hex = new HexFile(flashSize);
            hex.readFile(_hexFile);

            // Throws only when the used range lies wholly outside 0 to flashSize - 1.
            if ((hex.getRangeStart() > AVR_MEMORY_RANGE_END) || (hex.getRangeEnd() < AVR_MEMORY_RANGE_START))
                throw new FileFormatException("HEX file defines data outside flash memory");
            return hex;
        }


        private void eraseChip(AvrBootloader boot)
        {
            _out.WriteLine("Erasing old software...");
            boot.chipErase();
            return;
        }


        private void writeSoftware(AvrBootloader boot, HexFile hex)
        {
            _out.WriteLine("Writing new software...");
            boot.writeFlash(hex);
            return;
        }

        private void verifySoftware(AvrBootloader boot, HexFile hex, int flashSize)
        {
            int i;
            _out.WriteLine("Verifying new software...");
            HexFile verify = new HexFile(flashSize);
            // Copying the range makes readFlash fetch exactly the bytes that were written. The
            // loop then throws at the first address that differs.
            verify.setUsedRange(hex.getRangeStart(), hex.getRangeEnd());
            boot.readFlash(verify);
            for (i = hex.getRangeStart(); i <= hex.getRangeEnd(); i++)
            {
                if (hex.getData(i) != verify.getData(i))
                    throw new InvalidDataException("Verification failed @ addr " + i + " {" + hex.getData(i) + " != " + verify.getData(i) + "}");
            }
            _out.WriteLine("Verification succeeded.");
        }


        private void reset(AvrBootloader boot)
        {
            boot.reset();

            _out.WriteLine("Software update complete.");

        }
    }
}
