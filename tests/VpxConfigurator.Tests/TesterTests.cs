/*
 * Tests the tester screen, reached by passing /TESTER to Gui.Connected, against a simulated VP-X.
 * One test sets a pin and reads it back in the status text. The other runs each short test on a
 * good pin and on a shorted one.
 */
using System.Windows.Forms;
using VpxConfigurator.UserInterface;
using VpxLink;
using Xunit;

public class TesterTests
{
    /// <summary>
    /// Selects the port and types the pin number, the inputs that both the pin control and the
    /// short tests read.
    /// </summary>
    static void enter(Control screen, McuPort port, string pin)
    {
        Gui.Find<ComboBox>(screen, "portComboBox").SelectedItem = port;
        Gui.Find<TextBox>(screen, "pinTextBox").Text = pin;
    }

    [Fact]
    public void APinDrivenOnIsSeenInTheTestStatus()
    {
        using (Device.Start())
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<TesterControl>(main, "testerControl");
                var status = Gui.Find<TextBox>(screen, "statusTextBox");
                Assert.True(Gui.Until(() => status.Text.Contains("PortB 00000000"), 3));
                enter(screen, McuPort.PortB, "3");
                Gui.Find<CheckBox>(screen, "pinOnCheckBox").Checked = true;
                Gui.Find<Button>(screen, "pinControlButton").PerformClick();
                // The status shows a port's pins as binary digits with pin 0 rightmost, so pin 3
                // on turns 00000000 into 00001000.
                Assert.True(Gui.Until(() => status.Text.Contains("PortB 00001000"), 3));
            }, null, "/TESTER");
        }
    }

    [Fact]
    public void EachShortTestPassesOnAGoodPinAndFailsOnTheShortedPin()
    {
        using (Device.Start("--shorted-pins PortB:3"))
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<TesterControl>(main, "testerControl");
                var tests = Gui.Find<ComboBox>(screen, "shortTestComboBox");
                var result = Gui.Find<Label>(screen, "shortTestResultLabel");
                // Every test in the list is run, each expected to pass on pin 2 and to fail on pin
                // 3, the pin the device was started with as shorted.
                for (int test = 0; test < tests.Items.Count; test++)
                {
                    tests.SelectedIndex = test;
                    enter(screen, McuPort.PortB, "2");
                    Gui.Find<Button>(screen, "shortTestButton").PerformClick();
                    Assert.EndsWith("PASS", result.Text);
                    enter(screen, McuPort.PortB, "3");
                    Gui.Find<Button>(screen, "shortTestButton").PerformClick();
                    Assert.EndsWith("FAIL", result.Text);
                }
            }, null, "/TESTER");
        }
    }
}
