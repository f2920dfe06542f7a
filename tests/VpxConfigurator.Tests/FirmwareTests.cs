/*
 * Exercises firmware updates through the configurator's GUI against the device process. That
 * process is started with a hardware version, a current firmware version and the version it
 * reports after an update. Updates start either from the menu with a chosen archive, or from the
 * offer made at connect when the firmware is older. The tests check the reported version, kept
 * circuit settings, refused archives and a failed verify. Dialog answers are queued with Gui
 * before the action that opens them, and Gui.Connected sets the NIC, starts the program and
 * disconnects at the end.
 */
using System.IO;
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxConfigurator.UserInterface;
using VpxLink;
using VpxLink.Link;
using VpxLink.Message;
using VpxLink.Port;
using Xunit;

public class FirmwareTests
{
    /// <summary>
    /// Compared exactly against the caption of the failure message box, so it must match the
    /// program's text character for character, its line breaks and spacing included.
    /// </summary>
    const string FailedCaption = "Firmware Update Failed.  \nPlease check the Congurator release notes \n(available on the VP web site under Support)\n for troubleshooting instructions. (loc 4)";

    /// <summary>
    /// Archives shipped beside the program assembly under Common Files. The x86 test moves one of
    /// them out of this folder and back.
    /// </summary>
    static string archive(string name)
    {
        return Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "Common Files", "BraneRia", "vpx", name);
    }

    /// <summary>
    /// The file dialog answer is queued first, since the menu click opens the dialog modally and
    /// returns only after the update has run.
    /// </summary>
    static void updateFromMenu(Form main, string archiveFile)
    {
        Gui.WhenFileChosen("Open VP-X Firmware Update File", archiveFile, "Open");
        Gui.Field<ToolStripMenuItem>(main, "updateFirmwareButton").PerformClick();
    }

    static string versionInfo(Form main)
    {
        return Gui.Field<ConnectionStatus>(main, "connectionStatus").VersionInfo;
    }

    [Fact]
    public void TheMenuLoadsTheArchiveIntoAProAndItReconnectsWithTheNewFirmware()
    {
        // Hardware 2 reports as VP-X Pro. The device reports 2.4 once updated, so seeing 2.4 after
        // loading the 2.3 archive shows that the reconnect read the new firmware.
        using (Device.Start("--hardware 2 --updated-firmware 2.4"))
        {
            Gui.Connected(main =>
            {
                Gui.WhenMessage("Confirm Firmware Update", "Yes");
                // After the bootloader's OK, the program asks for a new connection, which is
                // answered with Ethernet again.
                Gui.WhenDone<BootloaderDialog>();
                Gui.ConnectOverEthernetWhenAsked();
                updateFromMenu(main, archive("vpx_pro_2_3_0.vpd"));
                Assert.Equal("VP-X Pro Firmware Version 2.4", versionInfo(main));
            });
        }
    }

    [Fact]
    public void OlderFirmwareIsUpdatedAtConnectAndTheSettingsAreKept()
    {
        // Firmware 2.1 is older than the shipped archives, so connecting offers the update.
        // Holding first stores a circuit setting so it can be seen surviving the update.
        using (Device.Start("--hardware 3 --firmware 2.1 --updated-firmware 2.3").Holding(link =>
            {
                link.CircuitEnable(CircuitId.A5_1, EnableState.Enabled);
                link.SetCircuitName(CircuitId.A5_1, "Landing");
            }))
        {
            Gui.Connected(main =>
            {
                // Hardware 3 reports as VP-X Sport.
                Assert.Equal("VP-X Sport Firmware Version 2.3", versionInfo(main));
                Assert.Equal("Landing", ConnectionManager.Instance.Connection().Configuration.GetCircuitConfiguration(CircuitId.A5_1).Name);
            }, answeringTheUpdate);
        }
    }

    [Fact]
    public void NoToTheUpdateOfferedAgainAfterAFailedSaveLeavesTheFirmwareAsItIs()
    {
        using (Device.Start("--hardware 2 --firmware 2.1 --updated-firmware 2.3"))
        {
            Gui.Connected(main =>
            {
                // The update was turned down and the connection dialog closed, so the program is
                // no longer connected by the time its main window is alone.
                Assert.False(ConnectionManager.Instance.Connected());
                var link = new VpxLink.Link.VpxLink(new MessageLink(new EthernetPort("127.0.0.1", 11000)));
                link.Connect();
                // A direct link reads the firmware version: minor 1 shows the device still runs
                // 2.1.
                try { Assert.Equal(1, ((VersionMessage)link.Version().ReturnMessage).SoftwareMinor); }
                finally { link.Disconnect(); }
            }, () => Gui.WhenMessage("Firmware Update Required", "Yes", () =>
            {
                // Setting Error on the save dialog makes the settings save fail, which must lead
                // to the Firmware Update Failed message.
                Gui.WhenShown<SaveSettingsDialog>(save => save.Error = true);     // as on a brand new board, whose settings cannot be read
                // Retry brings the update offer back. Answering No to it must leave the firmware
                // untouched, and the connection dialog that follows is simply closed.
                Gui.WhenMessage("Firmware Update Failed", "Retry", () =>
                    Gui.WhenMessage("Firmware Update Required", "No", () => Gui.WhenShown<ConnectionDialog>(dialog => dialog.Close())));
            }));
        }
    }

    [Fact]
    public void AnArchiveFoundOnlyInTheX86FolderIsTheOneChecked()
    {
        // Builds a Common Files (x86) folder beside the assembly and moves the Pro archive into
        // it, so the archive can be found only there.
        string x86 = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "Common Files (x86)");
        string moved = Path.Combine(x86, "BraneRia", "vpx", "vpx_pro_2_3_0.vpd");
        Directory.CreateDirectory(Path.GetDirectoryName(moved));
        File.Move(archive("vpx_pro_2_3_0.vpd"), moved);
        try
        {
            using (Device.Start())
            {
                // The connect completes with no update offer answered, and the version text shows
                // the Pro at 2.3.
                Gui.Connected(main => Assert.Equal("VP-X Pro Firmware Version 2.3", versionInfo(main)));
            }
        }
        finally
        {
            // Put back even when the test fails, since the other tests read this archive from its
            // usual folder.
            File.Move(moved, archive("vpx_pro_2_3_0.vpd"));
            Directory.Delete(x86, true);
        }
    }

    // the update offered at connect: yes; the bootloader's OK; after the update the user connects again
    static void answeringTheUpdate()
    {
        Gui.WhenMessage("Firmware Update Required", "Yes");
        Gui.WhenDone<BootloaderDialog>();
        // The Ethernet answer is chained to the Update Complete OK. It is queued only then, so it
        // answers the reconnect dialog and not the first one, which Gui.Connected already answers.
        Gui.WhenMessage("Firmware Update Complete", "OK", Gui.ConnectOverEthernetWhenAsked);
    }

    // Gen1: the serial line, VpxBootloader on it, and the save and restore over a new serial connection
    [Fact]
    public void AGen1IsUpdatedAtConnectOverTheSerialLineAndKeepsItsSettings()
    {
        // The setting is stored over Ethernet before the serial line is linked; after that the
        // program reaches the device only over the pty.
        using (Device.Start("--hardware 1 --firmware 2.1 --updated-firmware 2.3")
            .Holding(link => link.SetCircuitName(CircuitId.A5_1, "Landing")).WithSerialLine())
        {
            Gui.OnSta(() =>
            {
                // Queued twice: here for the first connect, and again after Update Complete for
                // the reconnect that reads the kept setting.
                connectOverTheSerialLineWhenAsked();
                Gui.WhenMessage("Firmware Update Required", "Yes");
                Gui.WhenDone<BootloaderDialog>();
                Gui.WhenMessage("Firmware Update Complete", "OK", connectOverTheSerialLineWhenAsked);
                Gui.WhenAlone(main =>
                {
                    // Disconnected in finally because this test calls OnSta directly and not
                    // Gui.Connected, which would otherwise do it.
                    var connection = ConnectionManager.Instance.Connection();
                    try
                    {
                        Assert.Equal("VP-X Firmware Version 2.3", versionInfo(main));
                        Assert.Equal("Landing", connection.Configuration.GetCircuitConfiguration(CircuitId.A5_1).Name);
                    }
                    finally { ConnectionManager.Instance.Disconnect(connection); }
                });
                Gui.Start();
            });
        }
    }

    /// <summary>
    /// Selects the pty in the connection dialog and presses button2, so the serial link is used and
    /// not Ethernet.
    /// </summary>
    static void connectOverTheSerialLineWhenAsked()
    {
        Gui.WhenShown<ConnectionDialog>(dialog =>
        {
            Gui.Find<ComboBox>(dialog, "serialPortComboBox").SelectedItem = Device.SerialLine;
            Gui.Find<Button>(dialog, "button2").PerformClick();
        });
    }

    [Fact]
    public void ACorruptArchiveOrOneForOtherHardwareIsRefused()
    {
        // A plain text file under a .vpd name, not a zip, for the first refusal.
        string corrupt = Path.Combine(Path.GetTempPath(), "corrupt.vpd");
        File.WriteAllText(corrupt, "not a firmware archive");
        using (Device.Start())
        {
            Gui.Connected(main =>
            {
                // WhenMessage returns whether its answer has run. It is checked right after the
                // menu click, which returns only after the refusal box is dismissed.
                var refused = Gui.WhenMessage(FailedCaption, "OK");
                updateFromMenu(main, corrupt);
                Assert.True(refused());

                refused = Gui.WhenMessage(FailedCaption, "OK");
                // The Sport archive must also be refused on the Pro, and the version text stays at
                // 2.3 after both refusals.
                updateFromMenu(main, archive("vpx_sport_2_3_0.vpd"));
                Assert.True(refused());
                Assert.Equal("VP-X Pro Firmware Version 2.3", versionInfo(main));
            });
        }
    }

    [Fact]
    public void AFailedVerifyEndsInTheFailureMessageWithTheReasonInTheLog()
    {
        // --corrupt-page makes the update fail on the device side, which the program must report
        // as a failed verify.
        using (Device.Start("--hardware 2 --updated-firmware 2.4 --corrupt-page"))
        {
            Gui.Connected(main =>
            {
                Gui.WhenMessage("Confirm Firmware Update", "Yes");
                string status = null;
                bool error = false;
                Gui.WhenShown<BootloaderDialog>(dialog =>
                {
                    var ok = Gui.Find<Button>(dialog, "okButton");
                    // The OK button becomes enabled when the bootloader dialog is done, failed or
                    // not. Up to 60 seconds are allowed for it.
                    Gui.Until(() => ok.Enabled, 60);
                    status = Gui.Field<Label>(dialog, "statusLabel").Text;
                    error = dialog.Error;
                    ok.PerformClick();
                });
                // After the failure a connection dialog appears, and it is closed without
                // connecting.
                Gui.WhenShown<ConnectionDialog>(dialog => dialog.Close());
                updateFromMenu(main, archive("vpx_pro_2_3_0.vpd"));

                Assert.True(error);
                Assert.StartsWith("Firmware Update Failed.", status);
                // Screen also clicks the log screen's navigation button before the text is read.
                // The log must name the failure and an exception.
                var log = Gui.Find<TextBox>(Gui.Screen<LogControl>(main, "logControl"), "LogText").Text;
                Assert.Contains("firmware update failed", log);
                Assert.Contains("Exception", log);
            });
        }
    }
}
