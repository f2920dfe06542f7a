/*
 * A test screen that talks to the device through the connection's message link. While the screen
 * is visible, a half-second timer pulls the link's latest test status and prints loopback, port
 * and pin bits and three sets of ADC readings into a read-only text box. Set Pin sends one pin
 * control message. Run Test sends the short test chosen in the combo box, waits for the reply of
 * the same message type, and shows its current and pass result. Both actions take port and pin
 * from the same fields.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VpxLink;
using VpxLink.Link;
using VpxLink.Message;
using VpxConfigurator.Connection;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// The Final Testing screen (/TESTER): the VP-X's latest test status, pin control, and the short
    /// tests the link library has messages for, all through the connection's message link.
    /// </summary>
    public class TesterControl : UserControl
    {
        /// <summary>
        /// The order matters: the combo box lists these by position, and shortTestButtonClicked
        /// uses the selected index both to pick the message type and to index this array for the
        /// result text.
        /// </summary>
        private static readonly string[] ShortTests = { "Pin", "Trim", "Flap", "Starter", "Battery Contactor" };

        public TesterControl()
        {
            InitializeComponent();
        }

        private void visibleChanged(object sender, EventArgs e)
        {
            if (Enabled && Visible)
            {
                statusTimer.Start();
            }
            else
            {
                statusTimer.Stop();
            }
        }

        private MessageLink messageLink()
        {
            return ConnectionManager.Instance.Connection().MessageLink;
        }

        private void statusTimerTick(object sender, EventArgs e)
        {
            // Any SystemException, such as a missing connection, is swallowed, so the timer simply
            // tries again on the next tick.
            try
            {
                TestStatusMessage status = messageLink().TestStatus;
                // A null status leaves the previous text in place, so nothing appears until a
                // status has arrived.
                if (status == null) return;

                StringBuilder text = new StringBuilder();
                text.AppendLine("Serial loopback: " + (status.SerialLoopbackOk ? "OK" : "Failed"));
                string[] ports = { "A", "B", "C", "D", "E", "F", "G", "H", "J", "K", "L" };
                foreach (string port in ports)
                {
                    // The Port and Pin bit arrays are fetched by reflection from properties named
                    // "Port" or "Pin" plus the letter, so the letter list must match the message's
                    // property names; the list has no letter I.
                    text.AppendLine("Port" + port + " " + bits((BitArray)typeof(TestStatusMessage).GetProperty("Port" + port).GetValue(status, null))
                        + "   Pin" + port + " " + bits((BitArray)typeof(TestStatusMessage).GetProperty("Pin" + port).GetValue(status, null)));
                }
                text.Append("Processor ADC:");
                for (int channel = 0; channel < 14; channel++) text.Append(" " + status.GetProcessorAdc(channel));
                text.AppendLine();
                text.Append("ADC:");
                for (int channel = 0; channel < 16; channel++) text.Append(" " + status.GetAdc(channel));
                text.AppendLine();
                text.Append("ADC 2:");
                for (int channel = 0; channel < 16; channel++) text.Append(" " + status.GetAdc2(channel));
                statusTextBox.Text = text.ToString();
            }
            catch (System.SystemException)
            {
            }
        }

        // bit 7 first, as a port is written
        private static string bits(BitArray bitArray)
        {
            StringBuilder text = new StringBuilder();
            // Walks from the highest index down, so an 8-bit array with only bit 0 set prints
            // 00000001.
            for (int bit = bitArray.Length - 1; bit >= 0; bit--) text.Append(bitArray[bit] ? '1' : '0');
            return text.ToString();
        }

        private McuPort port()
        {
            return (McuPort)portComboBox.SelectedItem;
        }

        private void pinControlButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToByte throws on text that is not a number or is outside 0 to 255. That
                // happens before send is reached, and the catch below shows it in a message box.
                messageLink().send(new PinControlMessage(EndPointType.ControlUnit, port(), Convert.ToByte(pinTextBox.Text),
                    pinOnCheckBox.Checked, Convert.ToByte(durationTextBox.Text)));
            }
            catch (System.SystemException ex)
            {
                MessageBox.Show(ex.Message, "Pin Control Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void shortTestButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // Pin and ADC are parsed before any message is built, so bad input fails before
                // anything is sent.
                byte pin = Convert.ToByte(pinTextBox.Text), adc = Convert.ToByte(adcTextBox.Text);
                IMessage request;
                switch (shortTestComboBox.SelectedIndex)
                {
                    case 0: request = new PinShortMessage(EndPointType.ControlUnit, port(), pin, adc); break;
                    case 1: request = new TrimShortMessage(EndPointType.ControlUnit, 0, port(), pin, adc); break;
                    case 2: request = new FlapShortMessage(EndPointType.ControlUnit, port(), pin, adc); break;
                    case 3: request = new StarterShortMessage(EndPointType.ControlUnit, port(), pin, adc); break;
                    // Index 4, the last entry, and any other index fall through to the battery
                    // contactor test.
                    default: request = new BatteryContactorShortMessage(EndPointType.ControlUnit, port(), pin, adc); break;
                }

                MessageLink link = messageLink();
                IMessage reply;
                try
                {
                    // The value send returns is passed to receive together with the request's type
                    // to get the matching reply. A timeout is reported in the result label as a
                    // failed test, not in an error box.
                    reply = link.receive(link.send(request), request.GetType());
                }
                catch (TimeoutException)
                {
                    shortTestResultLabel.Text = ShortTests[shortTestComboBox.SelectedIndex] + " short test: no reply - FAIL";
                    return;
                }

                // If the reply is none of the five types, the label shows 0 mA and FAIL.
                int current = 0;
                bool pass = false;
                if (reply is PinShortMessage) { current = ((PinShortMessage)reply).Current; pass = ((PinShortMessage)reply).Pass; }
                else if (reply is TrimShortMessage) { current = ((TrimShortMessage)reply).Current; pass = ((TrimShortMessage)reply).Pass; }
                else if (reply is FlapShortMessage) { current = ((FlapShortMessage)reply).Current; pass = ((FlapShortMessage)reply).Pass; }
                else if (reply is StarterShortMessage) { current = ((StarterShortMessage)reply).Current; pass = ((StarterShortMessage)reply).Pass; }
                else if (reply is BatteryContactorShortMessage) { current = ((BatteryContactorShortMessage)reply).Current; pass = ((BatteryContactorShortMessage)reply).Pass; }
                shortTestResultLabel.Text = ShortTests[shortTestComboBox.SelectedIndex] + " short test: " + current + " mA - " + (pass ? "PASS" : "FAIL");
            }
            catch (System.SystemException ex)
            {
                MessageBox.Show(ex.Message, "Short Test Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private TextBox statusTextBox;
        private GroupBox controlGroupBox;
        private ComboBox portComboBox;
        private TextBox pinTextBox;
        private CheckBox pinOnCheckBox;
        private TextBox durationTextBox;
        private Button pinControlButton;
        private ComboBox shortTestComboBox;
        private TextBox adcTextBox;
        private Button shortTestButton;
        private Label shortTestResultLabel;
        private Timer statusTimer;

        private void label(string text, int x, int y)
        {
            controlGroupBox.Controls.Add(new Label { AutoSize = true, Location = new Point(x, y + 3), Text = text });
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.statusTextBox = new TextBox { Location = new Point(5, 5), Multiline = true, Name = "statusTextBox", ReadOnly = true,
                ScrollBars = ScrollBars.Vertical, Size = new Size(585, 250), Font = new Font(FontFamily.GenericMonospace, 8F) };

            this.controlGroupBox = new GroupBox { Location = new Point(5, 265), Size = new Size(585, 150), Text = "Pin Control and Short Tests" };
            label("Port", 10, 20);
            this.portComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 20), Name = "portComboBox", Size = new Size(80, 21) };
            foreach (McuPort mcuPort in Enum.GetValues(typeof(McuPort))) this.portComboBox.Items.Add(mcuPort);
            this.portComboBox.SelectedIndex = 0;
            label("Pin", 155, 20);
            this.pinTextBox = new TextBox { Location = new Point(185, 20), Name = "pinTextBox", Size = new Size(30, 20), Text = "0" };
            label("ADC", 230, 20);
            this.adcTextBox = new TextBox { Location = new Point(265, 20), Name = "adcTextBox", Size = new Size(30, 20), Text = "0" };

            this.pinOnCheckBox = new CheckBox { AutoSize = true, Location = new Point(10, 55), Name = "pinOnCheckBox", Text = "On" };
            label("Duration", 70, 53);
            this.durationTextBox = new TextBox { Location = new Point(130, 53), Name = "durationTextBox", Size = new Size(40, 20), Text = "0" };
            this.pinControlButton = new Button { Location = new Point(185, 52), Name = "pinControlButton", Size = new Size(110, 23), Text = "Set Pin" };
            this.pinControlButton.Click += new EventHandler(this.pinControlButtonClicked);

            label("Short test", 10, 88);
            this.shortTestComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(75, 88), Name = "shortTestComboBox", Size = new Size(120, 21) };
            this.shortTestComboBox.Items.AddRange(ShortTests);
            this.shortTestComboBox.SelectedIndex = 0;
            this.shortTestButton = new Button { Location = new Point(205, 87), Name = "shortTestButton", Size = new Size(90, 23), Text = "Run Test" };
            this.shortTestButton.Click += new EventHandler(this.shortTestButtonClicked);
            this.shortTestResultLabel = new Label { AutoSize = true, Location = new Point(10, 122), Name = "shortTestResultLabel", Text = "" };
            this.controlGroupBox.Controls.AddRange(new Control[] { portComboBox, pinTextBox, adcTextBox, pinOnCheckBox, durationTextBox,
                pinControlButton, shortTestComboBox, shortTestButton, shortTestResultLabel });

            this.statusTimer = new Timer { Interval = 500 };
            this.statusTimer.Tick += new EventHandler(this.statusTimerTick);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.statusTextBox);
            this.Controls.Add(this.controlGroupBox);
            this.Name = "TesterControl";
            this.Size = new Size(595, 505);
            this.VisibleChanged += new EventHandler(this.visibleChanged);
            this.ResumeLayout(false);
        }
    }
}
