/*
 * Tests the pitch trim, roll trim and flap screens against a simulated VP-X. Settings are saved
 * with each screen's update button and read back through the connection. Motion is tested by
 * holding a move button with Gui.Hold and reading the position label, on a scale whose endpoints
 * are 0 and 255. The trim tests first wait for the position to reach 128. Further tests cover a
 * shorted motor's fault and reset, an advanced flap setting read from firmware 3.0, and fields
 * that refuse out-of-range entries and ask before unsaved changes are left.
 */
using System.Windows.Forms;
using VpxConfigurator.Connection;
using VpxConfigurator.UserInterface;
using VpxLink;
using Xunit;

public class TrimAndFlapTests
{
    static T find<T>(Control screen, string name) where T : Control { return Gui.Find<T>(screen, name); }

    /// <summary>
    /// Parses the position label as an integer; a label that is not a number throws and fails the
    /// test.
    /// </summary>
    static int position(Control screen) { return int.Parse(find<Label>(screen, "positionValueLabel").Text); }

    [Fact]
    public void PitchTrimIsSavedAndMovesUpOnlyWhileHeld()
    {
        using (Device.Start())
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<PitchTrimControl>(main, "pitchTrimControl");
                find<CheckBox>(screen, "enabledCheckBox").Checked = true;
                find<TextBox>(screen, "powerTextBox").Text = "70";
                find<Button>(screen, "updateButton").PerformClick();
                Assert.True(find<CheckMarkControl>(screen, "checkMarkControl").Visible);
                var connection = ConnectionManager.Instance.Connection();
                connection.UpdatePitchTrimConfiguration();
                Assert.Equal(70, connection.Configuration.PitchTrimConfiguration.Power);

                // Waits for the trim to sit at 128 before the hold, so the bounds below are
                // measured from there; the wait itself is not asserted.
                Gui.Until(() => position(screen) == 128, 2);
                Gui.Hold(find<Button>(screen, "moveUpButton"), 1000);     // up: toward the up endpoint, 0
                int released = position(screen);
                // After one second of holding, the trim has left 128 but not reached the 0
                // endpoint.
                Assert.InRange(released, 1, 127);
                Gui.Until(() => find<Label>(screen, "runningValueLabel").Text == "No", 2);
                // Once running shows No, the position may have moved at most 16 further toward 0
                // since the release, and never back.
                Assert.InRange(position(screen), released - 16, released);   // stops once the moves stop
            });
        }
    }

    [Fact]
    public void RollTrimIsSavedAndMovesLeftWhileHeld()
    {
        using (Device.Start())
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<RollTrimControl>(main, "rollTrimControl");
                find<CheckBox>(screen, "enabledCheckBox").Checked = true;
                find<RadioButton>(screen, "invertedPolarityButton").Checked = true;
                find<Button>(screen, "updateButton").PerformClick();
                var connection = ConnectionManager.Instance.Connection();
                connection.UpdateRollTrimConfiguration();
                Assert.True(connection.Configuration.RollTrimConfiguration.ReversePolarity);

                screen.Enabled = false;     // as while a dialog is over it: the status goes on once it closes
                screen.Enabled = true;
                Gui.Until(() => position(screen) == 128, 2);
                Gui.Hold(find<Button>(screen, "moveLeftButton"), 1000);   // left: toward the left (down) endpoint, 255
                // Between 129 and 254: moved from 128 toward 255 without reaching it.
                Assert.InRange(position(screen), 129, 254);
            });
        }
    }

    [Fact]
    public void FlapsSettingsAndAdvancedSettingsAreSavedAndTheFlapsMove()
    {
        using (Device.Start())
        {
            Gui.Connected(main =>
            {
                var screen = Gui.Screen<FlapControl>(main, "flapControl");
                find<CheckBox>(screen, "enabledCheckBox").Checked = true;
                find<TextBox>(screen, "midPoint1TextBox").Text = "80";
                find<TextBox>(screen, "maxSpeedTextBox").Text = "95";
                find<TextBox>(screen, "endDurationTextBox").Text = "1.5";
                find<CheckBox>(screen, "flapReflexCheckBox").Checked = true;
                find<Button>(screen, "updateButton").PerformClick();
                Assert.True(find<CheckMarkControl>(screen, "checkMarkControl").Visible);

                var connection = ConnectionManager.Instance.Connection();
                connection.UpdateFlapsConfiguration();
                var flaps = connection.Configuration.FlapConfiguration;
                // EndDuration compares as a float, so 1.5 is written 1.5f; the reflex flag is read
                // from the configuration itself, not from the flap configuration.
                Assert.Equal(new object[] { true, 80, 95, 1.5f, true }, new object[] { flaps.Enabled, flaps.MidPoint1, flaps.MaxSpeed, flaps.EndDuration, connection.Configuration.FlapReflex });

                Gui.Hold(find<Button>(screen, "moveDownButton"), 1000);   // down: toward the down endpoint, 255
                // Only asserts that the flaps are at neither endpoint after the hold.
                Assert.InRange(position(screen), 1, 254);
            });
        }
    }

    [Fact]
    public void AdvancedFlapSettingsAreReadFromFirmwareOfAWholeVersion()
    {
        // The advanced settings are set on the unit before the GUI connects, so the screen can
        // only get them by reading them from this firmware.
        using (Device.Start("--firmware 3.0").Holding(link => link.ConfigureAdvancedSettings(false, true, false, false)))
        {
            Gui.Connected(main => Assert.True(find<CheckBox>(Gui.Screen<FlapControl>(main, "flapControl"), "flapReflexCheckBox").Checked));
        }
    }

    [Fact]
    public void AShortedTrimOrFlapMotorFaultsAndResetFaultClearsIt()
    {
        using (Device.Start("--shorted PitchTrim,Flaps"))
        {
            Gui.Connected(main =>
            {
                foreach (var name in new[] { "pitchTrimControl", "flapControl" })
                {
                    // Both screens use the same control names, so the loop treats each as a plain
                    // UserControl.
                    var screen = Gui.Screen<UserControl>(main, name);
                    screen.Enabled = false;     // as while a dialog is over it: the status goes on once it closes
                    screen.Enabled = true;
                    Gui.Hold(find<Button>(screen, "moveDownButton"), 600);
                    Assert.True(Gui.Until(() => find<Label>(screen, "faultedValueLabel").Text == "Yes", 2));
                    Assert.Equal("Short Circuit", find<Label>(screen, "faultCodeValueLabel").Text);
                    find<Button>(screen, "resetFaultButton").PerformClick();
                    // The screen's name is the assertion's message, telling which of the two
                    // failed.
                    Assert.True(Gui.Until(() => find<Label>(screen, "faultedValueLabel").Text == "No", 2), name);
                }
            });
        }
    }

    [Fact]
    public void FieldsRefuseOutOfRangeEntriesAndLeavingUnsavedChangesAsks()
    {
        using (Device.Start())
        {
            Gui.Connected(main =>
            {
                var pitch = Gui.Screen<PitchTrimControl>(main, "pitchTrimControl");
                // Power accepts 40 but refuses 39 and 95, so its range starts at 40; the accepted
                // 40 stays in the field unsaved.
                Assert.True(Gui.Refuses(find<TextBox>(pitch, "powerTextBox"), "95"));
                Assert.True(Gui.Refuses(find<TextBox>(pitch, "powerTextBox"), "39"));
                Assert.False(Gui.Refuses(find<TextBox>(pitch, "powerTextBox"), "40"));
                Assert.True(Gui.Refuses(find<TextBox>(pitch, "upTextBox"), "256"));
                Assert.True(Gui.Refuses(find<TextBox>(pitch, "speedTextBox"), "301"));

                var asked = Gui.WhenMessage("Changes Not Saved", "No");
                var flaps = Gui.Screen<FlapControl>(main, "flapControl");   // leaves the pitch trim screen with power 40 unsaved
                Assert.True(asked());
                // Answering No leaves without saving, so the connection still holds 90, not the 40
                // typed.
                Assert.Equal(90, ConnectionManager.Instance.Connection().Configuration.PitchTrimConfiguration.Power);

                Assert.True(Gui.Refuses(find<TextBox>(flaps, "downTextBox"), "256"));
                // Text that is not a number is refused as well as numbers out of range.
                Assert.True(Gui.Refuses(find<TextBox>(flaps, "overspeedPositionTextBox"), "x"));
                Assert.True(Gui.Refuses(find<TextBox>(flaps, "endDurationTextBox"), "abc"));
                Assert.True(Gui.Refuses(find<TextBox>(flaps, "breakerTextBox"), "11"));        // the flaps circuit's breaker maximum is 10
                Assert.True(Gui.Refuses(find<TextBox>(flaps, "maxSpeedTextBox"), "301"));
                // The accepted 300 is left in the field unsaved for the second prompt.
                Assert.False(Gui.Refuses(find<TextBox>(flaps, "maxSpeedTextBox"), "300"));

                asked = Gui.WhenMessage("Changes Not Saved", "No");
                Gui.Screen<SystemStatusControl>(main, "systemStatusControl");
                Assert.True(asked());
                // The 300 was not saved either, so the configured maximum speed is still 0.
                Assert.Equal(0, ConnectionManager.Instance.Connection().Configuration.FlapConfiguration.MaxSpeed);
            });
        }
    }
}
