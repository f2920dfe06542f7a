// The link library on its own: connect to a VP-X over Ethernet or a serial line and print its
// version and system status, or load firmware (a .hex) into a VP-X Pro over the serial line with
// its serial bootloader.
//
//   mono LinkExample.exe status 192.168.0.51         (Ethernet, port 11000)
//   mono LinkExample.exe status /dev/ttyUSB0         (serial line)
//   mono LinkExample.exe load /dev/ttyUSB0 vpx.hex
using System;
using System.Threading;
using VpxLink.Bootloader;
using VpxLink.Link;
using VpxLink.Message;
using VpxLink.Port;

static class LinkExample
{
    static void Main(string[] args)
    {
        if (args[0] == "load")
        {
            IVpxBootloader bootloader = new VpxProSerialBootloader(Console.Out);
            bootloader.Initialize(args[1], args[2]);
            bootloader.Run();
            return;
        }

        VpxLink.IPort port = args[1].StartsWith("/dev/") || args[1].StartsWith("COM") ? (VpxLink.IPort)new SerialPort(args[1]) : new EthernetPort(args[1], 11000);
        var link = new VpxLink.Link.VpxLink(new MessageLink(port));
        link.Connect();

        var version = (VersionMessage)link.Version().ReturnMessage;
        Console.WriteLine("hardware {0}, firmware {1}.{2}", version.HardwareVersion, version.SoftwareMajor, version.SoftwareMinor);

        Thread.Sleep(500);      // the VP-X sends its status several times a second
        SystemStatusMessage status = link.SystemStatus();
        Console.WriteLine("main bus {0} V, system current {1} A, {2} C", status.MainBusVoltage, status.SystemCurrent, status.InternalTemperature);

        link.Disconnect();
    }
}
