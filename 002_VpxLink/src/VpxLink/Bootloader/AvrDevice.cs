/*
 * Maps a device name to its flash size and three sig values, which callers read back through the
 * getters; only the constructor sets them.
 */
using System;

namespace VpxLink.Bootloader
{
    public class AvrDevice
    {
        public const String Mega2560 = "ATmega2560";
        public const String Mega1280 = "ATmega1280"; 
        public const int Pagesize = 256;

        private int flashSize;
        private int sig0, sig1, sig2;

        /// <summary>
        /// Static, so it returns 262144 for any instance; getFlashSize gives the per-device value.
        /// </summary>
        public static int FlashSize()
        {
            return 262144;
        }

        /// <summary>
        /// Create the object with signature set for given device
        /// </summary>
        /// <param name="deviceName"></param>
        public AvrDevice(String deviceName)
        {
            // Matching is exact and case-sensitive; any other name leaves all four fields at zero,
            // and a null name throws.
            if (deviceName.Equals(Mega2560))
            {
                flashSize = 262144;
                sig0 = 0x1E;
                sig1 = 0x98;
                sig2 = 0x01;
            }
            else if (deviceName.Equals(Mega1280))
            {
                // 131072 is 512 pages of Pagesize.
                flashSize = 131072;
                sig0 = 0x1E;
                sig1 = 0x97;
                sig2 = 0x03;
            }

        }

        public int getFlashSize()
        {
            return flashSize;
        }
        public int getSig0() { return sig0; }
        public int getSig1() { return sig1; }
        public int getSig2() { return sig2; }




    }
}
