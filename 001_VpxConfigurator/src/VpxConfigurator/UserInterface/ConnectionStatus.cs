/*
 * A status strip with two labels: the connection state on the left, and version text that a spring
 * label pushes to the right.
 */
using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// The status strip under the main window: connected or not, and the VP-X's version.
    /// </summary>
    public class ConnectionStatus : StatusStrip
    {
        private ToolStripStatusLabel _connectedLabel = new ToolStripStatusLabel();
        private ToolStripStatusLabel _versionLabel = new ToolStripStatusLabel();
        private bool _connected;

        public ConnectionStatus()
        {
            SizingGrip = false;
            _versionLabel.Spring = true;
            _versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            Items.Add(_connectedLabel);
            Items.Add(_versionLabel);
            // Goes through the setter so the label reads Not Connected from the start.
            Connected = false;
        }

        public bool Connected
        {
            get { return _connected; }
            set
            {
                _connected = value;
                _connectedLabel.Text = value ? "Connected" : "Not Connected";
                // Only disconnecting clears the version; on connecting, the caller has to set
                // VersionInfo, so old version text is gone after any disconnect.
                if (!value)
                {
                    _versionLabel.Text = "";
                }
            }
        }

        public string VersionInfo
        {
            get { return _versionLabel.Text; }
            set { _versionLabel.Text = value; }
        }
    }
}
