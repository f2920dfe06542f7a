/*
 * Draws a green check mark scaled to the control's size and shows it for two seconds after each
 * AutoShow call, then a one-shot timer hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// A check mark shown for a moment after a successful save.
    /// </summary>
    public class CheckMarkControl : UserControl
    {
        private const int ShowTime = 2000;  // ms
        private Timer _hideTimer = new Timer();

        public CheckMarkControl()
        {
            Visible = false;
            _hideTimer.Interval = ShowTime;
            _hideTimer.Tick += delegate { _hideTimer.Stop(); Hide(); };
        }

        public void AutoShow()
        {
            Show();
            BringToFront();
            // Restarting the timer means a second call within the two seconds keeps the mark up
            // for a full two seconds from the latest call.
            _hideTimer.Stop();
            _hideTimer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.Green, 4))
            {
                e.Graphics.DrawLines(pen, new Point[] {
                    new Point(Width / 6, Height / 2), new Point(Width * 2 / 5, Height * 4 / 5), new Point(Width * 5 / 6, Height / 6) });
            }
        }
    }
}
