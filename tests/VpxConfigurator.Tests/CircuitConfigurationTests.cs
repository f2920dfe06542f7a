/*
 * Tests that drive the circuit configuration screen of a connected VP-X. Each test starts a device
 * with Device.Start inside a using block, so the device is disposed when the test ends. It then
 * works inside Gui.Connected on the main form, opens the screen with Gui.Screen, and finds
 * controls by name. Checks cover both the screen and the configuration held by ConnectionManager's
 * connection, which is refreshed with UpdateCircuitConfiguration before GetCircuitConfiguration
 * reads it. Gui.WhenMessage is set up before the action that raises the "Changes Not Saved"
 * prompt, and its result is asserted afterwards.
 */
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxConfigurator.UserInterface;
using VpxLink;
using Xunit;

public class CircuitConfigurationTests
{
    /// <summary>
    /// Shorthand for Gui.Find, limited to controls, so each lookup names only the type and control
    /// name.
    /// </summary>
    static T find<T>(Control screen, string name) where T : Control { return Gui.Find<T>(screen, name); }

    [Fact]
    public void ACircuitConfiguredOnTheScreenIsKeptByTheVpx()
    {
        using (Device.Start())
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<CircuitConfigurationControl>(main, "circuitConfigurationControl");
                var list = find<ListBox>(screen, "circuitListBox");
                // Casting the circuit id to a list index works on this default device. The Sport
                // test below shows index 8 holding 5A-12 instead.
                list.SelectedIndex = (int)CircuitId.A5_2;
                Assert.EndsWith("Circuit Id: 5A-2", find<Label>(screen, "PinOutAndCircuit").Text);
                // The circuit is enabled before its breaker and switch are chosen, since the next
                // test shows those choices depend on it.
                Gui.Click(find<CheckBox>(screen, "enableCheckBox"));
                find<TextBox>(screen, "nameTextBox").Text = "Strobes";
                find<RadioButton>(screen, "breakerValue4").Checked = true;
                find<RadioButton>(screen, "switch3").Checked = true;
                find<Button>(screen, "updateButton").PerformClick();

                // After the update, the check mark shows and the list item takes the new name.
                Assert.True(find<CheckMarkControl>(screen, "checkMarkControl").Visible);
                Assert.Equal("Strobes", list.GetItemText(list.Items[(int)CircuitId.A5_2]));
                var connection = ConnectionManager.Instance.Connection();
                connection.UpdateCircuitConfiguration(CircuitId.A5_2);     // read back from the VP-X
                var circuit = connection.Configuration.GetCircuitConfiguration(CircuitId.A5_2);
                Assert.Equal(new object[] { "Strobes", true, 4, SwitchId.Switch3 }, new object[] { circuit.Name, circuit.Enabled, circuit.BreakerValue, circuit.SwitchId });

                // saved on choosing the alternator: the circuit edited keeps its current fault (only the alternator's is kept off)
                find<RadioButton>(screen, "currentFaultOn").Checked = true;
                // Answering "Yes" saves the edit when the selection moves away from the circuit.
                var saved = Gui.WhenMessage("Changes Not Saved", "Yes");
                list.SelectedIndex = (int)CircuitId.Alternator;
                Assert.True(saved());
                connection.UpdateCircuitConfiguration(CircuitId.A5_2);
                Assert.True(connection.Configuration.GetCircuitConfiguration(CircuitId.A5_2).CurrentFault);
            });
        }
    }

    [Fact]
    public void EachCircuitOffersOnlyTheBreakersSwitchesAndFaultsItsDefaultsAllow()
    {
        using (Device.Start())
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<CircuitConfigurationControl>(main, "circuitConfigurationControl");
                var list = find<ListBox>(screen, "circuitListBox");
                var enable = find<CheckBox>(screen, "enableCheckBox");

                list.SelectedIndex = (int)CircuitId.A2_1;
                Gui.Click(enable);
                // A2_1 allows a breaker value of 2 but not 3, so its defaults cap the choices.
                Assert.True(find<RadioButton>(screen, "breakerValue2").Enabled);
                Assert.False(find<RadioButton>(screen, "breakerValue3").Enabled);
                Assert.True(find<GroupBox>(screen, "switchGroupBox").Enabled);

                // leaving unsaved changes asks; not saving leaves the VP-X's circuit as it was
                var asked = Gui.WhenMessage("Changes Not Saved", "No");
                list.SelectedIndex = (int)CircuitId.Flaps;
                Assert.True(asked());
                // Without a read-back, the connection's copy still shows the circuit disabled,
                // because "No" sent nothing.
                Assert.False(ConnectionManager.Instance.Connection().Configuration.GetCircuitConfiguration(CircuitId.A2_1).Enabled);

                Gui.Click(enable);
                // Flaps allows breaker values up to 10 and offers no switch or current fault
                // choices.
                Assert.True(find<RadioButton>(screen, "breakerValue10").Enabled);
                Assert.False(find<RadioButton>(screen, "breakerValue11").Enabled);
                Assert.False(find<GroupBox>(screen, "switchGroupBox").Enabled);
                Assert.False(find<GroupBox>(screen, "currentFaultGroupBox").Enabled);

                // leaving the screen with unsaved changes asks too; saving sends them to the VP-X
                var saved = Gui.WhenMessage("Changes Not Saved", "Yes");
                // Opening another screen raises the same prompt as changing the selection.
                Gui.Screen<SystemConfigurationControl>(main, "systemConfigurationControl");
                Assert.True(saved());
                var connection = ConnectionManager.Instance.Connection();
                connection.UpdateCircuitConfiguration(CircuitId.Flaps);     // read back from the VP-X
                Assert.True(connection.Configuration.GetCircuitConfiguration(CircuitId.Flaps).Enabled);
            });
        }
    }

    [Fact]
    public void TheSportListLeavesOutTheCircuitsTheSportLacks()
    {
        using (Device.Start("--hardware 3"))
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<CircuitConfigurationControl>(main, "circuitConfigurationControl");
                var list = find<ListBox>(screen, "circuitListBox");
                // The Sport list has 23 entries. Item 8 is shown as "5A-12*", while the label
                // gives the plain circuit id "5A-12".
                Assert.Equal(23, list.Items.Count);
                Assert.Equal("5A-12*", list.GetItemText(list.Items[8]));
                list.SelectedIndex = 8;
                Assert.EndsWith("Circuit Id: 5A-12", find<Label>(screen, "PinOutAndCircuit").Text);
                list.SelectedIndex = 22;
                Assert.EndsWith("Circuit Id: PitchTrim", find<Label>(screen, "PinOutAndCircuit").Text);
            });
        }
    }
}
