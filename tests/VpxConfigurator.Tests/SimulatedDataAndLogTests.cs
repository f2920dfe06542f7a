/*
 * Checks two screens against a simulated VP-X. Entries on the simulated-data screen are sent to
 * the unit and read back through the connection's ExternalData and the pitch trim screen's
 * airspeed label. The log screen collects the session's messages. Gui.Until polls a condition up
 * to a limit; given one that is never true, it simply waits out the whole limit.
 */
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxConfigurator.UserInterface;
using Xunit;

public class SimulatedDataAndLogTests
{
    [Fact]
    public void SimulatedDataIsSentWhileSendDataIsOnAndComesBackAsTheAirspeed()
    {
        using (Device.Start())
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<SimulatedDataControl>(main, "simulatedDataControl");
                Gui.Find<TextBox>(screen, "airSpeedTextBox").Text = "95";
                Gui.Find<CheckBox>(screen, "airSpeedValidCheckBox").Checked = true;
                Gui.Find<CheckBox>(screen, "sendDataCheckBox").Checked = true;
                var connection = ConnectionManager.Instance.Connection();
                Assert.True(Gui.Until(() => connection.ExternalData != null && connection.ExternalData.IndicatedAirspeed == 95, 3));
                Assert.True(Gui.Refuses(Gui.Find<TextBox>(screen, "airSpeedTextBox"), "70000"));     // more than the message's 16 bits
                // Waits so that a refused entry, had it been sent, would have arrived before the
                // check.
                Gui.Until(() => false, 2);
                Assert.Equal(95, connection.ExternalData.IndicatedAirspeed);

                var pitch = Gui.Screen<PitchTrimControl>(main, "pitchTrimControl");
                Assert.True(Gui.Until(() => Gui.Find<Label>(pitch, "airspeedLabel").Text == "95 kts", 2));

                Gui.Find<CheckBox>(Gui.Screen<SimulatedDataControl>(main, "simulatedDataControl"), "sendDataCheckBox").Checked = false;
                // Lets any message already on its way arrive before the last value is taken.
                Gui.Until(() => false, 2);
                var last = connection.ExternalData;
                Gui.Until(() => false, 3);
                // Compared by reference, so any new ExternalData object, even one holding 95
                // again, fails the check.
                Assert.Same(last, connection.ExternalData);     // nothing more was sent
            });
        }
    }

    [Fact]
    public void TheLogScreenShowsThisSessionsLogAndIsShownOnDisconnect()
    {
        using (Device.Start())
        {
            Gui.Connected(main =>
            {
                // Opening the system status screen first puts a view switch into the log for the
                // check below.
                Gui.Screen<SystemStatusControl>(main, "systemStatusControl");
                var log = Gui.Screen<LogControl>(main, "logControl");
                var text = Gui.Find<TextBox>(log, "LogText");
                Assert.Contains("Connection Established", text.Text);
                Assert.Contains("Switching to SystemStatusControl view", text.Text);
                // Showing the log screen also puts its whole text on the clipboard.
                Assert.Equal(text.Text, Clipboard.GetText());

                Gui.Screen<SystemStatusControl>(main, "systemStatusControl");
                Gui.WhenMessage("Confirm Disconnection", "Yes");
                Gui.Find<Button>(main, "connectButton").PerformClick();
                Assert.True(log.Visible);
                Assert.Contains("disconnect complete", text.Text);
            });
        }
    }
}
