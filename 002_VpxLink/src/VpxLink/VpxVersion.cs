using System;

namespace VpxLink
{   
    /// <summary>
    /// Holds the Software and Hardware Version numbers.
    /// </summary>
    public class VpxVersion
    {
        public const int SoftwareVersionMajor = 1;
        public const int SoftwareVersionMinor = 1;
        public const int HardwareVersion = 2;

        public VpxVersion()
        {
        }
    }
}
