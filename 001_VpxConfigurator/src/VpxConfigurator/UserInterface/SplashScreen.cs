/*
 * Builds a fixed-size, centred window with product, version and user labels, then drives the rest
 * from its Shown event. When no user information exists yet, it first asks for it in a modal
 * dialog and copies the name and tail number back only on OK. It then fills the user label from
 * whatever information now exists and starts a timer whose first tick stops the timer and closes
 * the form. The display time therefore counts from after that dialog, not from construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxConfigurator.Admin;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// Shown at start: the product, its version and the user. The first time, when no user
    /// information exists, it asks for name and tail number; else it closes by itself.
    /// </summary>
    public class SplashScreen : Form
    {
        private const int ShowTime = 2000;  // ms

        private UserInformation _user;
        private Label userLabel = new Label();
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can call Close directly.
        /// </summary>
        private Timer closeTimer = new Timer();

        public SplashScreen(UserInformation user)
        {
            _user = user;
            Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(360, 140);

            Label productLabel = new Label();
            productLabel.Text = "VP-X Configurator";
            productLabel.Font = new Font(Font.FontFamily, 16, FontStyle.Bold);
            productLabel.SetBounds(10, 20, 340, 35);
            productLabel.TextAlign = ContentAlignment.MiddleCenter;
            Label versionLabel = new Label();
            versionLabel.Text = "Version " + new CustomerContact().GetVersion();
            versionLabel.SetBounds(10, 60, 340, 20);
            versionLabel.TextAlign = ContentAlignment.MiddleCenter;
            userLabel.SetBounds(10, 90, 340, 20);
            userLabel.TextAlign = ContentAlignment.MiddleCenter;
            Controls.AddRange(new Control[] { productLabel, versionLabel, userLabel });

            closeTimer.Interval = ShowTime;
            // Stopping first keeps the timer from ticking again while the form closes.
            closeTimer.Tick += delegate { closeTimer.Stop(); Close(); };
            Shown += splashShown;
        }

        private void splashShown(object sender, EventArgs e)
        {
            if (!_user.UserInformationExists)
            {
                UserInformationDialog dialog = new UserInformationDialog();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _user.Name = dialog.UserName;
                    _user.TailNumber = dialog.TailNumber;
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here whatever the result.
                dialog.Dispose();
            }
            // Checked again after the dialog: if it was cancelled and no information exists, the
            // label stays empty instead of showing a bare " - ".
            userLabel.Text = _user.UserInformationExists ? _user.Name + " - " + _user.TailNumber : "";
            closeTimer.Start();
        }
    }
}
