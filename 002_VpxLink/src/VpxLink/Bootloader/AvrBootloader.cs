using System;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Threading;
using VpxLink.Port;

namespace VpxLink.Bootloader
{
    /// <summary>
    /// Drives a bootloader through IPort with framed commands. Each frame starts 'i', 0x96, a
    /// command char, a data length byte and the hop code, and most commands wait a fixed time and
    /// then read a fixed-size reply.
    /// </summary>
    public class AvrBootloader
    {
        private const int MAX_BUFFER_SIZE = 252;
        private const int PrimaryPort = 3;

        /// <summary>
        /// Stays -1 until setPageSize runs. The constructor calls it, so writeFlash always sees the
        /// value from AvrDevice.Pagesize or a later override.
        /// </summary>
        protected int pageSize = -1;

        //device signature bytes read from bootloader
        protected int sig0, sig1, sig2;

        //programmer protocol version read from bootloader
        protected int progVer;
        
        /// <summary>
        /// Sent as the fifth byte of every frame, so each instance only addresses the bootloader
        /// chosen by its hop code.
        /// </summary>
        protected int hop;
        protected int priPort;
        protected int secPort;

        /// <summary>
        /// Shared by erase, write and verify and never reset here, so the count keeps rising across
        /// all three phases.
        /// </summary>
        protected int progress = 0;
        
        protected IPort port;
        protected TextWriter output;

        public BootloaderProgressEvent BootloaderProgress;

        /// <summary>
        /// Open a bootloader instance on the specified port
        /// </summary>
        /// <param name="port"></param>
        public AvrBootloader(IPort port, int primaryPort, int secondaryPort, int hopCode, TextWriter output)
        {
            this.port = port;
            this.output = output;
            setPageSize(AvrDevice.Pagesize);
            priPort = primaryPort;
            secPort = secondaryPort;
            hop = hopCode;
        }

        private void wait(int millis)
        {
            Thread.Sleep(millis);
        }

        private void updateProgress(string message, int progress)
        {
            // Handlers only receive EventArgs.Empty; the message and count passed in are not
            // forwarded.
            if (BootloaderProgress != null) BootloaderProgress(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets the physical page size of the flash so we know how much data to transfer each block.
        /// </summary>
        /// <param name="pageSize"></param>
        public void setPageSize(int pageSize)
        {
            this.pageSize = pageSize;
        }

        /// <summary>
        /// Sets up any switchable I/O port connections for the bootloader connection to communicate
        /// with the bootloader code on other end. If this command is successful, the bootbootloader 
        /// will respond with a !!! characters (3 bytes total).
        /// </summary>
        public String setPorts()
        {
            byte[] write = { 
								  (byte) 'i', // 0x69 indicates command start
                                  (byte) 0x96, //header byte 2
								  (byte)'!',  //command char
								  (byte)3,		//message length
								  (byte)hop,	
								  (byte)priPort,
								  (byte)secPort,
								  (byte)0x75, //checksum(?)
                                  (byte)0xdb, //footer byte 1
                                  (byte)0x9c, //footer byte 2
                                  (byte)0x97
							  };
            // send the command and wait for response
            port.write(write);
            // Gives the bootloader 100 ms to answer before reading.
            wait(100);
            byte[] response = new byte[3];
            int rw = port.read(response);
            // Any three bytes count as success; their content is not compared with "!!!".
            if (rw == 3)
                return "!!!";
            else
                return "timeout";
        }


        /// <summary>
        /// Requests the 10 character programmer id from the bootloader.
        /// </summary>
        /// <exception cref="Exception">Port timeout occurred</exception>
        public String readProgrammerId()
        {
            byte[] write = { 
							  (byte) 'i', 		// 0x69 
							  (byte) 0x96,		// header byte 2
							  (byte) 'Q',		//command char
							  (byte) 0,			//data length
							  (byte) hop
						   };
            //send it and read the response
            port.write(write, (byte)write.Length);
            wait(100);
            byte[] idBuf = new byte[10];
            int rw = port.read(idBuf);
            
            // The buffer is decoded before the length check, but the id is returned only when all
            // 10 bytes arrived.
            string id = System.Text.Encoding.ASCII.GetString(idBuf);

            if (rw == 10) return id;
            else throw new Exception("Port timeout occurred");
        }

        /// <summary>
        /// Queries the device for it's signature bytes.  The values are stored in
        /// sig0, sig1 and sig2.
        /// </summary>
        public void readSignature()
        {
            byte[] write = { 
							  (byte) 'i', 		// 0x69 
                              (byte) 0x96,		//header byte 2
							  (byte) 'S',		//command char
							  (byte) 0,			//datalength
							  (byte) hop
						   };

            port.write(write);
            wait(50);

            byte[] buffer = new byte[3];
            port.read(buffer, (byte)buffer.Length);

            // The reply comes in reverse order, so the first byte received is sig2.
            sig2 = buffer[0] & 0xFF;
            sig1 = buffer[1] & 0xFF;
            sig0 = buffer[2] & 0xFF;
        }

        /// <summary>
        /// Verifies that the device connected to the bootloader has a signature that matches
        /// the given device.  Throws Exception if signature does not match.
        /// </summary>
        /// <param name="dev"></param>
        public void checkSignature(AvrDevice dev)
        {
            //grab current device signature
            readSignature();

            //compare all 3 signature bytes
            if (dev.getSig0() != sig0 ||
               dev.getSig1() != sig1 ||
               dev.getSig2() != sig2)
            {
                //throw descriptive error with raw values shown
                String s = "";
                s += "Signature does not match selected device:\n";
                s += " dev 0=" + dev.getSig0() + " actual=" + sig0 + "\n";
                s += " dev 1=" + dev.getSig1() + " actual=" + sig1 + "\n";
                s += " dev 2=" + dev.getSig2() + " actual=" + sig2 + "\n";

                throw new Exception(s);
                
            }
        }

        /// <summary>
        /// Queries the bootloader for its programmer protocol version.  The version is returned in 
        /// the progVer variable.
        /// </summary>
        public void readVersion()
        {
            byte[] write = { 
							  (byte) 'i', 		// 0x69 
                              (byte) 0x96,		//header byte 2
							  (byte) 'V',		//command char
							  (byte) 0,			//datalength
							  (byte) hop
						   };

            port.write(write);
            wait(50);

            byte[] buffer = new byte[2];
            port.read(buffer, (byte)buffer.Length);
            // The version is big-endian; for example the bytes 0x01, 0x02 give 0x0102 = 258.
            progVer = buffer[0] & 0xFF;
            progVer <<= 8;
            progVer |= buffer[1] & 0xFF;

        }


        /// <summary>
        /// Erases the flash memory completely!!! Be very careful with this!
        /// </summary>
        public void chipErase()
        {
            byte[] write = { 
							  (byte) 'i', 			// 0x69 
                              (byte) 0x96,			//header byte 2
							  (byte) 'E',			//command char
							  (byte) 0,				//datalength
							  (byte) hop
						   };

            port.write(write);
            wait(50);

            //takes about 5 seconds to erase whole chip, 
            //each '#' timed roughly 0.5 seconds to print a progress bar to the console
            for (int i = 0; i < 8; i++)
            {
                // Eight marks at 500 ms each give about 4 s before the reply is read.
                output.Write("#");
                updateProgress("Erasing firmware...", progress++);
                Thread.Sleep(500);
            }
            output.WriteLine();

            //capture the response code
            char erResponse = (char)port.read();
            // Only an 'e' reply counts as a finished erase.
            if (erResponse != 'e')
                throw new Exception("Chip erase failed!");

        }

        /// <summary>
        /// Resets the controller.  Note that this is not a normal shutdown and may cause
        /// flash wear if preformed too repeatedly.  The bootloader will restart the user code
        /// when it resets.
        /// </summary>
        public void reset()
        {
            byte[] write = { 
							  (byte) 'i', 	//0x69 
                              (byte) 0x96,	//header byte 2
							  (byte) 'X',	//command char
							  (byte) 0,		//datalength
							  (byte) hop
						   };

            // No reply is read, since the bootloader restarts the user code.
            port.write(write);
        }



        /// <summary>
        /// Writes the used range of the data to the flash one page at a time.
        /// The data must start on a page boundary.
        /// </summary>
        /// <param name="data"></param>
        public void writeFlash(HexFile data){
            int rangeStart, rangeEnd, addr;
            int displayCount = 0;

            rangeStart = data.getRangeStart();
            rangeEnd = data.getRangeEnd();

            // The start must be a whole number of pages; with a page size of 256, 512 passes and
            // 520 throws.
            addr = rangeStart;

            //check alignment
            if (addr%pageSize != 0)
                throw new Exception("Flash program must start on page boundary!");

            //Loop writes 1 page/block at a time until all memory ranges of the loaded
            //HEX file are written to chip.  Could try to write multiple pages at a time
            //ie 64k bytes (32k words = 1024 pages at 64 bytes each)
            for (; addr <= rangeEnd; addr += pageSize)       // rangeEnd is the last byte to write
            {
                //write a single block
                writeFlashBlock(data, addr);

                // One '#' and one progress event per 16 pages written.
                if (++displayCount == 16)
                {
                    displayCount = 0;
                    output.Write("#");
                    updateProgress("Writing new firmware...", progress++);
                }

            }
            output.WriteLine();

            return;

        }

        private void writeFlashBlock(HexFile data, int address)
        {
            int rangeEnd, numBytes, numWords;
            bool evenFix = false;

            //get starting point / ending point
            data.getRangeStart();
            // rangeEnd is inclusive. A block is a full page while rangeEnd - address >= pageSize;
            // otherwise it carries rangeEnd + 1 - address bytes.
            rangeEnd = data.getRangeEnd();

            //deterimine if we need to write a full page or just the remaining
            // number of bytes in the data block
            if ((rangeEnd - address) >= pageSize)
            {
                //full page, so limit to native page size
                numBytes = pageSize;

                //compute number of words to write in block
                numWords = (numBytes >> 1) + 1;
            }
            else
            {
                //partial block
                numBytes = (rangeEnd + 1) - address;
                // For example, 5 remaining bytes give (5 >> 1) + 1 = 3 words, raised to 4 below
                // with one 0xFF pad byte.
                numWords = (numBytes>>1)+1;

                //catch end of file condition where we don't last byte on boundary
                if ((numBytes % 2)!=0)
                {
                    // The bootloader counts in 16-bit words, so an odd byte count needs one extra
                    // pad byte to complete the last word.
                    numWords++;
                    evenFix = true;
                }
            }

            // compute the word address that the shell will use to tell the avr controller where to write
            int wordAddr = address >> 1;

            // send the command to the avr to write the next block
            byte[] write = { 
							  (byte) 'i', //0x69 
                              (byte) 0x96, //header byte 2
							  (byte) 'P', //command char
							  (byte) numWords, //number of words to program
							  (byte) hop,
							  (byte) (wordAddr & 0xFF), 
							  (byte) ((wordAddr>>8) & 0xFF)
						   };
            // numWords travels as a single byte and so must stay at 255 or below. The word address
            // is sent low byte first and covers only byte addresses up to 0x1FFFF.
            port.write(write);


            //send the data to be programmed
            byte[] write1 = new byte[numBytes];
            // address is a local copy, so advancing it here does not affect the caller's loop.
            for (int i = 0; i < numBytes; i++)
            {
                write1[i] = (byte)(data.getData(address++));
            }
            //send the data
            port.write(write1);



            //the bootloader writes 2 bytes (words) but lines containing a single byte 
            //will cause it to only read 1 byte so we need to write an extra $FF as last
            //byte
            if (evenFix)
            {
                port.write((byte)0xFF);
            }

            // Allows 100 ms for the page to be programmed; a reply other than 'p' throws.
            wait(100);

            //capture the response code
            char erResponse = (char)port.read();
            if (erResponse != 'p')
                throw new Exception("Block program failed!");

            //main loop will write the next block//
            return;

        }

        /// <summary>
        /// Sweeps through all flash memory used the the given HexFile object.  It reads out data in 252 byte
        /// increments.  It uses the defined address range of the HexFile object to decide what range of memory
        /// to read.
        /// This also means that if you only want to verify a subset of memory, you can limit the range of memory addrs
        /// in the object to the range of interest.
        /// <br>usage:</br>
        /// <br><code>avr.readFlash(hex);</code></br>
        /// <br>call hex.getData(index) to retrieve data that was read.</br>
        /// </summary>
        /// <param name="data"></param>
        public void readFlash(HexFile data)
        {
            int displayCount = 0;
            int blockSize = MAX_BUFFER_SIZE;
            byte[] retBuffer = new byte[blockSize];

            int rangeStart = data.getRangeStart();
            // Reads 252-byte blocks and shrinks only the last one. For a range of 0..599 the
            // blocks are 252, 252 and 96 bytes.
            int rangeEnd = data.getRangeEnd();

            //Loop reads 1 block at a time, through all memory ranges
            //HEX file.
            for (int addr = rangeStart; addr <= rangeEnd; addr += blockSize)      // rangeEnd is the last byte to read
            {
                //handle end of range handling
                if ((rangeEnd - addr) < MAX_BUFFER_SIZE)
                {
                    // A fresh array of the exact size is allocated, because readFlashBlock
                    // requests buffer.Length bytes.
                    blockSize = (rangeEnd - addr) + 1;
                    retBuffer = new byte[blockSize];
                }

                //read the flash block
                readFlashBlock(retBuffer, addr);

                //put into object
                for (int i = 0; i < blockSize; i++)
                {
                    data.setData(addr + i, retBuffer[i]);
                }

                //user information
                if (++displayCount == 16)
                {
                    displayCount = 0;
                    output.Write("#");
                    updateProgress("Verifying new firmware...", progress++);
                }

            }
            output.WriteLine();

            return;

        }


        private void readFlashBlock(byte[] blockBuf, int address)
        {
            //compute the word address that the shell understands
            int wordAddr = address >> 1;

            //compute the number of bytes to read
            int numBytes = blockBuf.Length;

            //don't have to do anything special for end of file
            //the read function will just stop, so we won't be overflowing
            //anything no matter what we decide to read

            //send the read command
            byte[] write = { 
							  (byte) 'i', 				// 0x69 indicates command start
                              (byte) 0x96, 				//header byte 2
							  (byte) 'R', 				//command char
							  (byte) 2,	  				//datalength
                              (byte) hop,
							  (byte) (wordAddr & 0xFF),
							  (byte) ((wordAddr >> 8) & 0xFF), //address is stored low byte, high byte
							  (byte) (numBytes & 0xFF),
							  (byte) ((numBytes >> 8) & 0xFF)	//blockSize is stored low byte, high byte
						   };
            // The byte count is sent low byte first, like the address.
            port.write(write, (byte)write.Length);

            wait(100);

            // The read throws on any short read, so a partial block never reaches the HexFile.
            numBytes = port.read(blockBuf);
            if (numBytes != blockBuf.Length)
            {
                // This goes to the console, not to the output writer.
                System.Console.WriteLine("read flash block: expected {0} bytes, read {1}", blockBuf.Length, numBytes);
                throw new Exception("Flash block read failed");
            }


        }

    }
}
