/*
 * Builds a fixed-size About dialog in code, centered on its owner, with a label showing the
 * product name and the version from CustomerContact.GetVersion, plus an OK button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// Help > About: the product name and version.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            Text = "About VP-X Configurator";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 120);

            Label label = new Label();
            label.Name = "aboutLabel";
            label.Text = "VP-X Configurator\nVersion " + new CustomerContact().GetVersion() + "\nBraneRia";
            label.SetBounds(10, 10, 300, 60);
            label.TextAlign = ContentAlignment.MiddleCenter;
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.SetBounds(122, 80, 75, 23);
            // Setting DialogResult on the button and making it the AcceptButton lets both a click
            // and the Enter key close a modal ShowDialog with OK.
            okButton.DialogResult = DialogResult.OK;
            AcceptButton = okButton;
            Controls.AddRange(new Control[] { label, okButton });
        }
    }
}
