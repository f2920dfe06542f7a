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
    static int Main(string[] args)
    {
        if (args.Length == 3 && args[0] == "load")
        {
            IVpxBootloader bootloader = new VpxProSerialBootloader(Console.Out);
            bootloader.Initialize(args[1], args[2]);
            bootloader.Run();
            return 0;
        }
        if (args.Length != 2 || args[0] != "status")
        {
            Console.Error.WriteLine("usage: LinkExample status ADDRESS       (Ethernet, port 11000)");
            Console.Error.WriteLine("       LinkExample status SERIALPORT    (serial line)");
            Console.Error.WriteLine("       LinkExample load SERIALPORT FILE.hex");
            return 2;
        }

        VpxLink.Link.VpxLink link = null;
        VersionMessage version;
        try
        {
            VpxLink.IPort port = args[1].StartsWith("/dev/") || args[1].StartsWith("COM") ? (VpxLink.IPort)new SerialPort(args[1]) : new EthernetPort(args[1], 11000);
            link = new VpxLink.Link.VpxLink(new MessageLink(port));
            link.Connect();
            version = (VersionMessage)link.Version().ReturnMessage;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("could not connect to a VP-X at {0}: {1}", args[1], e.Message);
            if (link != null) link.Disconnect();
            return 1;
        }
        Console.WriteLine("hardware {0}, firmware {1}.{2}", version.HardwareVersion, version.SoftwareMajor, version.SoftwareMinor);

        Thread.Sleep(500);      // the VP-X sends its status several times a second
        SystemStatusMessage status = link.SystemStatus();
        Console.WriteLine("main bus {0} V, system current {1} A, {2} C", status.MainBusVoltage, status.SystemCurrent, status.InternalTemperature);

        link.Disconnect();
        return 0;
    }
}
