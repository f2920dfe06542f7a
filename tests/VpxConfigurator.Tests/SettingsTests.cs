/*
 * Drives the configurator's settings-file and user-information features end to end, through the
 * main window's menu items. Each device test starts a simulated VP-X whose circuit A5_1 is enabled
 * and named. It then connects the GUI and arranges answers for the dialogs and messages before
 * clicking the menu item that opens them. Results are checked in the saved XML text and through
 * ConnectionManager's current connection, which is fetched again after a restore because the
 * restore's link is closed.
 */
using System.IO;
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxConfigurator.UserInterface;
using VpxLink;
using Xunit;

public class SettingsTests
{
    /// <summary>
    /// Gives the tests a known circuit state to look for: A5_1 enabled and named Landing before the
    /// GUI connects.
    /// </summary>
    static Device vpxWithLanding()
    {
        return Device.Start().Holding(link =>
        {
            link.CircuitEnable(CircuitId.A5_1, EnableState.Enabled);
            link.SetCircuitName(CircuitId.A5_1, "Landing");
        });
    }

    /// <summary>
    /// Reads from whatever connection ConnectionManager holds at the moment of the call, so it
    /// follows a reconnection.
    /// </summary>
    static string circuitName(CircuitId id)
    {
        return ConnectionManager.Instance.Connection().Configuration.GetCircuitConfiguration(id).Name;
    }

    /// <summary>
    /// Menu items are looked up by their field name on the main form and clicked directly.
    /// </summary>
    static void menu(Form main, string item)
    {
        Gui.Field<ToolStripMenuItem>(main, item).PerformClick();
    }

    [Fact]
    public void SavedSettingsAreRestoredAfterTheyChangedOnTheVpx()
    {
        string file = Path.Combine(Path.GetTempPath(), "vpx-settings-test.vpx");
        // Removes a file left by an earlier run, so the read below can only see this save.
        File.Delete(file);
        using (vpxWithLanding())
        {
            Gui.Connected(main =>
            {
                Gui.WhenFileChosen("Save As", file, "Save");
                menu(main, "saveAsToolStripMenuItem");
                string saved = File.ReadAllText(file);
                Assert.Contains("<Name>Landing</Name>", saved);
                Assert.Contains("<User>" + new VpxConfigurator.Admin.UserInformation().Name + "</User>", saved);   // the user as this run knows it (the first-start test names its own)
                Assert.Contains("<HardwareVersion>2</HardwareVersion>", saved);

                var connection = ConnectionManager.Instance.Connection();
                // Changed straight through the connection so the restore below has something to
                // undo; BreakerValue 5 differs from the 2 the file holds.
                connection.ConfigureCircuit(new VpxLink.Configuration.CircuitConfiguration(CircuitId.A5_1) { Name = "Changed", Enabled = true, BreakerValue = 5 });
                Assert.Equal("Changed", circuitName(CircuitId.A5_1));

                // The four answers cover the file to open, the confirmation, the progress dialog
                // and the reconnection the restore asks for.
                Gui.WhenFileChosen("Open VP-X Settings File", file, "Open");
                Gui.WhenMessage("Confirm Restore Settings", "Yes");
                Gui.WhenDone<RestoreSettingsDialog>();
                Gui.ConnectOverEthernetWhenAsked();
                menu(main, "openToolStripMenuItem");
                Assert.False(connection.Connected());      // the restore's link is closed: the user connects anew
                Assert.Equal("Landing", circuitName(CircuitId.A5_1));
                // Read from the new connection: 2 comes from the saved file, where 5 would show
                // had nothing been restored.
                Assert.Equal(2, ConnectionManager.Instance.Connection().Configuration.GetCircuitConfiguration(CircuitId.A5_1).BreakerValue);
            });
        }
    }

    [Fact]
    public void ASettingsFileOfAnotherSystemIsRefused()
    {
        string file = Path.Combine(Path.GetTempPath(), "vpx-sport-settings-test.vpx");
        using (vpxWithLanding())
        {
            Gui.Connected(main =>
            {
                // Saves without the GUI, then marks the file as hardware version 3 so it belongs
                // to another system; File.Create truncates an old file, so no delete is needed.
                using (var stream = File.Create(file)) ConnectionManager.Instance.Connection().SaveSettings(stream);
                File.WriteAllText(file, File.ReadAllText(file).Replace("<HardwareVersion>2<", "<HardwareVersion>3<"));
                // Gives the circuit a name the file lacks, so an accepted restore would show up as
                // Landing.
                ConnectionManager.Instance.Connection().ConfigureCircuit(new VpxLink.Configuration.CircuitConfiguration(CircuitId.A5_1) { Name = "Changed", Enabled = true, BreakerValue = 2 });

                Gui.WhenFileChosen("Open VP-X Settings File", file, "Open");
                var refused = Gui.WhenMessage("Incompatible Settings File", "OK");
                menu(main, "openToolStripMenuItem");
                Assert.True(refused());
                Assert.Equal("Changed", circuitName(CircuitId.A5_1));
            });
        }
    }

    [Fact]
    public void ClearSettingsBringsBackTheFactorySettings()
    {
        using (vpxWithLanding())
        {
            Gui.Connected(main =>
            {
                Gui.WhenMessage("Are You Sure?", "Yes");
                Gui.WhenDone<ClearSettingsDialog>();
                Gui.ConnectOverEthernetWhenAsked();
                menu(main, "clearSettingsToolStripMenuItem");
                // Factory settings leave the name empty and the circuit disabled, undoing both
                // steps of vpxWithLanding.
                Assert.Equal("", circuitName(CircuitId.A5_1));
                Assert.False(ConnectionManager.Instance.Connection().Configuration.GetCircuitConfiguration(CircuitId.A5_1).Enabled);
            });
        }
    }

    [Fact]
    public void EditedUserInformationIsKeptAndAnEmptyFieldIsRefused()
    {
        // No device is started: the connection dialog is closed at once and the main window is
        // used on its own.
        Gui.OnSta(() =>
        {
            Gui.WhenShown<ConnectionDialog>(dialog => dialog.Close());
            Gui.WhenAlone(main =>
            {
                Gui.WhenShown<UserInformationDialog>(dialog =>
                {
                    var tail = Gui.Find<TextBox>(dialog, "tailNumberTextBox");
                    tail.Text = "";
                    Assert.False(Gui.Find<Button>(dialog, "okButton").Enabled);
                    tail.Text = "N42VP";
                    Gui.Find<Button>(dialog, "okButton").PerformClick();
                });
                menu(main, "editToolStripMenuItem1");
                Assert.Equal("N42VP", Gui.Field<Label>(main, "tailNumberLabel").Text);
                // A fresh UserInformation reads the stored value, so the edit was kept and not
                // only shown.
                Assert.Equal("N42VP", new VpxConfigurator.Admin.UserInformation().TailNumber);
            });
            Gui.Start();
        });
    }
}
