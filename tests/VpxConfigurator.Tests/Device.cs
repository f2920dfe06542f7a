using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

// Starts the VP-X stand-in (stubs/VpxDevice) on 127.0.0.1:11000 and, when asked, the serial line:
// socat links a pty at /dev/ttyUSB0 to it. Disposing stops both.
sealed class Device : IDisposable
{
    public const string SerialLine = "/dev/ttyUSB0";
    Process _device, _socat;
    bool _stopped;

    public static Device Start(string options = "")
    {
        var device = new Device { _device = start("mono", "VpxDevice.exe " + options) };
        for (int i = 0; i < 100 && !device._device.HasExited; i++)
        {
            // The probe connection is closed at once. It only shows that the port listens.
            try { using (new TcpClient("127.0.0.1", 11000)) return device; }
            catch (SocketException) { Thread.Sleep(100); }
        }
        device.Dispose();
        throw new TimeoutException("the VP-X stand-in did not start");
    }

    // Sets the VP-X up over a link of its own, as it stands before the configurator connects.
    public Device Holding(Action<VpxLink.Link.VpxLink> setUp)
    {
        var link = new VpxLink.Link.VpxLink(new VpxLink.Link.MessageLink(new VpxLink.Port.EthernetPort("127.0.0.1", 11000)));
        link.Connect();
        setUp(link);
        Thread.Sleep(300);
        link.Disconnect();
        return this;
    }

    // A serial line drops what nobody reads; a pty keeps it until it is full, and the stand-in stalls. So socat
    // (wait-slave) links the stand-in only while the line is open, and a new one waits after each close.
    public Device WithSerialLine()
    {
        // File.Delete does nothing when no link is there.
        File.Delete(SerialLine);    // a link left behind by a killed socat
        new Thread(() =>
        {
            while (true)
            {
                Process socat;
                lock (this)
                {
                    // Read under the same lock Dispose sets it under, so no socat is started once
                    // Dispose has begun.
                    if (_stopped) return;
                    socat = _socat = start("socat", "pty,link=" + SerialLine + ",raw,echo=0,wait-slave tcp:127.0.0.1:11000");
                }
                socat.WaitForExit();
            }
        }) { IsBackground = true }.Start();
        // Waits up to 5 s for the link, and returns whether or not it appeared.
        for (int i = 0; i < 50 && !File.Exists(SerialLine); i++) Thread.Sleep(100);
        return this;
    }

    static Process start(string program, string arguments)
    {
        return Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
    }

    public void Dispose()
    {
        lock (this) _stopped = true;
        // Only one socat runs at a time, because a new one starts after the previous one exits.
        // _socat is the last one started.
        foreach (var process in new[] { _socat, _device })
        {
            if (process == null || process.HasExited) continue;
            Process.Start("kill", process.Id.ToString()).WaitForExit();    // a TERM: socat takes its link away
            process.WaitForExit();
        }
    }
}
