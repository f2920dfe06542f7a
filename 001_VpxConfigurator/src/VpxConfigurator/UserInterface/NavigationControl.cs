/*
 * Keeps a vertical strip of check buttons in step with a WorkAreaControl. Clicking a button
 * unchecks the other listed buttons and asks the work area to display the view named by the
 * clicked button's Tag. WorkArea must be called before ShowDefault, ShowFinalTestWindow or any
 * click, since each of them uses _workArea.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VpxConfigurator.UserInterface
{
    public partial class NavigationControl : UserControl
    {
        /// <summary>
        /// Buttons whose checked state this control manages; the final test button joins only when
        /// VpxConfiguratorApp.Tester is true at construction.
        /// </summary>
        public List<ToolStripButton> _buttons = new List<ToolStripButton>();

        private WorkAreaControl _workArea;

        public NavigationControl()
        {
            InitializeComponent();

            _buttons.Add(deviceConfigurationButton);
            _buttons.Add(systemConfigurationButton);
            _buttons.Add(wigWagConfigurationButton);
            _buttons.Add(pitchTrimConfigurationButton);
            _buttons.Add(rollTrimConfigurationButton);
            _buttons.Add(flapsConfigurationButton);
            _buttons.Add(deviceStatusButton);
            _buttons.Add(systemStatusButton);
            _buttons.Add(simulatedDataButton);
            _buttons.Add(LogButton);

            if (VpxConfiguratorApp.Tester)
            {
                finalTestButton.Visible = true;
                _buttons.Add(finalTestButton);
            }
        }

        public void WorkArea(WorkAreaControl workArea)
        {
            _workArea = workArea;
        }

        public void ShowDefault()
        {
            foreach (ToolStripButton button in _buttons)
            {
                button.Checked = false;
            }
            // After every listed button is unchecked, the log button alone ends up checked and
            // LogControl is shown.
            LogButton.Select();
            LogButton.Checked = true;
            _workArea.Display("LogControl");
        }

        public void ShowFinalTestWindow()
        {
            foreach (ToolStripButton button in _buttons)
            {
                button.Checked = false;
            }
            // Unlike ShowDefault, this does not set Checked on the button it selects.
            finalTestButton.Select();
            _workArea.Display("TesterControl");
        }

        private void navigationChanged(object sender, EventArgs e)
        {
            string control = "";
            foreach (ToolStripButton button in _buttons)
            {
                if (button != (ToolStripButton)sender)
                {
                    // The view name comes from the clicked button's Tag, for example
                    // SystemConfigurationControl for the system configuration button.
                    control = (string)((ToolStripButton)sender).Tag;
                    button.Checked = false;
                    _workArea.Display(control);
                }
            }
            // Switches to the log view are not written to the log.
            if (String.Compare(control, "LogControl") != 0)
            {
                VpxConfigurator.Log.Logger.Log(VpxConfigurator.Log.LogLevel.INFO, "Switching to " + control + " view");
            }
        }
    }
}
