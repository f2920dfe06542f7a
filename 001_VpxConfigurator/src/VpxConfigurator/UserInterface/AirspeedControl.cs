/*
 * Shows the indicated airspeed from the connection's latest external data message, polling it four
 * times a second with a timer that runs only while the control is visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxLink.Message;
using VpxConfigurator.Connection;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// The indicated airspeed the VP-X reports in its external data.
    /// </summary>
    public class AirspeedControl : UserControl
    {
        private Label _titleLabel = new Label();
        private Label _airspeedLabel = new Label();
        private Timer _updateTimer = new Timer();

        public AirspeedControl()
        {
            _titleLabel.Text = "Indicated Airspeed";
            _titleLabel.Dock = DockStyle.Top;
            _titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            _airspeedLabel.Dock = DockStyle.Fill;
            _airspeedLabel.TextAlign = ContentAlignment.MiddleCenter;
            _airspeedLabel.Font = new Font(Font.FontFamily, 14, FontStyle.Bold);
            _airspeedLabel.Name = "airspeedLabel";
            Controls.Add(_airspeedLabel);
            Controls.Add(_titleLabel);
            _updateTimer.Interval = 250;
            _updateTimer.Tick += delegate { updateAirspeed(); };
            // Stopping the timer while the control is hidden keeps a hidden screen from reading
            // the connection.
            VisibleChanged += delegate { if (Visible) _updateTimer.Start(); else _updateTimer.Stop(); };
        }

        private void updateAirspeed()
        {
            ExternalDataMessage data = null;
            if (ConnectionManager.Instance.Connected())
            {
                data = ConnectionManager.Instance.Connection().ExternalData;
            }
            // Shows dashes when there is no connection, when no external data has arrived, or when
            // the data marks the airspeed invalid; otherwise 85, for example, becomes "85 kts".
            _airspeedLabel.Text = (data != null && data.IndicatedAirspeedValid) ? data.IndicatedAirspeed + " kts" : "---";
        }
    }
}
