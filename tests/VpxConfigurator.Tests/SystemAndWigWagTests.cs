/*
 * Tests the system and wig-wag configuration screens against a simulated VP-X. Each save is made
 * with the screen's update button and shown as done by its check mark. It is then confirmed by
 * having the connection read the configuration back from the unit. A unit started with "--hardware
 * 3" checks which choices the screens hide or disable. A wig-wag with both devices on one circuit
 * checks that a refused update leaves the unit's settings on screen.
 */
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxConfigurator.UserInterface;
using VpxLink;
using Xunit;

public class SystemAndWigWagTests
{
    /// <summary>
    /// The three enabled circuits are the ones the tests below pick as secondary alternator and
    /// wig-wag devices.
    /// </summary>
    static Device vpxWithCircuits()
    {
        return Device.Start().Holding(link =>
        {
            foreach (var id in new[] { CircuitId.A5_1, CircuitId.A5_2, CircuitId.A10_4 }) link.CircuitEnable(id, EnableState.Enabled);
        });
    }

    [Fact]
    public void TheSystemScreenSavesTheVoltageLimitAndSecondaryAlternator()
    {
        using (vpxWithCircuits())
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<SystemConfigurationControl>(main, "systemConfigurationControl");
                Gui.Find<RadioButton>(screen, "volts32RadioButton").Checked = true;
                Gui.Find<RadioButton>(screen, "button10A_4").Checked = true;
                Gui.Find<Button>(screen, "updateButton").PerformClick();

                Assert.True(Gui.Find<CheckMarkControl>(screen, "checkMarkControl").Visible);
                var connection = ConnectionManager.Instance.Connection();
                connection.UpdateSystemConfiguration();     // read back from the VP-X
                Assert.Equal(SystemVoltageLimit.Volts32, connection.Configuration.SystemConfiguration.VoltageLimit);
                Assert.Equal(CircuitId.A10_4, connection.Configuration.SystemConfiguration.SecondaryAlternator);
            });
        }
    }

    [Fact]
    public void OnAVpxSportNeitherScreenOffersTheCircuitsItLacksNor32Volts()
    {
        using (Device.Start("--hardware 3"))
        {
            Gui.Connected(main =>
            {
                var system = Gui.Screen<SystemConfigurationControl>(main, "systemConfigurationControl");
                Assert.False(Gui.Find<RadioButton>(system, "volts32RadioButton").Enabled);
                // On this hardware A5_5 is hidden while A5_4 is still offered, and the 32-volt
                // limit cannot be chosen.
                Assert.False(Gui.Find<RadioButton>(system, "button5A_5").Visible);
                Assert.True(Gui.Find<RadioButton>(system, "button5A_4").Visible);
                var wigWag = Gui.Screen<WigWagConfigurationControl>(main, "wigWagConfigurationControl");
                foreach (var device in new[] { "device1Selection", "device2Selection" })
                    Assert.False(Gui.Find<RadioButton>(Gui.Find<CircuitSelectionControl>(wigWag, device), "button10A_1").Visible);
            });
        }
    }

    [Fact]
    public void TheWigWagScreenSavesItsCircuitsAndSetsTheMode()
    {
        using (vpxWithCircuits())
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<WigWagConfigurationControl>(main, "wigWagConfigurationControl");
                var device1 = Gui.Find<CircuitSelectionControl>(screen, "device1Selection");
                var device2 = Gui.Find<CircuitSelectionControl>(screen, "device2Selection");
                Gui.Find<RadioButton>(device1, "button5A_1").Checked = true;
                Gui.Find<RadioButton>(device2, "button5A_2").Checked = true;
                // 300 is over 255, the largest byte, so the field refuses it.
                Assert.True(Gui.Refuses(Gui.Find<TextBox>(screen, "warmUpPeriodTextBox"), "300"));     // the message carries a byte
                Gui.Find<TextBox>(screen, "warmUpPeriodTextBox").Text = "7";
                Gui.Find<TextBox>(screen, "speedTextBox").Text = "3";
                Gui.Find<Button>(screen, "updateButton").PerformClick();
                // The mode is set by clicking its radio button after the update and is checked
                // through the connection's SystemStatus.
                Gui.Click(Gui.Find<RadioButton>(screen, "steadyRadioButton"));

                Assert.True(Gui.Find<CheckMarkControl>(screen, "checkMarkControl").Visible);
                var connection = ConnectionManager.Instance.Connection();
                connection.UpdateWigWagConfiguration();
                var wigWag = connection.Configuration.WigWagConfiguration;
                // Comparing arrays lets one assertion report all four values at once.
                Assert.Equal(new object[] { CircuitId.A5_1, CircuitId.A5_2, 7, 3 }, new object[] { wigWag.Device1, wigWag.Device2, wigWag.WarmUpPeriod, wigWag.Speed });
                Assert.True(Gui.Until(() => connection.SystemStatus.WigWagSteady, 3));
            });
        }
    }

    [Fact]
    public void AWigWagOnOneCircuitTwiceIsRefusedAndTheScreenShowsTheVpxsSettings()
    {
        using (vpxWithCircuits())
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<WigWagConfigurationControl>(main, "wigWagConfigurationControl");
                var device2 = Gui.Find<CircuitSelectionControl>(screen, "device2Selection");
                Gui.Find<RadioButton>(Gui.Find<CircuitSelectionControl>(screen, "device1Selection"), "button5A_1").Checked = true;
                // Puts both devices on A5_1, which the update is expected to refuse.
                Gui.Find<RadioButton>(device2, "button5A_1").Checked = true;
                var refused = Gui.WhenMessage("Wig-Wag Update Failed", "OK");
                Gui.Find<Button>(screen, "updateButton").PerformClick();

                Assert.True(refused());
                // After the refusal the second selection is back to NoCircuit, and the stored
                // first device is NoCircuit too, so the refused pair was not kept.
                Assert.Equal(CircuitId.NoCircuit, device2.SelectedCircuit);
                Assert.Equal(CircuitId.NoCircuit, ConnectionManager.Instance.Connection().Configuration.WigWagConfiguration.Device1);
            });
        }
    }
}
