/*
 * Runs the whole application from Gui.Start on an STA thread, with handlers arranged beforehand
 * for each window it shows. The first test starts with no stored user. It then starts a second
 * time, which must not ask again. The second test uses the hidden way of connecting to a simulated
 * VP-X and then disconnects.
 */
using System.IO;
using System.Windows.Forms;
using VpxConfigurator.Admin;
using VpxConfigurator.Connection;
using VpxConfigurator.UserInterface;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Removes the stored user information file so the next start behaves as a first start.
    /// </summary>
    static void forgetUser()
    {
        var file = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "BraneRia", "UserInformation.txt");
        if (File.Exists(file)) File.Delete(file);
    }

    [Fact]
    public void FirstStartAsksForTheUserThenTheMainWindowShowsTheTailNumber()
    {
        forgetUser();
        Gui.OnSta(() =>
        {
            bool okWithEmptyTail = true;
            string tail = null;
            Gui.WhenShown<UserInformationDialog>(dialog =>
            {
                Gui.Find<TextBox>(dialog, "nameTextBox").Text = "Jane Pilot";
                // Taken after the name is filled but before the tail number, so a false value
                // shows an empty tail number alone keeps OK disabled.
                okWithEmptyTail = Gui.Find<Button>(dialog, "okButton").Enabled;
                Gui.Find<TextBox>(dialog, "tailNumberTextBox").Text = "N123VP";
                Gui.Find<Button>(dialog, "okButton").PerformClick();
            });
            Gui.WhenShown<ConnectionDialog>(dialog => dialog.Close());
            Gui.WhenAlone(main => tail = Gui.Find<Label>(main, "tailNumberLabel").Text);
            // Set only around the first start and cleared right after, so the second start runs as
            // a normal one.
            Gui.FirstStart = true;
            Gui.Start();
            Gui.FirstStart = false;
            Assert.False(okWithEmptyTail);
            Assert.Equal("N123VP", tail);

            // the second start asks nothing: the splash closes by itself
            tail = null;
            Gui.WhenShown<UserInformationDialog>(dialog => Assert.Fail("asked again"));
            Gui.WhenShown<ConnectionDialog>(dialog => dialog.Close());
            Gui.WhenAlone(main => tail = Gui.Find<Label>(main, "tailNumberLabel").Text);
            Gui.Start();
            Assert.Equal("N123VP", tail);
        });
    }

    [Fact]
    public void HiddenLabelConnectsToTheSimulatedVpxAndDisconnectCloses()
    {
        Gui.OnSta(() =>
        {
            // Double-clicking this label connects instead of the dialog's usual controls; the
            // checks below run once the main window is alone.
            Gui.WhenShown<ConnectionDialog>(dialog => Gui.DoubleClick(Gui.Find<Label>(dialog, "label5")));
            Gui.WhenAlone(main =>
            {
                Assert.True(ConnectionManager.Instance.Connected());
                Assert.Equal("Disconnect", Gui.Find<Button>(main, "connectButton").Text);
                Assert.Contains("Firmware Version", Gui.Field<ConnectionStatus>(main, "connectionStatus").VersionInfo);

                Gui.Field<ToolStripMenuItem>(main, "disconnectToolStripMenuItem").PerformClick();
                Assert.False(ConnectionManager.Instance.Connected());
                Assert.Equal("Connect", Gui.Find<Button>(main, "connectButton").Text);
            });
            Gui.Start();
        });
    }
}
