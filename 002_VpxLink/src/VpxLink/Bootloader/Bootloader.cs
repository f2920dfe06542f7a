/*
 * Declares a progress event delegate and a bootloader contract that takes a port and a hex file
 * name.
 */
using System;

namespace VpxLink.Bootloader
{
public delegate void BootloaderProgressEvent(object sender, EventArgs e);

public interface IVpxBootloader
{
    void Initialize(string port, string hexFileName);
    void Run();
}
}
