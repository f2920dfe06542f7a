/*
 * Drives the configurator end to end against the device process that Device starts. It covers
 * connecting over Ethernet and over the serial line, a failed connect when no device runs, and a
 * lost link. Each GUI test queues its answers first: connection dialog choices, message boxes, and
 * the main window once it is alone. Gui.Start then runs the program's message loop, and the
 * answers fire from timers while the program waits in its own dialogs. Assertions made inside
 * answers surface through Gui.OnSta after the program ends.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxConfigurator.UserInterface;
using VpxLink;
using VpxLink.Link;
using VpxLink.Port;
using Xunit;

public class ConnectionTests
{
    /// <summary>
    /// Reads the first address of the first NIC that WmiHelper lists. The Ethernet test compares it
    /// before, during and after the connection to see the NIC reconfigured and then put back.
    /// </summary>
    static string loopbackAddress()
    {
        string[] ips, subnets, gateways, dnses;
        string description;
        WmiHelper.GetIP(WmiHelper.GetNICNames().First(), out ips, out subnets, out gateways, out dnses, out description);
        return ips[0];
    }

    [Fact]
    public void EthernetConnectDownloadsTheVpxCircuitsAndQuitRestoresTheNic()
    {
        using (Device.Start())
        {
            // what the VP-X holds before the configurator connects
            var link = new VpxLink.Link.VpxLink(new MessageLink(new EthernetPort("127.0.0.1", 11000)));
            // The circuit settings are written over a separate link of the test's own, so the
            // configurator can only learn them by downloading them after it connects.
            link.Connect();
            link.ConfigureCircuit(new VpxLink.Configuration.CircuitConfiguration(CircuitId.A10_3) { BreakerValue = 8 });
            link.SetCircuitName(CircuitId.A10_3, "Landing Light");
            link.CircuitEnable(CircuitId.A10_3, EnableState.Enabled);
            Thread.Sleep(300);
            link.Disconnect();
            // Taken before the program starts, so the last assert can check that the NIC is back
            // at this address after Quit.
            string nicAddress = loopbackAddress();

            Gui.OnSta(() =>
            {
                // Queued before Gui.Start. The connection dialog is answered with Ethernet, and
                // the checks run only once the main window is the only visible window.
                Gui.ConnectOverEthernetWhenAsked();
                Gui.WhenAlone(main =>
                {
                    var circuit = ConnectionManager.Instance.Connection().Configuration.GetCircuitConfiguration(CircuitId.A10_3);
                    // The settings written above must come back through the configurator's own
                    // download: A10_3 named, enabled and with breaker value 8, among 31 circuits
                    // in all.
                    Assert.Equal(new object[] { "Landing Light", true, 8 }, new object[] { circuit.Name, circuit.Enabled, circuit.BreakerValue });
                    Assert.Equal(31, ConnectionManager.Instance.Connection().Configuration.CircuitConfigurations.Count);
                    Assert.Equal("VP-X Pro Firmware Version 2.3", Gui.Field<ConnectionStatus>(main, "connectionStatus").VersionInfo);
                    Assert.Equal("192.168.0.50", loopbackAddress());

                    // The Yes answer is queued first because PerformClick on Quit opens the
                    // confirmation modally. It returns only once that is answered, and by then the
                    // main form must be disposed.
                    Gui.WhenMessage("Confirm Quit", "Yes");
                    Gui.Field<ToolStripMenuItem>(main, "quitToolStripMenuItem").PerformClick();
                    Assert.True(main.IsDisposed);
                });
                Gui.Start();
            });
            // Checked after the message loop ends: quitting must drop the connection and restore
            // the NIC address read before the program started.
            Assert.False(ConnectionManager.Instance.Connected());
            Assert.Equal(nicAddress, loopbackAddress());
        }
    }

    [Fact]
    public void SerialConnectFindsTheGen1AndDisconnectClosesTheLink()
    {
        // --hardware 1 makes the device report itself as hardware version 1. WithSerialLine gives
        // the configurator a pty at Device.SerialLine to reach it on.
        using (Device.Start("--hardware 1").WithSerialLine())
        {
            Gui.OnSta(() =>
            {
                Gui.WhenShown<ConnectionDialog>(dialog =>
                {
                    var ports = Gui.Find<ComboBox>(dialog, "serialPortComboBox");
                    // The first entry is the auto-detect choice; the test picks the pty by name
                    // instead.
                    Assert.Equal("Auto-Detect Port", ports.Items[0]);
                    ports.SelectedItem = Device.SerialLine;
                    Gui.Find<Button>(dialog, "button2").PerformClick();
                });
                Gui.WhenAlone(main =>
                {
                    Assert.Equal(1, ConnectionManager.Instance.Connection().HardwareVersion);
                    Assert.Equal("VP-X Firmware Version 2.3", Gui.Field<ConnectionStatus>(main, "connectionStatus").VersionInfo);
                    var link = ConnectionManager.Instance.Connection().MessageLink;

                    Gui.WhenMessage("Confirm Disconnection", "Yes");
                    Gui.Find<Button>(main, "connectButton").PerformClick();
                    Assert.False(ConnectionManager.Instance.Connected());
                    // The link captured before disconnecting must have its port closed, so asking
                    // it for available bytes throws.
                    Assert.Throws<System.InvalidOperationException>(() => link.Port.available());  // the port is closed
                });
                Gui.Start();
            });
        }
    }

    [Fact]
    public void NoVpxEndsInTheConnectionFailedMessage()
    {
        // No device is started, so the connect attempt has nothing to reach and must fail.
        Gui.OnSta(() =>
        {
            string status = null;
            Gui.WhenShown<ConnectionDialog>(dialog =>
            {
                Gui.WhenMessage("Connection Failed", "OK");
                Gui.Find<Button>(dialog, "button2").PerformClick();
                // Waits for the cursor to return to default, so the attempt has ended before the
                // status label is read.
                Gui.Until(() => dialog.Cursor == Cursors.Default);
                status = Gui.Field<ToolStripStatusLabel>(dialog, "statusLabel").Text;
                dialog.Close();
            });
            // With the dialog closed, the main window stays disconnected and its button still
            // offers Connect.
            Gui.WhenAlone(main => Assert.Equal("Connect", Gui.Find<Button>(main, "connectButton").Text));
            Gui.Start();
            Assert.Equal("Connection Failed", status);
        });
    }

    [Fact]
    public void LostConnectionIsNoticed()
    {
        IpAddress.VPX = "127.0.0.1";    // as VPX_IP sets it at start
        // Runs without the GUI: the manager connects directly, and the half-second pause lets the
        // link hear from the device before Connected is checked.
        var device = Device.Start();
        var connection = ConnectionManager.Instance.Connect(LinkType.Ethernet);
        Thread.Sleep(500);
        Assert.True(ConnectionManager.Instance.Connected());

        // Stopping the device ends all traffic. The manager must then report the link lost by
        // itself, with no Disconnect call.
        device.Dispose();
        Thread.Sleep(2500);     // the link hears nothing for two seconds
        Assert.False(ConnectionManager.Instance.Connected());
        ConnectionManager.Instance.Disconnect(connection);
    }
}
