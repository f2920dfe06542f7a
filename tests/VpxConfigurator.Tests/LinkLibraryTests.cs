/*
 * Tests the VpxLink library on its own: message framing and checksums, pairing answers with
 * requests by count, timeouts, HEX file parsing and firmware archive checks, all in memory on
 * TestPort buffers. StandInLinkTests then runs real links over TCP and the serial pty against the
 * device process. It also runs the example program's status and load commands and the bootloader's
 * flash write and read-back. In the in-memory tests, bytes written by one MessageLink are copied
 * into a fresh TestPort's read buffer, so a second MessageLink parses exactly what the first sent.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Ionic.Zip;
using VpxLink;
using VpxLink.Bootloader;
using VpxLink.Link;
using VpxLink.Message;
using VpxLink.Port;
using Xunit;

public class LinkLibraryTests
{
    // What one MessageLink writes to its port, handed to the port another MessageLink reads.
    static TestPort carry(TestPort from, int length)
    {
        // Only the first length bytes are passed on, so callers size length to the frames sent.
        var to = new TestPort();
        to.setReadBuffer(from.getWriteBuffer(), length);
        return to;
    }

    [Fact]
    public void StatusMessageWrittenByOneLinkIsReadByAnother()
    {
        // All status bytes are zero except two, so the decoded EFIS state and current can only
        // come from them.
        var data = new byte[DeviceStatusMessage.DataLength];
        data[0] = 0x05;     // Flaps and EFIS on
        data[9] = 42;       // EFIS current 4.2 A
        var status = new DeviceStatusMessage();
        status.setData(data);
        var sent = new TestPort();
        // send returns the count stamped on the message, which the reader must see again.
        int count = new MessageLink(sent).send(status);

        // The length is a header, the status data and one trailing byte: the single frame that
        // send produced.
        var reader = new MessageLink(carry(sent, IMessage.HeaderLength + data.Length + 1));
        reader.run();
        // The reader runs on its own thread; this polls for up to two seconds, in 20 ms steps, for
        // the status to arrive.
        for (int i = 0; i < 100 && reader.DeviceStatus == null; i++) Thread.Sleep(20);
        reader.stop();

        var read = reader.DeviceStatus;
        Assert.NotNull(read);
        Assert.Equal(count, read.Count);
        Assert.Equal(new[] { IMessage.DeviceStatusMajor, IMessage.DeviceStatusMinor }, new[] { read.Major, read.Minor });
        Assert.Equal(data, read.getData());
        Assert.True(read.getDeviceStatus(CircuitId.EFIS));
        // Byte 9 is read as tenths of an ampere, so the stored 42 must come back as 4.2 within
        // three decimals.
        Assert.Equal(4.2f, read.getDeviceCurrent(CircuitId.EFIS), 3);
        Assert.True(reader.messageReceived());
    }

    [Fact]
    public void ResponseIsPairedWithItsRequestByCount()
    {
        var requestPort = new TestPort();
        var link = new MessageLink(requestPort);
        // The ping sent ahead of the query must be read past first, and the query's own count is
        // what the answer has to carry.
        link.send(new PingMessage());
        int id = link.send(new DeviceNameQueryMessage(EndPointType.ControlUnit, CircuitId.A10_2));

        // the VP-X side reads the request and answers with the request's count
        var vpx = new MessageLink(carry(requestPort, 2 * IMessage.HeaderLength + 4));
        Assert.IsType<PingMessage>(vpx.read());
        var request = (DeviceNameQueryMessage)vpx.read();
        Assert.Equal(CircuitId.A10_2, request.Id);
        Assert.Equal(id, request.Count);
        // The answer copies the request's Count, and receive on the answering link finds it by
        // that id and the expected type.
        var answer = new DeviceNameMessage(EndPointType.Ethernet, request.Id, "Landing Light") { Count = request.Count };
        var bytes = answer.getMessageBytes();
        var answerPort = new TestPort();
        answerPort.setReadBuffer(bytes, bytes.Length);

        var answered = new MessageLink(answerPort);
        answered.run();
        var name = (DeviceNameMessage)answered.receive(id, typeof(DeviceNameMessage));
        answered.stop();
        Assert.Equal(new object[] { CircuitId.A10_2, "Landing Light" }, new object[] { name.CircuitId, name.Name });
    }

    [Fact]
    public void FrameWithWrongChecksumIsDropped()
    {
        var bytes = new PingMessage().getMessageBytes();
        // Flipping every bit of the last byte, the checksum, must make read return null instead of
        // a message.
        bytes[bytes.Length - 1] ^= 0xFF;
        var port = new TestPort();
        port.setReadBuffer(bytes, bytes.Length);
        Assert.Null(new MessageLink(port).read());
    }

    [Fact]
    public void AnUnansweredFlapsQueryTimesOutAsTheOtherQueriesDo()
    {
        // A TestPort with an empty buffer never answers, so both queries must end in
        // TimeoutException.
        var link = new VpxLink.Link.VpxLink(new MessageLink(new TestPort()));     // nothing answers
        Assert.Throws<TimeoutException>(() => link.GetFlapsConfiguration());
        Assert.Throws<TimeoutException>(() => link.GetPitchTrimConfiguration());
    }

    [Fact]
    public void ConnectingWhereNoVpxListensReportsTheRefusedConnection()
    {
        // Port 11000 is where the device process listens when started. With none running, Connect
        // must surface the SocketException.
        var link = new VpxLink.Link.VpxLink(new MessageLink(new EthernetPort("127.0.0.1", 11000)));     // no stand-in runs
        Assert.Throws<System.Net.Sockets.SocketException>(() => link.Connect());
    }

    [Fact]
    public void HexFileReadsRecordsAndRefusesMalformedOnes()
    {
        var name = Path.GetTempFileName();
        // Intel HEX: a four-byte data record at 0x10, then an end-of-file record. Bytes outside
        // the record read as 0xFF, as the check of 0x14 shows.
        File.WriteAllText(name, ":0400100001020304E2\n:00000001FF\n");
        var hex = new HexFile(0x100);
        hex.readFile(name);
        Assert.Equal(new[] { 0x10, 0x13, 1, 4 }, new[] { hex.getRangeStart(), hex.getRangeEnd(), hex.getData(0x10), hex.getData(0x13) });
        Assert.Equal(0xFF, hex.getData(0x14));

        // each malformed record in a file of its own
        var badChecksum = Path.GetTempFileName();
        // The same record with the checksum byte one higher, E3 instead of E2.
        File.WriteAllText(badChecksum, ":0400100001020304E3\n:00000001FF\n");
        Assert.Throws<InvalidDataException>(() => hex.readFile(badChecksum));
        var noColon = Path.GetTempFileName();
        // Without the leading colon the line is not a record at all, and it is refused with a
        // different exception type.
        File.WriteAllText(noColon, "0400100001020304E2\n");
        Assert.Throws<FileFormatException>(() => hex.readFile(noColon));
    }

    /// <summary>
    /// Builds a .vpd as a zip holding the hardware and software versions, the HEX image, and an md5
    /// line in the hash-then-file-name form.
    /// </summary>
    internal static string MakeArchive(int hardware, string software, bool goodMd5)
    {
        var hex = ":0400100001020304E2\n:00000001FF\n";
        string md5;
        using (var m = MD5.Create())
            md5 = BitConverter.ToString(m.ComputeHash(Encoding.ASCII.GetBytes(hex))).Replace("-", "").ToLowerInvariant();
        var name = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vpd");
        using (var zip = new ZipFile())
        {
            zip.AddEntry("HardwareVersion.txt", Encoding.ASCII.GetBytes(hardware + "\n"));
            zip.AddEntry("SoftwareVersion.txt", Encoding.ASCII.GetBytes(software + "\n"));
            zip.AddEntry("vpx.hex", Encoding.ASCII.GetBytes(hex));
            // For the bad archive, a run of zeros is written in place of the computed hash, so
            // Valid must report a mismatch.
            zip.AddEntry("vpx.md5", Encoding.ASCII.GetBytes((goodMd5 ? md5 : new string('0', 32)) + "  vpx.hex\n"));
            zip.Save(name);
        }
        return name;
    }

    [Fact]
    public void FirmwareArchiveReportsVersionsAndChecksItsMd5()
    {
        var archive = new FirmwareArchive();
        archive.Open(MakeArchive(2, "1.7", true));
        // Software "1.7" splits into major 1 and minor 7, and hardware 2 gives the target name
        // VP-X Pro.
        Assert.Equal(new[] { 2, 1, 7 }, new[] { archive.HardwareVersion, archive.SoftwareMajorVersion, archive.SoftwareMinorVersion });
        Assert.Equal("VP-X Pro", archive.TargetHardware);
        Assert.True(archive.Valid());
        // The hex file name points at a real file once Valid has run.
        Assert.True(File.Exists(archive.HexFileName));
        archive.Close();

        archive.Open(MakeArchive(2, "1.7", false));
        Assert.False(archive.Valid());
        archive.Close();
    }
}

public class StandInLinkTests
{
    /// <summary>
    /// Shared by the Ethernet and serial tests: ping, version, then a circuit written and read
    /// back. Disconnect sits in finally so a failed assert does not leave the link open.
    /// </summary>
    static void talk(VpxLink.Link.VpxLink link)
    {
        link.Connect();
        try
        {
            Assert.IsType<PingMessage>(link.Ping().ReturnMessage);
            var version = (VersionMessage)link.Version().ReturnMessage;
            // The device started with no options reports hardware 2 and firmware 2.3.
            Assert.Equal(new[] { 2, 2, 3 }, new[] { version.HardwareVersion, version.SoftwareMajor, version.SoftwareMinor });

            var config = new VpxLink.Configuration.CircuitConfiguration(CircuitId.A5_3) { BreakerValue = 7, SwitchId = SwitchId.Switch4, CurrentFault = true };
            var ack = (SpecAckMessage)link.ConfigureCircuit(config).ReturnMessage;
            Assert.Equal(ConfigurationError.None, (ConfigurationError)ack.ErrorCode);
            var spec = (DeviceSpecMessage)link.GetCircuitConfiguration(CircuitId.A5_3).ReturnMessage;
            Assert.Equal(new object[] { 7, SwitchId.Switch4, true }, new object[] { spec.BreakerValue, spec.SwitchId, spec.CurrentFault });

            Thread.Sleep(1000);
            // messageReceived must still be true after the one-second pause.
            Assert.True(link.MessageLink().messageReceived());
        }
        finally
        {
            link.Disconnect();
        }
    }

    [Fact]
    public void LinkOverEthernetTalksToTheVpx()
    {
        using (Device.Start())
        {
            talk(new VpxLink.Link.VpxLink(new MessageLink(new EthernetPort("127.0.0.1", 11000))));
        }
    }

    static string example(string arguments)
    {
        // Runs the example program under mono. If it exits nonzero, the test fails with its output
        // as the message.
        var run = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "LinkExample.exe " + arguments) { UseShellExecute = false, RedirectStandardOutput = true });
        // Output is read to the end before WaitForExit, so a full output pipe cannot stall the
        // child process.
        string output = run.StandardOutput.ReadToEnd();
        run.WaitForExit();
        Assert.True(run.ExitCode == 0, output);
        return output;
    }

    [Fact]
    public void TheExampleShowsTheStatusAndLoadsAProOverTheSerialLine()
    {
        var archive = new VpxLink.Bootloader.FirmwareArchive();
        // The shipped Pro archive supplies the hex. It stays open until the end so its hex file is
        // there for the load command.
        archive.Open(System.IO.Path.Combine("Common Files", "BraneRia", "vpx", "vpx_pro_2_3_0.vpd"));
        Assert.True(archive.Valid());      // unpacks the .hex
        using (Device.Start("--updated-firmware 2.4").WithSerialLine())
        {
            // Status over Ethernet first, then the load over the pty. Afterwards the device
            // reports 2.4 because it was started with --updated-firmware 2.4.
            Assert.Contains("hardware 2, firmware 2.3", example("status 127.0.0.1"));
            Assert.Contains("<reset>", example("load " + Device.SerialLine + " \"" + archive.HexFileName + "\""));
            Assert.Contains("hardware 2, firmware 2.4", example("status " + Device.SerialLine));
        }
        archive.Close();
    }

    // the bootloader's range end is its last byte: here one that starts a new page
    [Fact]
    public void TheLastByteOfAFlashImageIsWrittenAndReadBack()
    {
        using (Device.Start())
        {
            // The bootloader talks over its own port, 12002, opened directly and not through a
            // MessageLink.
            var port = new EthernetPort("127.0.0.1", 12002);
            port.open();
            var boot = new AvrBootloader(port, 0, 1, 0, TextWriter.Null);
            var image = new HexFile(1024);
            image.setUsedRange(0, 256);
            // i % 200 + 1 keeps every value between 1 and 200, never 0, so byte 256 holds 57 and
            // its read-back cannot pass by accident as a zero.
            for (int i = 0; i <= 256; i++) image.setData(i, i % 200 + 1);
            boot.writeFlash(image);
            // The read-back image gets the same used range, so readFlash must fetch byte 256 as
            // well.
            var flash = new HexFile(1024, 0);
            flash.setUsedRange(0, 256);
            boot.readFlash(flash);
            Assert.Equal(image.getData(256), flash.getData(256));
            port.close();
        }
    }

    [Fact]
    public void LinkOverTheSerialLineTalksToTheVpx()
    {
        using (Device.Start().WithSerialLine())
        {
            // The same exchange as over Ethernet, but through SerialPort on the pty that
            // WithSerialLine links to the device.
            talk(new VpxLink.Link.VpxLink(new MessageLink(new VpxLink.Port.SerialPort(Device.SerialLine))));
        }
    }
}
