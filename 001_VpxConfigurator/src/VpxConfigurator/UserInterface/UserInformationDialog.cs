/*
 * Shows a fixed-size modal prompt for a name and a tail number. The constructor places two
 * labelled text boxes and OK and Cancel buttons. One TextChanged handler, shared by both boxes,
 * decides after every edit whether OK is enabled. OK and Cancel carry DialogResult values and are
 * the form's AcceptButton and CancelButton, so Enter, Escape or a click ends ShowDialog with that
 * result. UserName and TailNumber read and write the text boxes directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// Asks for the user's name and tail number; OK stays disabled while either is empty.
    /// </summary>
    public class UserInformationDialog : Form
    {
        private TextBox nameTextBox = new TextBox();
        private TextBox tailNumberTextBox = new TextBox();
        private Button okButton = new Button();
        private Button cancelButton = new Button();

        public UserInformationDialog()
        {
            Text = "User Information";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 120);

            addLabel("Name:", 15);
            addLabel("Tail Number:", 45);
            nameTextBox.SetBounds(100, 12, 185, 20);
            nameTextBox.Name = "nameTextBox";
            tailNumberTextBox.SetBounds(100, 42, 185, 20);
            tailNumberTextBox.Name = "tailNumberTextBox";
            nameTextBox.TextChanged += textChanged;
            tailNumberTextBox.TextChanged += textChanged;

            okButton.Text = "OK";
            okButton.Name = "okButton";
            okButton.SetBounds(129, 85, 75, 23);
            okButton.DialogResult = DialogResult.OK;
            // Disabled at first because no TextChanged has fired yet; assigning UserName or
            // TailNumber a new value raises TextChanged and re-checks it.
            okButton.Enabled = false;
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(210, 85, 75, 23);
            cancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton = okButton;
            CancelButton = cancelButton;

            Controls.AddRange(new Control[] { nameTextBox, tailNumberTextBox, okButton, cancelButton });
        }

        private void addLabel(string text, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(12, y, 85, 20);
            Controls.Add(label);
        }

        private void textChanged(object sender, EventArgs e)
        {
            // Trim makes whitespace-only input count as empty: a name of two spaces keeps OK
            // disabled, though the properties still return the text untrimmed.
            okButton.Enabled = UserName.Trim().Length > 0 && TailNumber.Trim().Length > 0;
        }

        public string UserName
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public string TailNumber
        {
            get { return tailNumberTextBox.Text; }
            set { tailNumberTextBox.Text = value; }
        }
    }
}
