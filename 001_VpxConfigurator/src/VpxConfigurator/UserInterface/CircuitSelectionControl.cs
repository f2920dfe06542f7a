/*
 * Lets the user pick one circuit from a grid of radio buttons, one per CircuitId plus a "None"
 * choice, and reports each new pick through SelectedCircuitChanged. The constructor maps every id
 * to its designer button and stores the id in the button's Tag, and the shared CheckedChanged
 * handler reads that Tag back into _selectedCircuit. Setting SelectedCircuit checks the matching
 * button, which raises the event only when that button was not already checked. Whenever the
 * control is visible as the group box's visibility changes, captions and enabled state are
 * refreshed from the current connection's circuit configurations.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VpxConfigurator.Configuration;
using VpxConfigurator.Connection;
using VpxLink;
using VpxLink.Configuration;

namespace VpxConfigurator.UserInterface
{
    public partial class CircuitSelectionControl : UserControl
    {
        private string _groupName;

        /// <summary>
        /// Read only during the visibility refresh, so changing it takes effect the next time the
        /// control is shown.
        /// </summary>
        private bool _shortDisplayNames;

        /// <summary>
        /// Applied to the buttons only when ButtonMargin is set; until then they keep the margin
        /// set in the designer.
        /// </summary>
        private int _buttonMargin = 10;

        private CircuitId _selectedCircuit = CircuitId.NoCircuit;

        /// <summary>
        /// Keys are unique, so Add in initialize throws if one id is mapped twice.
        /// </summary>
        private Dictionary<CircuitId, RadioButton> _circuits = new Dictionary<CircuitId, RadioButton>();

        #region public properties and events

        public EventHandler SelectedCircuitChanged;

        #endregion

        public CircuitSelectionControl()
        {
            InitializeComponent();

            initialize();
        }

        private void initialize()
        {
            _circuits.Add(CircuitId.A5_1, button5A_1);
            _circuits.Add(CircuitId.A5_2, button5A_2);
            _circuits.Add(CircuitId.A5_3, button5A_3);
            _circuits.Add(CircuitId.A5_4, button5A_4);
            _circuits.Add(CircuitId.A5_5, button5A_5);
            _circuits.Add(CircuitId.A5_6, button5A_6);
            _circuits.Add(CircuitId.A5_7, button5A_7);
            _circuits.Add(CircuitId.A5_8, button5A_8);
            _circuits.Add(CircuitId.A5_9, button5A_9);
            _circuits.Add(CircuitId.A5_10, button5A_10);
            _circuits.Add(CircuitId.A5_11, button5A_11);
            _circuits.Add(CircuitId.A5_12, button5A_12);
            _circuits.Add(CircuitId.A5_13, button5A_13);
            _circuits.Add(CircuitId.A10_1, button10A_1);
            _circuits.Add(CircuitId.A10_2, button10A_2);
            _circuits.Add(CircuitId.A10_3, button10A_3);
            _circuits.Add(CircuitId.A10_4, button10A_4);
            _circuits.Add(CircuitId.A10_5, button10A_5);
            _circuits.Add(CircuitId.A10_6, button10A_6);
            _circuits.Add(CircuitId.A15_1, button15A_1);
            _circuits.Add(CircuitId.A15_2, button15A_2);
            _circuits.Add(CircuitId.A15_3, button15A_3);
            _circuits.Add(CircuitId.A3_1, button3A_1);
            _circuits.Add(CircuitId.A2_1, button2A_1);
            _circuits.Add(CircuitId.A2_2, button2A_2);
            _circuits.Add(CircuitId.NoCircuit, buttonNone);

            foreach (var entry in _circuits) {
                var radioButton = entry.Value;
                if(entry.Key == CircuitId.NoCircuit) {
                    radioButton.Text = "None";
                } else {
                    radioButton.Text = CircuitConfiguration.GetCircuitIdDisplayName(entry.Key);
                }
                // The Tag must be set before buttonNone is checked below, because the change
                // handler copies the Tag into _selectedCircuit.
                radioButton.Tag = entry.Key;
            }
            // This fires radioButtonChanged, which sets _selectedCircuit to NoCircuit; no listener
            // can be attached yet during construction.
            buttonNone.Checked = true;
        }

        #region public properties

        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; circuitSelectionGroupBox.Text = _groupName; }
        }

        public bool ShortDisplayNames
        {
            get { return _shortDisplayNames; }
            set { _shortDisplayNames = value; }
        }

        public int ButtonMargin
        {
            get { return _buttonMargin; }
            set { _buttonMargin = value; updateButtonMargin(); }
        }

        public CircuitId SelectedCircuit
        {
            get { return _selectedCircuit; }
            // The value is stored even when no button maps to it, in which case the checked button
            // stays as it was and the getter then differs from what is shown.
            set { _selectedCircuit = value; displaySelectedCircuit(); }
        }

        #endregion

        #region public method

        private void updateButtonMargin()
        {
            foreach (var entry in _circuits) {
                var radioButton = entry.Value;
                radioButton.Margin = new Padding(_buttonMargin);
            }
        }

        /// <summary>
        /// All buttons are made visible first, so only the listed ids take the given flag; for
        /// example ids {A5_1, A5_2} with false hides those two and shows every other button. Ids
        /// without a button are skipped.
        /// </summary>
        public void CircuitSelectionVisible(List<CircuitId> ids, bool visible)
        {
            foreach (var entry in _circuits) {
                var radioButton = entry.Value;
                radioButton.Visible = true;
            }

            foreach (var id in ids) {
                try {
                    var radioButton = _circuits[id];
                    radioButton.Visible = visible;
                }
                catch(KeyNotFoundException) {
                    // no circuit with this id
                }
            }
        }

        #endregion

        #region private methods

        private void displaySelectedCircuit()
        {
            try
            {
                var button = _circuits[_selectedCircuit];
                button.Checked = true;
            }
            catch(KeyNotFoundException) {
                // no circuit with this id
            }
        }

        #endregion

        #region event handlers

        private void radioButtonChanged(Object sender, EventArgs e)
        {
            var button = (RadioButton)sender;
            // CheckedChanged fires both for the button losing the check and for the one gaining
            // it; returning early reports each pick once.
            if(!button.Checked) {
                return;
            }

            if (button.Tag != null) {
                _selectedCircuit = (CircuitId)button.Tag;
            }

            if (SelectedCircuitChanged != null)
            {
                SelectedCircuitChanged(this, new EventArgs());
            }
        }

        private void circuitSelectionGroupBox_VisibleChanged(object sender, EventArgs e)
        {
            // Checks the visibility of the whole control, not of the group box that raised the
            // event.
            if (this.Visible)
            {
                updateButtonNames();
            }
        }

        #endregion

        #region private methods

        private void updateButtonNames()
        {
            try
            {
                // An InvalidOperationException during the lookup or loop ends the refresh, and
                // captions already updated keep their new text.
                var manager = ConnectionManager.Instance;
                var connection = manager.Connection();
                var configuration = connection.Configuration;

                foreach (var circuitConfiguration in configuration.CircuitConfigurations)
                {
                    try {
                        if(circuitConfiguration.Id == CircuitId.A2_3 || circuitConfiguration.Id == CircuitId.A2_4) {
                            // ignore LEDs 1 and 2
                            continue;
                        }
                        // A configuration id with no button throws here and is skipped, so one
                        // missing id does not stop the remaining buttons from updating.
                        RadioButton circuitButton = _circuits[circuitConfiguration.Id];
                        if (_shortDisplayNames) {
                            circuitButton.Text = circuitConfiguration.ShortDisplayName;
                        }
                        else {
                            circuitButton.Text = circuitConfiguration.DisplayName;
                        }
                        // A disabled circuit's button cannot be clicked, but it can still be
                        // checked by setting SelectedCircuit.
                        circuitButton.Enabled = circuitConfiguration.Enabled;
                    }
                    catch (KeyNotFoundException) {
                        // not in the dictionary
                    }
                }
            }
            catch (InvalidOperationException) {
                // the connection is not established
            }
        }

        #endregion private methods

    }
}
