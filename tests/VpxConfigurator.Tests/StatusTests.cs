/*
 * Exercises the status screens against a simulated VP-X whose circuits A5_1 and A5_2 are enabled
 * before the GUI connects, optionally with a shorted circuit. Actions go through the GUI, and
 * results are awaited with Gui.Until because the screens update from status that arrives later.
 * Some results are also confirmed in the connection's State.
 */
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxConfigurator.UserInterface;
using VpxLink;
using Xunit;

public class StatusTests
{
    /// <summary>
    /// options go to Device.Start as its arguments, such as "--shorted A5_2"; an empty string
    /// starts a plain unit.
    /// </summary>
    static Device vpx(string options)
    {
        return Device.Start(options).Holding(link =>
        {
            foreach (var id in new[] { CircuitId.A5_1, CircuitId.A5_2 }) link.CircuitEnable(id, EnableState.Enabled);
        });
    }

    [Fact]
    public void DeviceStatusPowersACircuitShowsItsCurrentAndResetsAFault()
    {
        using (vpx("--shorted A5_2"))
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<CircuitStatus>(main, "circuitStatus");
                var landing = Gui.Find<CircuitControl>(screen, "A5_1");
                var amps = Gui.Find<Label>(landing, "ampsValueLabel");
                // The check box toggles power: the first click turns the circuit on, the second
                // turns it off, and "0.0A" shows once no current flows.
                Gui.Click(Gui.Find<CheckBox>(landing, "circuitCheckBox"));
                Assert.True(Gui.Until(() => amps.Text != "0.0A", 3));
                Assert.Equal(VpxLink.PowerState.On, ConnectionManager.Instance.Connection().State.CircuitPowerState(CircuitId.A5_1));
                Gui.Click(Gui.Find<CheckBox>(landing, "circuitCheckBox"));
                Assert.True(Gui.Until(() => amps.Text == "0.0A", 3));

                var shorted = Gui.Find<CircuitControl>(screen, "A5_2");
                var reset = Gui.Find<Button>(shorted, "resetButton");
                Gui.Click(Gui.Find<CheckBox>(shorted, "circuitCheckBox"));
                // The shorted circuit faults once powered, and the reset button's text names the
                // fault until it is reset.
                Assert.True(Gui.Until(() => reset.Text == "Short Circuit", 3));
                Assert.Equal(FaultState.ShortCircuit, ConnectionManager.Instance.Connection().State.CircuitFaultState(CircuitId.A5_2));
                reset.PerformClick();
                Assert.True(Gui.Until(() => reset.Text == "No Fault", 3));
            });
        }
    }

    [Fact]
    public void SystemStatusShowsTheWigWagModeSetOnItsScreenAndTheSystemCurrent()
    {
        using (vpx(""))
        {
            Gui.Connected(main =>
            {
                // The mode is set on the wig-wag screen, so the status screen can only show it as
                // read back from the unit.
                Gui.Click(Gui.Find<RadioButton>(Gui.Screen<WigWagConfigurationControl>(main, "wigWagConfigurationControl"), "steadyRadioButton"));

                var screen = Gui.Screen<SystemStatusControl>(main, "systemStatusControl");
                Assert.True(Gui.Until(() => Gui.Find<Label>(screen, "wigWagModeValueLabel").Text == "Steady", 3));
                screen.Enabled = false;     // as while a dialog is over it: the display goes on once it closes
                screen.Enabled = true;
                // Powered through the connection so current flows and the system current leaves 0.
                ConnectionManager.Instance.Connection().PowerCircuit(CircuitId.A5_1, true);
                Assert.True(Gui.Until(() => Gui.Find<Label>(screen, "systemCurrentValueLabel").Text != "0", 3));
            });
        }
    }
}
