/*
 * A settings screen for the device's power circuits. It lists the circuits on the left, shows the
 * selected circuit's enabled state, name, breaker rating, switch assignment and current-fault
 * option, and sends edits to the device through the shared ConnectionManager connection. The
 * _saved flag tracks unsaved edits: every input control's change event clears it, and loading a
 * circuit into the controls sets it back. On a selection change, on hiding and on pressing Update,
 * the control offers to save or saves. Whenever the control becomes visible and enabled, it
 * rereads the configuration from the connection. List positions map to CircuitId values one way
 * for the sport variant and by a direct cast otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Timers;

using VpxLink;
using VpxLink.Configuration;

using VpxConfigurator;
using VpxConfigurator.Connection;
using VpxConfigurator.Configuration;
using VpxConfigurator.Log;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// UserControl that binds the circuit list to a VpxConfiguration and edits one
    /// CircuitConfiguration at a time through radio-button groups.
    /// </summary>
    public class CircuitConfigurationControl : UserControl
    {
        const int CircuitIdOffset = 1;
        
        /// <summary>
        /// Circuit whose values the controls currently hold; when the selection moves, pending
        /// edits are saved to this id, not to the newly clicked one.
        /// </summary>
        CircuitId prevSelectedId = CircuitId.Unknown;
        /// <summary>
        /// False once any bound input changes, true again after a display reload or a successful
        /// save; checked by the selection, Visible and Enabled handlers before prompting.
        /// </summary>
        bool _saved = true;

        /// <summary>
        /// The fifteen breaker buttons in amp order, so position p holds the button for p+1 amps;
        /// getBreakerValue and updateBreakerValueDisplay both depend on this order.
        /// </summary>
        List<RadioButton> _breakers = new List<RadioButton>();
        /// <summary>
        /// The twelve switch buttons in order switch0..switch11, so a list position equals the
        /// numeric SwitchId value written to or read from the form.
        /// </summary>
        List<RadioButton> _switches = new List<RadioButton>();
        
        /// <summary>
        /// Lets the alternator-disable warning appear only once for the life of this control,
        /// whatever the user answers.
        /// </summary>
        private bool valueChangedAlternatorWarningFirstTime = true;
       
        public CircuitConfigurationControl()                            // constructor
        {
            // Must come before initializeLists, because the radio-button fields are null until the
            // designer code creates them.
            InitializeComponent();																// initialize windows form stuff
            initializeLists();																	// call current form's initialize lists subroutine
             
            // Starts from a default circuit set so the list has entries before any device
            // configuration is read; UpdateConfiguration later replaces it with the connection's
            // configuration.
            _configuration = new VpxConfigurator.Configuration.VpxConfiguration();				// create new current configuration (local copy on PC)
            _configuration.ConfigureDefaultCircuits();											// configure that new configuration for default circuits
            

            // bindingList<t> provides notifications when items get added, removed, or when the whole list is refreshed.
            BindingList<VpxLink.Configuration.CircuitConfiguration> circuits = new BindingList<VpxLink.Configuration.CircuitConfiguration>(_configuration.CircuitConfigurations); // set new binding list of circuits from configuration
            // The BindingSource sits between the list box and the BindingList so ResetBindings and
            // ResetCurrentItem can refresh the displayed names after a save.
            _binding = new BindingSource();													// instantiate _binding as new bindingSource
            _binding.DataSource = circuits;														
            circuitListBox.DataSource = _binding;												// use binding object as datasource of circuit list box
            circuitListBox.DisplayMember = "FullDisplayName";									// providing data bound functionality for controls - make a display box for circuits list
            circuitListBox.SelectedIndex = 0;													// select top of box by default
        }

        /// <summary>
        /// Fills the two lookup lists; adding a button out of order would shift every amp value or
        /// switch number by position.
        /// </summary>
        private void initializeLists()			                                            // abstraction method to initialize lists contents
        {
            _breakers.Add(breakerValue1); _breakers.Add(breakerValue2); _breakers.Add(breakerValue3); _breakers.Add(breakerValue4); _breakers.Add(breakerValue5);			// define breaker window forms and add tham to the breaker's 
            _breakers.Add(breakerValue6); _breakers.Add(breakerValue7); _breakers.Add(breakerValue8); _breakers.Add(breakerValue9);  _breakers.Add(breakerValue10);		// array to iterate easier with a list iterator
            _breakers.Add(breakerValue11);_breakers.Add(breakerValue12);_breakers.Add(breakerValue13); _breakers.Add(breakerValue14); _breakers.Add(breakerValue15);

            _switches.Add(switch0); _switches.Add(switch1); _switches.Add(switch2); _switches.Add(switch3); _switches.Add(switch4); _switches.Add(switch5);							// define switch window forms for same reason as above to similarly make an array
            _switches.Add(switch6); _switches.Add(switch7); _switches.Add(switch8); _switches.Add(switch9);  _switches.Add(switch10); _switches.Add(switch11);
        }

        /* Event handlers */
        private void valueChanged(object sender, EventArgs e)
        {
            // Also fires while updateDisplay fills the controls, which is why updateDisplay sets
            // _saved back to true at its end.
            _saved = false;																	// mark configuration as unsaved so user is prompted to save or discard modifications
            
        }

        /// <summary>
        /// Runs whenever the list selection changes, including programmatic changes; pending edits
        /// still belong to prevSelectedId at this point because updateDisplay has not yet
        /// overwritten the controls.
        /// </summary>
        private void circuitListSelectedIndexChanged(object sender, EventArgs e)			// event handler for clicks on other circuit devices in circuit device list
        {
            
            if (!_saved && promptSaveConfiguration())										// unsaved changes: if user agrees, save them to the previously selected circuit
            {
                // Reads the values still shown in the controls, so it must run before
                // updateDisplay below loads the new circuit.
                saveConfiguration(prevSelectedId);
                // Remembers the clicked row so the selection can be restored after the list is
                // rebound.
                int clicked = circuitListBox.SelectedIndex;
                _binding.ResetBindings(false);												// refresh bound list
                circuitListBox.SelectedIndex = clicked;                                     // Mono clears the selection on rebinding
            }

            // If the user declined to save, this reload overwrites the unsaved edits and marks the
            // screen saved, discarding them.
            updateDisplay(getCurrentlySelectedCircuit()); 									// refresh display on circuits change
            prevSelectedId = getCurrentlySelectedCircuit();									// save selection indexing

        }

        /* Display updates */
        private void updateDisplay(CircuitId id)
        {
            // Linear search by Id; a circuit absent from the current configuration (for example
            // NoCircuit) leaves the controls untouched.
            CircuitConfiguration circuitFound = _configuration.CircuitConfigurations.Find(delegate(CircuitConfiguration cs){ return cs.Id == id; }); // find configuration of the circuit whose Id
            // is same Id as what our current click selection is
            if (circuitFound == null) return;																						// if not found then return from method and take no action

			Console.WriteLine(circuitListBox.SelectedItem.GetType());
			
			// Setting the check box fires enableCheckBox_CheckStateChanged, which already adjusts
			// greying; enableDisplay below reapplies the per-circuit limits after every value is
			// in place.
			updateCircuitEnabled(circuitFound.Enabled);																		// otherwise update control display per the device data corresponding to what user clicked
            updateNameDisplay(circuitFound.Name);
            updateBreakerValueDisplay(circuitFound.BreakerValue);
            updateSwitchDisplay(circuitFound.SwitchId);
            updateCurrentFaultDisplay(circuitFound.CurrentFault);
            enableDisplay(id, circuitFound.Enabled);

            // Undoes the _saved = false that each control assignment above triggered through
            // valueChanged.
            _saved = true;                                                                                                 //reset save boolean
        }

        /// <summary>
        /// Writing Checked raises CheckedChanged and CheckStateChanged only when the value actually
        /// changes.
        /// </summary>
        private void updateCircuitEnabled(bool enabled)                                                                                       // method to update enabled check box from circuit state
        {
            if (enabled)
            {
			    enableCheckBox.Checked = true;																      // check box if enabled is said
            }
            else
            {
                enableCheckBox.Checked = false;																		// otherwise uncheck it if it is disabled
            }
        }

        private void updateNameDisplay(string name)																					// method to alter display of device printed name to that corresponding to currently selected device        
        {
			nameTextBox.Text = name; 																									// gives text matching name of currently selected item.
        }

        private void updateCurrentFaultDisplay(bool currentFault)																	// method to update whether or not device has current fault protection enabled
        {
            // Checking one button of the pair clears the other, because both share
            // currentFaultGroupBox.
            if (currentFault)																										// same as above but set true or false depending on whether or not
            {
                currentFaultOn.Checked = true;																				// current fault protection is enabled for said device.
            }
            else
            {
                currentFaultOff.Checked = true;
            }
        }

        /// <summary>
        /// Indexes the switch list by the numeric SwitchId value, so the value must fall inside
        /// 0..11 to land on a button.
        /// </summary>
        private void updateSwitchDisplay(SwitchId swt)																				// method to abstract updating window display to match currently selected switch assigned to device.
        {
            if (_switches.Count == 0) return;
            // Checking a button clears the other buttons in switchGroupBox, so exactly one switch
            // shows as selected.
            _switches[(int)swt].Checked = true;
        }
       
        private void updateBreakerValueDisplay(int breakerValue)																	// method to update window display to match breaker value currently selected on device.
        {
            if (_breakers.Count == 0 || breakerValue < 1 || breakerValue > 15) return;												// invalid if not defined or if the breaker value is not within acceptable range per dev settings (1A - 15A)
            // Example: a breaker value of 10 checks _breakers[9], the button labelled 10; values
            // outside 1..15 leave the previous button checked.
            _breakers[breakerValue - 1].Checked = true;
        }

        /* User interface greying depending on current selection */
        private void enableDisplay(CircuitId id, bool deviceEnabled)																// method to abstract function to disable/enable display for undefined devices
        {
            // May grey out the whole circuit group and the Update button for circuits that the
            // sport hardware blocks.
            checkCircuitEnable(id);
            
            nameTextBox.Enabled = deviceEnabled; breakerValueBox.Enabled = deviceEnabled; switchGroupBox.Enabled = deviceEnabled; currentFaultGroupBox.Enabled = deviceEnabled;	// grey out if not defined and/or not enabled.
            // A disabled device keeps its groups greyed out and skips the per-circuit limits.
            if (!deviceEnabled) return;
			
            // The first switch button (labelled Always Off) cannot be chosen for EFIS.
            switch0.Enabled = (id == CircuitId.EFIS) ? false : true;

            enableBreakers(CircuitDefaults.BreakerMax(id));
            enableSwitches(CircuitDefaults.SwitchAssignable(id));
            enableCurrentFault(CircuitDefaults.CurrentFaultSettable(id));
        }

        /// <summary>
        /// Starter and EFIS cannot be switched on or off from here, so their check box is locked
        /// while name and limits stay editable.
        /// </summary>
        private void checkCircuitEnable(CircuitId id)
        {
            circuitGroupBox.Enabled = true;
            updateButton.Enabled = true;
            if (id == CircuitId.Starter || id == CircuitId.EFIS) {
                enableCheckBox.Enabled = false;
            } else {
                enableCheckBox.Enabled = true;
            }

            // The A5_5..A5_11 range test compares underlying enum values, so it relies on those
            // members being declared contiguously; these are the same ids that the sport index
            // mapping never produces.
            if (isVpxSport && ((id >= CircuitId.A5_5 && id <= CircuitId.A5_11) || id == CircuitId.A10_1)) {
                enableCheckBox.Enabled = false;
                circuitGroupBox.Enabled = false;
                updateButton.Enabled = false;
            }
        }
        /// <summary>
        /// Enables the first breakerMax buttons and disables the rest. Example: breakerMax 5
        /// enables the 1–5 A buttons and disables 6–15 A; the post-increment compares i before
        /// adding one.
        /// </summary>
        private void enableBreakers(int breakerMax)																				// abstraction method to set display of breakers in line with breaker maximums for current device
        {
            int i = 1;                                                                          
            foreach (RadioButton rb in _breakers)
            {
				if (i++ <= breakerMax)
					rb.Enabled = true;
                else
                    rb.Enabled = false;
            }
        }

        /// <summary>
        /// Greys out the whole switch group when CircuitDefaults reports that the circuit's switch
        /// is not assignable.
        /// </summary>
        private void enableSwitches(bool enable)																				// enable switches dependent on whether or not switches are settable on device
        {
            if (enable)
                switchGroupBox.Enabled = true;
            else
                switchGroupBox.Enabled = false;
        }

        private void enableCurrentFault(bool enable)                                                                                            // same as above but for current fault
        {
            if (enable)
                currentFaultGroupBox.Enabled = true;
            else
                currentFaultGroupBox.Enabled = false;
        }

        /// <summary>
        /// Each call also refreshes the pin-out label as a side effect, through
        /// getCircuitIdAtIndex.
        /// </summary>
        private CircuitId getCurrentlySelectedCircuit()																							// method to find circuit currently selected by user.
        {
			return getCircuitIdAtIndex(circuitListBox.SelectedIndex);																					// list index is the circuit's position in the list

        }

        /// <summary>
        /// Turns a list position into a circuit id and updates the pin-out label for it.
        /// </summary>
        private CircuitId getCircuitIdAtIndex(int index)
        {
			CircuitId id;
			// The non-sport branch casts the position directly, so list row n maps to the enum
			// member whose value is n and the configuration list must keep enum order.
			if (!_configuration.Sport) {																						
				id = (CircuitId) index;																					// define circuit with the selected index id
				Console.Out.WriteLine("selected id = " + id); 															// print selected id to console
			} else {
				// Positions outside 0..22, such as -1 when nothing is selected, fall through to
				// NoCircuit.
				CircuitId ret = CircuitId.NoCircuit;
				// Sport lists have 23 rows in this fixed order, with A5_5..A5_11 and A10_1 left
				// out; reordering the sport circuit list requires changing this table.
				switch (index) {
				case 0:
				ret = CircuitId.Flaps;
				break;
				case 1:
				ret = CircuitId.Starter;
				break;
				case 2:
				ret = CircuitId.EFIS;
				break;
				case 3:
				ret = CircuitId.Alternator;
				break;
				case 4:
				ret = CircuitId.A5_1;
				break;
				case 5:
				ret = CircuitId.A5_2;
				break;
				case 6:
				ret = CircuitId.A5_3;
				break;
				case 7:
				ret = CircuitId.A5_4;
				break;
				case 8:
				ret = CircuitId.A5_12;
				break;
				case 9:
				ret = CircuitId.A5_13;
				break;
				case 10:
				ret = CircuitId.A10_2;
				break;
				case 11:
				ret = CircuitId.A10_3;
				break;
				case 12:
				ret = CircuitId.A10_4;
				break;
				case 13:
				ret = CircuitId.A10_5;
				break;
				case 14:
				ret = CircuitId.A10_6;
				break;
				case 15:
				ret = CircuitId.A15_1;
				break;
				case 16:
				ret = CircuitId.A15_2;
				break;
				case 17:
				ret = CircuitId.A15_3;
				break;
				case 18:
				ret = CircuitId.A3_1;
				break;
				case 19:
				ret = CircuitId.A2_1;
				break;
				case 20:
				ret = CircuitId.A2_2;
				break;
				case 21:
				ret = CircuitId.RollTrim;
				break;
				case 22:
				ret = CircuitId.PitchTrim;
				break;
				}
				Console.Out.WriteLine("selected id = " + ret); 																		// print selected id to console
				id = ret;
			}
			// The returned pin string is discarded here; the call matters only for its update of
			// PinOutAndCircuit.
			RetrievePinOut(id);       																				// retrieve and display pinout in window
			return id;

		}

        /* Configuration saving */
        private void saveButtonClicked(object sender, EventArgs e)
        {
            // Unlike the selection handler, which saves to prevSelectedId, this saves the values
            // to the circuit highlighted now.
            saveConfiguration(getCurrentlySelectedCircuit());
        }
        
        /// <summary>
        /// Builds a fresh CircuitConfiguration from the form controls and sends it over the current
        /// connection; the stored circuit entry is not edited in place here.
        /// </summary>
        private void saveConfiguration(CircuitId id)
        {
            // Must run before getCurrentFaultValue below, so that an alternator is always sent
            // with current fault off.
            EnsurePrimaryAlternatorCurrentFaultIsDisabled(id);
            ConnectionManager cm = ConnectionManager.Instance;
            VpxConnection conn = cm.Connection();

            CircuitConfiguration newConfig = new CircuitConfiguration(id);
            newConfig.Name = nameTextBox.Text;
            newConfig.Enabled = enableCheckBox.Checked;
            // Yields 0 when no breaker button is checked.
            newConfig.BreakerValue = getBreakerValue();
            newConfig.SwitchId = getSwitchId();
            newConfig.CurrentFault = getCurrentFaultValue();
            // Logs name, enabled, breaker and switch; the current-fault value is not logged.
            Logger.Log(LogLevel.INFO, "Saving Circuit Configuration, Name = " + newConfig.Name + ", Enabled = " + newConfig.Enabled + ", Breaker Value = " + newConfig.BreakerValue + " and Switch = " + newConfig.SwitchId);

            ConfigurationError error = conn.ConfigureCircuit(newConfig);
            if (error != ConfigurationError.None) {
                // updateFailedDialog reloads the stored values into the controls, so the rejected
                // edits are discarded.
                updateFailedDialog(error);
            }
            else {
                checkMarkControl.AutoShow();

                // Cleared only on success; after a failure, updateFailedDialog resets it through
                // updateDisplay instead.
                _saved = true;

                // Makes the list re-read the current item so a changed name or enabled marker
                // shows at once.
                _binding.ResetCurrentItem();
                circuitListBox.Invalidate();                                                        // Mono repaints a changed item only when asked
            }
        }

        private void updateCompleteDialog()
        {
            MessageBox.Show("Device configuration successfully updated.", "Device Configuration Updated",
                             MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            
        }
    
        /// <summary>
        /// Prefixes the text from CircuitConfiguration.ErrorString, then restores the controls to
        /// the selected circuit's stored values.
        /// </summary>
        private void updateFailedDialog(ConfigurationError error)
        {
            String message = CircuitConfiguration.ErrorString(error) + ".\nDevice configuration update failed.";
            MessageBox.Show(message, "Device Update Failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
            updateDisplay(getCurrentlySelectedCircuit());
        }

        /// <summary>
        /// Modal Yes/No question; any result other than Yes counts as declining.
        /// </summary>
        private bool promptSaveConfiguration()
        {
            DialogResult ret = MessageBox.Show("Device configuration not saved. Save Changes?", "Changes Not Saved",
                                               MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (ret == DialogResult.Yes) return true;
            else return false;
            
        }

        /* WinForm gets */
        private int getBreakerValue()
        {
            int i = 1;
            foreach (RadioButton rb in _breakers)
            {
                if (rb.Checked) return i;
                i++;
            }
            return 0;
        }

        /// <summary>
        /// Returns the checked switch's list position as a SwitchId; with no button checked it
        /// returns AlwaysOff.
        /// </summary>
        private SwitchId getSwitchId()
        {
            int i = 0;
            foreach (RadioButton rb in _switches)
            {
                if (rb.Checked) return (SwitchId)i;
                i++;
            }
            return SwitchId.AlwaysOff;
        }

        /// <summary>
        /// Reads only the On button; if neither button is checked the result is false.
        /// </summary>
        private bool getCurrentFaultValue()
        {
            if (currentFaultOn.Checked) return true;
            else return false;
        }

        /* Refreshing display */
        private void enabledChanged(object sender, EventArgs e)
        {
            if (this.Visible && this.Enabled && _saved)                                     // Mono re-enables the screen as each message box closes: keep unsaved changes
            {
                UpdateConfiguration();
            }
        }

        /// <summary>
        /// Showing the control reloads the device configuration; hiding it with unsaved edits
        /// offers to save them for the selected circuit.
        /// </summary>
        private void visibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && this.Enabled)
            {
                UpdateConfiguration();
            }
            else if (this.Visible == false && _saved == false)
            {
                if (promptSaveConfiguration()) saveConfiguration(getCurrentlySelectedCircuit());
            }
        }

        /// <summary>
        /// The configuration being displayed; replaced wholesale by UpdateConfiguration and used by
        /// updateDisplay and getCircuitIdAtIndex.
        /// </summary>
        private VpxConfiguration _configuration;
        private BindingSource _binding;
        /// <summary>
        /// True when the connected hardware reports version 3; used only by checkCircuitEnable to
        /// lock circuits.
        /// </summary>
        private bool isVpxSport;

        /// <summary>
        /// Public entry point that rereads the configuration from the active connection, rebinds
        /// the list and reloads the display. Any exception in these steps is logged, reported in a
        /// message box and replaced by default circuits.
        /// </summary>
        public void UpdateConfiguration()
        {
            Logger.Log(LogLevel.INFO, "refreshing circuit name list...");
                
            try
            {
                ConnectionManager cm = ConnectionManager.Instance;
                VpxConnection conn = cm.Connection();
                // The sport flag here comes from HardwareVersion, while the index mapping in
                // getCircuitIdAtIndex uses _configuration.Sport.
                if (conn.HardwareVersion == 3) {
                    isVpxSport = true;
                } else {
                    isVpxSport = false;
                }
                _configuration = conn.Configuration;
                // A new BindingList wraps the freshly read circuit list, so the list box shows the
                // device's names.
                BindingList<CircuitConfiguration> circuits = new BindingList<CircuitConfiguration>(_configuration.CircuitConfigurations);
                _binding.DataSource = circuits;
                circuitListBox.DataSource = _binding;
                circuitListBox.DisplayMember = "FullDisplayName";
                if (circuitListBox.SelectedIndex < 0) circuitListBox.SelectedIndex = 0;    // Mono clears the selection on rebinding

                updateDisplay(getCurrentlySelectedCircuit());

                Logger.Log(LogLevel.INFO, "done");
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.ERROR, "error occurred while refreshing circuit name list: " + e.ToString());
                MessageBox.Show("Unable to retrieve device configuration from VP-X.", "Unable to Read Device Configuration",
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);

                // The fallback configuration is not rebound, so the list box keeps whatever it was
                // bound to before.
                _configuration = new VpxConfiguration();
                _configuration.ConfigureDefaultCircuits();
            }
        }

        /// <summary>
        /// Forces the form's current-fault pair to Off when the given id is the alternator; it
        /// changes only the controls, which are then read by saveConfiguration.
        /// </summary>
        public void EnsurePrimaryAlternatorCurrentFaultIsDisabled(CircuitId id)       // the circuit being saved, which may no longer be the one selected
        {
            if (id == CircuitId.Alternator) {
                // These assignments raise valueChanged and so mark the screen unsaved until the
                // save that follows succeeds.
                currentFaultOn.Checked = false;
                currentFaultOff.Checked = true;
                Logger.Log(LogLevel.INFO, "Attempt to set Alternator Current Fault to on was prevented");

            }
        }
		
		/// <summary>
		/// Checking the box reenables the input groups and then reapplies the per-circuit limits
		/// through enableDisplay. Unchecking greys them out and selects the switch button matching
		/// AlwaysOff.
		/// </summary>
		private void enableCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			nameTextBox.Enabled = enableCheckBox.Checked;
			breakerValueBox.Enabled = enableCheckBox.Checked;
			switchGroupBox.Enabled = enableCheckBox.Checked;
			currentFaultGroupBox.Enabled = enableCheckBox.Checked;
			// The pin-out label is greyed out together with the inputs.
			PinOutAndCircuit.Enabled = enableCheckBox.Checked;

			if (enableCheckBox.Checked == true) {
				enableDisplay(getCurrentlySelectedCircuit(), true);
			}
			else {
				// This also raises valueChanged, so unchecking leaves the screen marked unsaved.
				updateSwitchDisplay(SwitchId.AlwaysOff);
			}
		}

		/// <summary>
		/// For an auto-check CheckBox the state has already toggled when Click is raised, so
		/// Checked == false here means the user has just unchecked it.
		/// </summary>
		private void enableCheckBox_Click(object sender, EventArgs e)
		{
			
			CircuitId id = getCurrentlySelectedCircuit();

			if(id == CircuitId.Alternator && valueChangedAlternatorWarningFirstTime == true
			   && enableCheckBox.Checked == false) 																    // only display warning if alternator spec is selected, about to be
			{																											// disabled, and is the first occurence of this event.
				// Cleared before the dialog so a second uncheck is never questioned, whether the
				// first answer was Yes or No.
				valueChangedAlternatorWarningFirstTime = false;															// show the warning only once
				DialogResult ret = MessageBox.Show("Disabling the primary alternator is not " +
				                                   "recommended in most circumstances. Do you wish to disable the primary alternator?", "Contoso Avionics Warning!",               // send warning. 
				                                   MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				
				if(ret == DialogResult.No) {
					// Restores the check, which raises CheckStateChanged again and reenables the
					// inputs.
					enableCheckBox.Checked = true;
				}
			}
		}

		/// <summary>
		/// Informational only: the message appears on every click of On, and the selection stands
		/// whatever the user does.
		/// </summary>
		private void currentFaultOn_Click(object sender, EventArgs e)
		{
			MessageBox.Show("A \"Current Fault\" occurs when a device is turned on but does not " +
			                "draw more than 1/10 amp. This is typically used to detect a faulty landing light, " +
			                "fuel pump, or some other device that you normally can't see. It is recommended that " +
			                "you do not enable current fault checking until after the aircraft is flying and all " +
			                "devices are connected and verified to operate correctly.");
		}
		
		/// <summary>
		/// Turns an enum name of the form letter+amps+_+index into amps+A-+index; names without an
		/// underscore pass through unchanged. Example: A10_3 gives left A10, trimmed to 10, and
		/// yields 10A-3.
		/// </summary>
		private String FormatIdString(String IdString)
		{
			int dash = IdString.IndexOf("_");

			if (dash > -1) {
				String leftSide = IdString.Substring(0, dash);
				String rightSide = IdString.Substring(dash + 1);

				// Drops the first character of the left part, which is the leading letter in the
				// A-prefixed ids.
				leftSide = leftSide.Substring(1);
				IdString = leftSide+"A-"+rightSide;


			}

			return IdString;
		}
		
		/// <summary>
		/// Chooses the pin table by hardware version (3 sport, 2 the J10/J12 layout, anything else
		/// the first layout) and writes pin and formatted id into PinOutAndCircuit.
		/// </summary>
		private String RetrievePinOut(CircuitId Id) 
		{
		
			String pinout = "";
			ConnectionManager cm = ConnectionManager.Instance;
			// Without a connection it returns an empty string and leaves the label showing its
			// previous text.
			if (!cm.Connected()) {
				return "";
			}
			VpxConnection conn = cm.Connection();
			if (conn.HardwareVersion == 3) {
				pinout = RetrieveVPXSportPinOut(Id);
			} else if (conn.HardwareVersion == 2) {
				pinout = RetrieveVPXProPinOut(Id);
			} else {
				pinout = RetrieveVPXGen1PinOut(Id);
			}

			String formattedId = FormatIdString(Id.ToString());
			PinOutAndCircuit.Text = "Pin: " + pinout + 
				                "    Circuit Id: " + formattedId;

			return pinout;
		}
		
		/// <summary>
		/// Pin table for hardware versions other than 2 and 3; non-circuit members get descriptive
		/// text, and any id not listed falls to Unknown.
		/// </summary>
		private String RetrieveVPXGen1PinOut(CircuitId Id)
		{
			
			String retStr;
		    switch (Id)
        {
              case CircuitId.A10_1:
                  retStr = "J4-3";
		          break;
		      case CircuitId.A10_2:
		          retStr = "J4-4";
		          break;
		      case CircuitId.A10_3:
		          retStr = "J4-5";
		          break;
		      case CircuitId.A10_4:
		          retStr = "J6-1";
		          break;
		      case CircuitId.A10_5:
		          retStr = "J6-2";
		          break;
		      case CircuitId.A10_6:
		          retStr = "J6-3";
		          break;
		      case CircuitId.A15_1:
		          retStr = "J6-4";
		          break;
		      case CircuitId.A15_2:
		          retStr = "J6-5";
		          break;
		      case CircuitId.A15_3:
		          retStr = "J6-6";
		          break;
		      case CircuitId.A2_1:
		          retStr = "J7-8";
		          break;
		      case CircuitId.A2_2:
		          retStr = "J7-9";
		          break;
              case CircuitId.A2_3:
                  retStr = "Unknown";
                  break;
              case CircuitId.A2_4:
                  retStr = "Unknown";
                  break;
		      case CircuitId.A3_1:
		          retStr = "J4-7";
		          break;
		      case CircuitId.A5_5:
		          retStr = "J3-7";
		          break;
		      case CircuitId.A5_3:
		          retStr = "J6-12";
		          break;
		      case CircuitId.A5_4:
		          retStr = "J6-13";
		          break;
		      case CircuitId.A5_12:
		          retStr = "J6-14";
		          break;
		      case CircuitId.A5_13:
		          retStr = "J6-15";
		          break;
		      case CircuitId.A5_6:
		          retStr = "J4-8";
		          break;
		      case CircuitId.A5_7:
		          retStr = "J4-9";
		          break;
		      case CircuitId.A5_8:
		          retStr = "J4-10";
		          break;
		      case CircuitId.A5_9:
		          retStr = "J5-3";
		          break;
		      case CircuitId.A5_10:
		          retStr = "J5-4";
		          break;
		      case CircuitId.A5_11:
		          retStr = "J6-9";
		          break;
		      case CircuitId.A5_1:
		          retStr = "J6-10";
		          break;
		      case CircuitId.A5_2:
		          retStr = "J6-11";
		          break;
		      case CircuitId.AdvancedSettingsSpec:
		          retStr = "Advanced Settings Spec";
		          break;
		      case CircuitId.Alternator:
		          retStr = "J3-5";
		          break;
		      case CircuitId.EFIS:
		          retStr = "J3-6";
		          break;
		      case CircuitId.Flaps:
		          retStr = "J3-1 & J3-2";
		          break;
		      case CircuitId.LastCircuitId:
		          retStr = "Last Circuit";
		          break;
		      case CircuitId.NoCircuit:
		          retStr = "No Circuit";
		          break;
		      case CircuitId.PitchTrim:
		          retStr = "PitchTrim";
		          break;
		      case CircuitId.RollTrim:
		          retStr = "RollTrim";
		          break;
		      case CircuitId.Starter:
		          retStr = "J3-4";
		          break;
		      case CircuitId.SystemSpec:
		          retStr = "System Spec";
		          break;
				
          case CircuitId.Unknown:
              retStr = "Unknown";
              break;
		      case CircuitId.WigWagSpec:
		          retStr = "Wig Wag Spec";
		          break;
              default:
                  retStr = "Unknown";
                  break;
        }

			return retStr;
		}
		
		/// <summary>
		/// Pin table for hardware version 2; the sport table below returns the same pin strings for
		/// every circuit, so a pin change usually needs to be made in both.
		/// </summary>
		private String RetrieveVPXProPinOut(CircuitId Id)
		{
			String retStr;
			switch(Id)
			{
			    case CircuitId.A10_1:
			        retStr = "J8-2";
			        break;
			    case CircuitId.A10_2:
			        retStr = "J10-3";
			        break;
			    case CircuitId.A10_3:
			        retStr = "J10-5";
			        break;
			    case CircuitId.A10_4:
			        retStr = "J12-1";
			        break;
			    case CircuitId.A10_5:
			        retStr = "J12-3";
			        break;
			    case CircuitId.A10_6:
			        retStr = "J12-7";
			        break;
			    case CircuitId.A15_1:
			        retStr = "J10-6";
			        break;
			    case CircuitId.A15_2:
			        retStr = "J12-2";
			        break;
			    case CircuitId.A15_3:
			        retStr = "J12-12";
			        break;
			    case CircuitId.A2_1:
			        retStr = "J1-1";
			        break;
			    case CircuitId.A2_2:
			        retStr = "J1-2";
			        break;
            case CircuitId.A2_3:
                retStr = "Unknown";
                break;
            case CircuitId.A2_4:
                retStr = "Unknown";
			        break;
			    case CircuitId.A3_1:
			        retStr = "J12-10";
			        break;
			    case CircuitId.A5_5:
			        retStr = "J8-1";
			        break;
			    case CircuitId.A5_3:
			        retStr = "J10-7";
			        break;
			    case CircuitId.A5_4:
			        retStr = "J10-8";
			        break;
			    case CircuitId.A5_12:
			        retStr = "J10-10";
			        break;
			    case CircuitId.A5_13:
			        retStr = "J12-8";
			        break;
			    case CircuitId.A5_6:
			        retStr = "J8-3";
			        break;
			    case CircuitId.A5_7:
			        retStr = "J8-4";
			        break;
			    case CircuitId.A5_8:
			        retStr = "J8-5";
			        break;
			    case CircuitId.A5_9:
			        retStr = "J8-6";
			        break;
			    case CircuitId.A5_10:
			        retStr = "J8-7";
			        break;
			    case CircuitId.A5_11:
			        retStr = "J8-8";
			        break;
			    case CircuitId.A5_1:
			        retStr = "J10-2";
			        break;
			    case CircuitId.A5_2:
			        retStr = "J10-4";
			        break;
			    case CircuitId.AdvancedSettingsSpec:
			        retStr = "Advanced Settings Spec";
			        break;
			    case CircuitId.Alternator:
			        retStr = "J12-11";
			        break;
			    case CircuitId.EFIS:
			        retStr = "J12-9";
			        break;
			    case CircuitId.Flaps:
			        retStr = "J12-5 & J12-6";
			        break;
			    case CircuitId.LastCircuitId:
			        retStr = "Last Circuit";
			        break;
			    case CircuitId.NoCircuit:
			        retStr = "No Circuit";
			        break;
			    case CircuitId.PitchTrim:
			        retStr = "Pitch Trim";
			        break;
			    case CircuitId.RollTrim:
			        retStr = "Roll Trim";
			        break;
			    case CircuitId.Starter:
			        retStr = "J10-1";
			        break;
			    case CircuitId.SystemSpec:
			        retStr = "Sytem Spec";
			        break;
			    case CircuitId.Unknown:
			        retStr = "Unknown";
			        break;
			    case CircuitId.WigWagSpec:
			        retStr = "Wig Wag Spec";
			        break;
              default:
                  retStr = "Unknown";
                  break;
			}
			return retStr;
		}

		/// <summary>
		/// Pin table for hardware version 3; it differs from the version 2 table only in the text
		/// for some non-circuit members.
		/// </summary>
		private String RetrieveVPXSportPinOut(CircuitId Id)
		{
			String retStr;
			switch(Id)
			{
			    case CircuitId.A10_1:
			        retStr = "J8-2";
			        break;
			    case CircuitId.A10_2:
			        retStr = "J10-3";
			        break;
			    case CircuitId.A10_3:
			        retStr = "J10-5";
			        break;
			    case CircuitId.A10_4:
			        retStr = "J12-1";
			        break;
			    case CircuitId.A10_5:
			        retStr = "J12-3";
			        break;
			    case CircuitId.A10_6:
			        retStr = "J12-7";
			        break;
			    case CircuitId.A15_1:
			        retStr = "J10-6";
			        break;
			    case CircuitId.A15_2:
			        retStr = "J12-2";
			        break;
			    case CircuitId.A15_3:
			        retStr = "J12-12";
			        break;
			    case CircuitId.A2_1:
			        retStr = "J1-1";
			        break;
			    case CircuitId.A2_2:
			        retStr = "J1-2";
			        break;
            case CircuitId.A2_3:
                retStr = "Unknown";
                break;
            case CircuitId.A2_4:
                retStr = "Unknown";
			        break;
			    case CircuitId.A3_1:
			        retStr = "J12-10";
			        break;
			    case CircuitId.A5_5:
			        retStr = "J8-1";
			        break;
			    case CircuitId.A5_3:
			        retStr = "J10-7";
			        break;
			    case CircuitId.A5_4:
			        retStr = "J10-8";
			        break;
			    case CircuitId.A5_12:
			        retStr = "J10-10";
			        break;
			    case CircuitId.A5_13:
			        retStr = "J12-8";
			        break;
			    case CircuitId.A5_6:
			        retStr = "J8-3";
			        break;
			    case CircuitId.A5_7:
			        retStr = "J8-4";
			        break;
			    case CircuitId.A5_8:
			        retStr = "J8-5";
			        break;
			    case CircuitId.A5_9:
			        retStr = "J8-6";
			        break;
			    case CircuitId.A5_10:
			        retStr = "J8-7";
			        break;
			    case CircuitId.A5_11:
			        retStr = "J8-8";
			        break;
			    case CircuitId.A5_1:
			        retStr = "J10-2";
			        break;
			    case CircuitId.A5_2:
			        retStr = "J10-4";
			        break;
			    case CircuitId.AdvancedSettingsSpec:
			        retStr = "Advanced Settings Spec";
			        break;
			    case CircuitId.Alternator:
			        retStr = "J12-11";
			        break;
			    case CircuitId.EFIS:
			        retStr = "J12-9";
			        break;
			    case CircuitId.Flaps:
			        retStr = "J12-5 & J12-6";
			        break;
			    case CircuitId.LastCircuitId:
			        retStr = "Last Circuit";
			        break;
			    case CircuitId.NoCircuit:
			        retStr = "No Circuit";
			        break;
			    case CircuitId.PitchTrim:
			        retStr = "Pitch Trim";
			        break;
			    case CircuitId.RollTrim:
			        retStr = "Roll Trim";
			        break;
			    case CircuitId.Starter:
			        retStr = "J10-1";
			        break;
			    case CircuitId.SystemSpec:
			        retStr = "System Spec";
			        break;
			    case CircuitId.Unknown:
			        retStr = "Unknown";
			        break;
			    case CircuitId.WigWagSpec:
			        retStr = "Wig Wag";
			        break;
              default:
                  retStr = "Unknown";
                  break;
			}
			return retStr;
		}

        /* Designer layout */
        private IContainer components = null;
        private GroupBox circuitGroupBox;
        private GroupBox breakerValueBox;
        private Label maxCharsLabel;
        private TextBox nameTextBox;
        private Label nameLabel;
        private CheckBox enableCheckBox;
        private GroupBox switchGroupBox;
        private GroupBox currentFaultGroupBox;
        private RadioButton breakerValue5;
        private RadioButton breakerValue4;
        private RadioButton breakerValue3;
        private RadioButton breakerValue2;
        private RadioButton breakerValue1;
        private RadioButton switch5;
        private RadioButton switch4;
        private RadioButton switch3;
        private RadioButton switch2;
        private RadioButton switch1;
        private RadioButton currentFaultOff;
        private RadioButton currentFaultOn;
        private Button updateButton;
        private RadioButton breakerValue15;
        private RadioButton breakerValue14;
        private RadioButton breakerValue13;
        private RadioButton breakerValue12;
        private RadioButton breakerValue11;
        private RadioButton breakerValue10;
        private RadioButton breakerValue9;
        private RadioButton breakerValue8;
        private RadioButton breakerValue7;
        private RadioButton breakerValue6;
        private RadioButton switch0;
        private RadioButton switch11;
        private RadioButton switch10;
        private RadioButton switch9;
        private RadioButton switch8;
        private RadioButton switch7;
        private RadioButton switch6;
        /// <summary>
        /// Bound to the VpxConfiguration type in the designer; the circuit list box uses the
        /// separate _binding source instead.
        /// </summary>
        private BindingSource vpxConfigurationBindingSource;
        /// <summary>
        /// Shows the confirmation mark through AutoShow after a successful save.
        /// </summary>
        private CheckMarkControl checkMarkControl;
        private Label label1;
        /// <summary>
        /// Displays the pin and formatted circuit id written by RetrievePinOut; its designer text
        /// is replaced on the first lookup while connected.
        /// </summary>
        private Label PinOutAndCircuit;
        /// <summary>
        /// Bound to _binding and showing FullDisplayName; its SelectedIndexChanged drives loading
        /// and saving of circuits.
        /// </summary>
        private ListBox circuitListBox;

        /// <summary>
        /// Disposes the designer container before the base class releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. Every breaker, switch and current-fault button, the
        /// name box and the enable box are wired to valueChanged. The list box, Update button,
        /// enable box, On button and this control's Enabled and Visible changes go to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.circuitGroupBox = new GroupBox();
            this.maxCharsLabel = new Label();
            this.nameTextBox = new TextBox();
            this.nameLabel = new Label();
            this.enableCheckBox = new CheckBox();
            this.breakerValueBox = new GroupBox();
            this.breakerValue15 = new RadioButton();
            this.breakerValue14 = new RadioButton();
            this.breakerValue13 = new RadioButton();
            this.breakerValue12 = new RadioButton();
            this.breakerValue11 = new RadioButton();
            this.breakerValue10 = new RadioButton();
            this.breakerValue9 = new RadioButton();
            this.breakerValue8 = new RadioButton();
            this.breakerValue7 = new RadioButton();
            this.breakerValue6 = new RadioButton();
            this.breakerValue5 = new RadioButton();
            this.breakerValue4 = new RadioButton();
            this.breakerValue3 = new RadioButton();
            this.breakerValue2 = new RadioButton();
            this.breakerValue1 = new RadioButton();
            this.switchGroupBox = new GroupBox();
            this.switch0 = new RadioButton();
            this.switch11 = new RadioButton();
            this.switch10 = new RadioButton();
            this.switch9 = new RadioButton();
            this.switch8 = new RadioButton();
            this.switch7 = new RadioButton();
            this.switch6 = new RadioButton();
            this.switch5 = new RadioButton();
            this.switch4 = new RadioButton();
            this.switch3 = new RadioButton();
            this.switch2 = new RadioButton();
            this.switch1 = new RadioButton();
            this.currentFaultGroupBox = new GroupBox();
            this.currentFaultOff = new RadioButton();
            this.currentFaultOn = new RadioButton();
            this.updateButton = new Button();
            this.label1 = new Label();
            this.PinOutAndCircuit = new Label();
            this.checkMarkControl = new CheckMarkControl();
            this.vpxConfigurationBindingSource = new BindingSource(this.components);
            this.circuitListBox = new ListBox();
            this.circuitGroupBox.SuspendLayout();
            this.breakerValueBox.SuspendLayout();
            this.switchGroupBox.SuspendLayout();
            this.currentFaultGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.vpxConfigurationBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // circuitGroupBox
            // 
            this.circuitGroupBox.Controls.Add(this.maxCharsLabel);
            this.circuitGroupBox.Controls.Add(this.nameTextBox);
            this.circuitGroupBox.Controls.Add(this.nameLabel);
            this.circuitGroupBox.Controls.Add(this.enableCheckBox);
            this.circuitGroupBox.Location = new Point(150, 3);
            this.circuitGroupBox.Name = "circuitGroupBox";
            this.circuitGroupBox.Size = new Size(430, 73);
            this.circuitGroupBox.TabIndex = 1;
            this.circuitGroupBox.TabStop = false;
            this.circuitGroupBox.Text = "Device";
            // 
            // maxCharsLabel
            // 
            this.maxCharsLabel.AutoSize = true;
            this.maxCharsLabel.Location = new Point(328, 31);
            this.maxCharsLabel.Name = "maxCharsLabel";
            this.maxCharsLabel.Size = new Size(76, 13);
            this.maxCharsLabel.TabIndex = 3;
            this.maxCharsLabel.Text = "(16 chars max)";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new Point(156, 28);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(166, 20);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextChanged += new EventHandler(this.valueChanged);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(115, 31);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(35, 13);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "Name";
            // 
            // enableCheckBox
            // 
            this.enableCheckBox.AutoSize = true;
            this.enableCheckBox.Location = new Point(31, 30);
            this.enableCheckBox.Name = "enableCheckBox";
            this.enableCheckBox.Size = new Size(65, 17);
            this.enableCheckBox.TabIndex = 0;
            this.enableCheckBox.Text = "Enabled";
            this.enableCheckBox.UseVisualStyleBackColor = true;
            this.enableCheckBox.CheckedChanged += new EventHandler(this.valueChanged);
            this.enableCheckBox.CheckStateChanged += new EventHandler(this.enableCheckBox_CheckStateChanged);
            this.enableCheckBox.Click += new EventHandler(this.enableCheckBox_Click);
            // 
            // breakerValueBox
            // 
            this.breakerValueBox.Controls.Add(this.breakerValue15);
            this.breakerValueBox.Controls.Add(this.breakerValue14);
            this.breakerValueBox.Controls.Add(this.breakerValue13);
            this.breakerValueBox.Controls.Add(this.breakerValue12);
            this.breakerValueBox.Controls.Add(this.breakerValue11);
            this.breakerValueBox.Controls.Add(this.breakerValue10);
            this.breakerValueBox.Controls.Add(this.breakerValue9);
            this.breakerValueBox.Controls.Add(this.breakerValue8);
            this.breakerValueBox.Controls.Add(this.breakerValue7);
            this.breakerValueBox.Controls.Add(this.breakerValue6);
            this.breakerValueBox.Controls.Add(this.breakerValue5);
            this.breakerValueBox.Controls.Add(this.breakerValue4);
            this.breakerValueBox.Controls.Add(this.breakerValue3);
            this.breakerValueBox.Controls.Add(this.breakerValue2);
            this.breakerValueBox.Controls.Add(this.breakerValue1);
            this.breakerValueBox.Location = new Point(150, 82);
            this.breakerValueBox.Name = "breakerValueBox";
            this.breakerValueBox.Size = new Size(430, 138);
            this.breakerValueBox.TabIndex = 2;
            this.breakerValueBox.TabStop = false;
            this.breakerValueBox.Text = "Circuit Breaker Value (amps)";
            // 
            // breakerValue15
            // 
            this.breakerValue15.AutoSize = true;
            this.breakerValue15.Location = new Point(319, 111);
            this.breakerValue15.Name = "breakerValue15";
            this.breakerValue15.Size = new Size(37, 17);
            this.breakerValue15.TabIndex = 15;
            this.breakerValue15.TabStop = true;
            this.breakerValue15.Tag = "15";
            this.breakerValue15.Text = "15";
            this.breakerValue15.UseVisualStyleBackColor = true;
            this.breakerValue15.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue14
            // 
            this.breakerValue14.AutoSize = true;
            this.breakerValue14.Location = new Point(319, 88);
            this.breakerValue14.Name = "breakerValue14";
            this.breakerValue14.Size = new Size(37, 17);
            this.breakerValue14.TabIndex = 14;
            this.breakerValue14.TabStop = true;
            this.breakerValue14.Tag = "14";
            this.breakerValue14.Text = "14";
            this.breakerValue14.UseVisualStyleBackColor = true;
            this.breakerValue14.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue13
            // 
            this.breakerValue13.AutoSize = true;
            this.breakerValue13.Location = new Point(319, 65);
            this.breakerValue13.Name = "breakerValue13";
            this.breakerValue13.Size = new Size(37, 17);
            this.breakerValue13.TabIndex = 12;
            this.breakerValue13.TabStop = true;
            this.breakerValue13.Tag = "13";
            this.breakerValue13.Text = "13";
            this.breakerValue13.UseVisualStyleBackColor = true;
            this.breakerValue13.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue12
            // 
            this.breakerValue12.AutoSize = true;
            this.breakerValue12.Location = new Point(319, 42);
            this.breakerValue12.Name = "breakerValue12";
            this.breakerValue12.Size = new Size(37, 17);
            this.breakerValue12.TabIndex = 11;
            this.breakerValue12.TabStop = true;
            this.breakerValue12.Tag = "12";
            this.breakerValue12.Text = "12";
            this.breakerValue12.UseVisualStyleBackColor = true;
            this.breakerValue12.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue11
            // 
            this.breakerValue11.AutoSize = true;
            this.breakerValue11.Location = new Point(319, 19);
            this.breakerValue11.Name = "breakerValue11";
            this.breakerValue11.Size = new Size(37, 17);
            this.breakerValue11.TabIndex = 10;
            this.breakerValue11.TabStop = true;
            this.breakerValue11.Tag = "11";
            this.breakerValue11.Text = "11";
            this.breakerValue11.UseVisualStyleBackColor = true;
            this.breakerValue11.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue10
            // 
            this.breakerValue10.AutoSize = true;
            this.breakerValue10.Location = new Point(202, 111);
            this.breakerValue10.Name = "breakerValue10";
            this.breakerValue10.Size = new Size(37, 17);
            this.breakerValue10.TabIndex = 9;
            this.breakerValue10.TabStop = true;
            this.breakerValue10.Tag = "10";
            this.breakerValue10.Text = "10";
            this.breakerValue10.UseVisualStyleBackColor = true;
            this.breakerValue10.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue9
            // 
            this.breakerValue9.AutoSize = true;
            this.breakerValue9.Location = new Point(202, 88);
            this.breakerValue9.Name = "breakerValue9";
            this.breakerValue9.Size = new Size(31, 17);
            this.breakerValue9.TabIndex = 8;
            this.breakerValue9.TabStop = true;
            this.breakerValue9.Tag = "9";
            this.breakerValue9.Text = "9";
            this.breakerValue9.UseVisualStyleBackColor = true;
            this.breakerValue9.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue8
            // 
            this.breakerValue8.AutoSize = true;
            this.breakerValue8.Location = new Point(202, 65);
            this.breakerValue8.Name = "breakerValue8";
            this.breakerValue8.Size = new Size(31, 17);
            this.breakerValue8.TabIndex = 7;
            this.breakerValue8.TabStop = true;
            this.breakerValue8.Tag = "8";
            this.breakerValue8.Text = "8";
            this.breakerValue8.UseVisualStyleBackColor = true;
            this.breakerValue8.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue7
            // 
            this.breakerValue7.AutoSize = true;
            this.breakerValue7.Location = new Point(202, 42);
            this.breakerValue7.Name = "breakerValue7";
            this.breakerValue7.Size = new Size(31, 17);
            this.breakerValue7.TabIndex = 6;
            this.breakerValue7.TabStop = true;
            this.breakerValue7.Tag = "7";
            this.breakerValue7.Text = "7";
            this.breakerValue7.UseVisualStyleBackColor = true;
            this.breakerValue7.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue6
            // 
            this.breakerValue6.AutoSize = true;
            this.breakerValue6.Location = new Point(202, 19);
            this.breakerValue6.Name = "breakerValue6";
            this.breakerValue6.Size = new Size(31, 17);
            this.breakerValue6.TabIndex = 5;
            this.breakerValue6.TabStop = true;
            this.breakerValue6.Tag = "6";
            this.breakerValue6.Text = "6";
            this.breakerValue6.UseVisualStyleBackColor = true;
            this.breakerValue6.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue5
            // 
            this.breakerValue5.AutoSize = true;
            this.breakerValue5.Location = new Point(79, 111);
            this.breakerValue5.Name = "breakerValue5";
            this.breakerValue5.Size = new Size(31, 17);
            this.breakerValue5.TabIndex = 4;
            this.breakerValue5.TabStop = true;
            this.breakerValue5.Tag = "5";
            this.breakerValue5.Text = "5";
            this.breakerValue5.UseVisualStyleBackColor = true;
            this.breakerValue5.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue4
            // 
            this.breakerValue4.AutoSize = true;
            this.breakerValue4.Location = new Point(79, 88);
            this.breakerValue4.Name = "breakerValue4";
            this.breakerValue4.Size = new Size(31, 17);
            this.breakerValue4.TabIndex = 3;
            this.breakerValue4.TabStop = true;
            this.breakerValue4.Tag = "4";
            this.breakerValue4.Text = "4";
            this.breakerValue4.UseVisualStyleBackColor = true;
            this.breakerValue4.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue3
            // 
            this.breakerValue3.AutoSize = true;
            this.breakerValue3.Location = new Point(79, 65);
            this.breakerValue3.Name = "breakerValue3";
            this.breakerValue3.Size = new Size(31, 17);
            this.breakerValue3.TabIndex = 2;
            this.breakerValue3.TabStop = true;
            this.breakerValue3.Tag = "3";
            this.breakerValue3.Text = "3";
            this.breakerValue3.UseVisualStyleBackColor = true;
            this.breakerValue3.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue2
            // 
            this.breakerValue2.AutoSize = true;
            this.breakerValue2.Location = new Point(79, 42);
            this.breakerValue2.Name = "breakerValue2";
            this.breakerValue2.Size = new Size(31, 17);
            this.breakerValue2.TabIndex = 1;
            this.breakerValue2.TabStop = true;
            this.breakerValue2.Tag = "2";
            this.breakerValue2.Text = "2";
            this.breakerValue2.UseVisualStyleBackColor = true;
            this.breakerValue2.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // breakerValue1
            // 
            this.breakerValue1.AutoSize = true;
            this.breakerValue1.Location = new Point(79, 19);
            this.breakerValue1.Name = "breakerValue1";
            this.breakerValue1.Size = new Size(31, 17);
            this.breakerValue1.TabIndex = 0;
            this.breakerValue1.TabStop = true;
            this.breakerValue1.Tag = "1";
            this.breakerValue1.Text = "1";
            this.breakerValue1.UseVisualStyleBackColor = true;
            this.breakerValue1.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switchGroupBox
            // 
            this.switchGroupBox.Controls.Add(this.switch0);
            this.switchGroupBox.Controls.Add(this.switch11);
            this.switchGroupBox.Controls.Add(this.switch10);
            this.switchGroupBox.Controls.Add(this.switch9);
            this.switchGroupBox.Controls.Add(this.switch8);
            this.switchGroupBox.Controls.Add(this.switch7);
            this.switchGroupBox.Controls.Add(this.switch6);
            this.switchGroupBox.Controls.Add(this.switch5);
            this.switchGroupBox.Controls.Add(this.switch4);
            this.switchGroupBox.Controls.Add(this.switch3);
            this.switchGroupBox.Controls.Add(this.switch2);
            this.switchGroupBox.Controls.Add(this.switch1);
            this.switchGroupBox.Location = new Point(150, 226);
            this.switchGroupBox.Name = "switchGroupBox";
            this.switchGroupBox.Size = new Size(430, 146);
            this.switchGroupBox.TabIndex = 3;
            this.switchGroupBox.TabStop = false;
            this.switchGroupBox.Text = "Switch Assignment";
            // 
            // switch0
            // 
            this.switch0.AutoSize = true;
            this.switch0.Location = new Point(319, 48);
            this.switch0.Name = "switch0";
            this.switch0.Size = new Size(75, 17);
            this.switch0.TabIndex = 11;
            this.switch0.TabStop = true;
            this.switch0.Text = "Always Off";
            this.switch0.UseVisualStyleBackColor = true;
            this.switch0.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch11
            // 
            this.switch11.AutoSize = true;
            this.switch11.Location = new Point(319, 25);
            this.switch11.Name = "switch11";
            this.switch11.Size = new Size(75, 17);
            this.switch11.TabIndex = 10;
            this.switch11.TabStop = true;
            this.switch11.Text = "Always On";
            this.switch11.UseVisualStyleBackColor = true;
            this.switch11.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch10
            // 
            this.switch10.AutoSize = true;
            this.switch10.Location = new Point(202, 117);
            this.switch10.Name = "switch10";
            this.switch10.Size = new Size(72, 17);
            this.switch10.TabIndex = 9;
            this.switch10.TabStop = true;
            this.switch10.Text = "Switch 10";
            this.switch10.UseVisualStyleBackColor = true;
            this.switch10.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch9
            // 
            this.switch9.AutoSize = true;
            this.switch9.Location = new Point(202, 94);
            this.switch9.Name = "switch9";
            this.switch9.Size = new Size(66, 17);
            this.switch9.TabIndex = 8;
            this.switch9.TabStop = true;
            this.switch9.Text = "Switch 9";
            this.switch9.UseVisualStyleBackColor = true;
            this.switch9.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch8
            // 
            this.switch8.AutoSize = true;
            this.switch8.Location = new Point(202, 71);
            this.switch8.Name = "switch8";
            this.switch8.Size = new Size(66, 17);
            this.switch8.TabIndex = 7;
            this.switch8.TabStop = true;
            this.switch8.Text = "Switch 8";
            this.switch8.UseVisualStyleBackColor = true;
            this.switch8.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch7
            // 
            this.switch7.AutoSize = true;
            this.switch7.Location = new Point(202, 48);
            this.switch7.Name = "switch7";
            this.switch7.Size = new Size(66, 17);
            this.switch7.TabIndex = 6;
            this.switch7.TabStop = true;
            this.switch7.Text = "Switch 7";
            this.switch7.UseVisualStyleBackColor = true;
            this.switch7.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch6
            // 
            this.switch6.AutoSize = true;
            this.switch6.Location = new Point(202, 25);
            this.switch6.Name = "switch6";
            this.switch6.Size = new Size(66, 17);
            this.switch6.TabIndex = 5;
            this.switch6.TabStop = true;
            this.switch6.Text = "Switch 6";
            this.switch6.UseVisualStyleBackColor = true;
            this.switch6.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch5
            // 
            this.switch5.AutoSize = true;
            this.switch5.Location = new Point(79, 117);
            this.switch5.Name = "switch5";
            this.switch5.Size = new Size(66, 17);
            this.switch5.TabIndex = 4;
            this.switch5.TabStop = true;
            this.switch5.Text = "Switch 5";
            this.switch5.UseVisualStyleBackColor = true;
            this.switch5.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch4
            // 
            this.switch4.AutoSize = true;
            this.switch4.Location = new Point(79, 94);
            this.switch4.Name = "switch4";
            this.switch4.Size = new Size(66, 17);
            this.switch4.TabIndex = 3;
            this.switch4.TabStop = true;
            this.switch4.Text = "Switch 4";
            this.switch4.UseVisualStyleBackColor = true;
            this.switch4.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch3
            // 
            this.switch3.AutoSize = true;
            this.switch3.Location = new Point(79, 71);
            this.switch3.Name = "switch3";
            this.switch3.Size = new Size(66, 17);
            this.switch3.TabIndex = 2;
            this.switch3.TabStop = true;
            this.switch3.Text = "Switch 3";
            this.switch3.UseVisualStyleBackColor = true;
            this.switch3.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch2
            // 
            this.switch2.AutoSize = true;
            this.switch2.Location = new Point(79, 48);
            this.switch2.Name = "switch2";
            this.switch2.Size = new Size(66, 17);
            this.switch2.TabIndex = 1;
            this.switch2.TabStop = true;
            this.switch2.Text = "Switch 2";
            this.switch2.UseVisualStyleBackColor = true;
            this.switch2.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // switch1
            // 
            this.switch1.AutoSize = true;
            this.switch1.Location = new Point(79, 25);
            this.switch1.Name = "switch1";
            this.switch1.Size = new Size(66, 17);
            this.switch1.TabIndex = 0;
            this.switch1.TabStop = true;
            this.switch1.Text = "Switch 1";
            this.switch1.UseVisualStyleBackColor = true;
            this.switch1.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // currentFaultGroupBox
            // 
            this.currentFaultGroupBox.Controls.Add(this.currentFaultOff);
            this.currentFaultGroupBox.Controls.Add(this.currentFaultOn);
            this.currentFaultGroupBox.Location = new Point(150, 378);
            this.currentFaultGroupBox.Name = "currentFaultGroupBox";
            this.currentFaultGroupBox.Size = new Size(430, 65);
            this.currentFaultGroupBox.TabIndex = 4;
            this.currentFaultGroupBox.TabStop = false;
            this.currentFaultGroupBox.Text = "Current Fault";
            // 
            // currentFaultOff
            // 
            this.currentFaultOff.AutoSize = true;
            this.currentFaultOff.Location = new Point(202, 26);
            this.currentFaultOff.Name = "currentFaultOff";
            this.currentFaultOff.Size = new Size(39, 17);
            this.currentFaultOff.TabIndex = 1;
            this.currentFaultOff.TabStop = true;
            this.currentFaultOff.Text = "Off";
            this.currentFaultOff.UseVisualStyleBackColor = true;
            this.currentFaultOff.CheckedChanged += new EventHandler(this.valueChanged);
            // 
            // currentFaultOn
            // 
            this.currentFaultOn.AutoSize = true;
            this.currentFaultOn.Location = new Point(79, 26);
            this.currentFaultOn.Name = "currentFaultOn";
            this.currentFaultOn.Size = new Size(39, 17);
            this.currentFaultOn.TabIndex = 0;
            this.currentFaultOn.TabStop = true;
            this.currentFaultOn.Text = "On";
            this.currentFaultOn.UseVisualStyleBackColor = true;
            this.currentFaultOn.CheckedChanged += new EventHandler(this.valueChanged);
            this.currentFaultOn.Click += new EventHandler(this.currentFaultOn_Click);
            // 
            // updateButton
            // 
            this.updateButton.Location = new Point(505, 461);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new Size(75, 23);
            this.updateButton.TabIndex = 5;
            this.updateButton.Text = "Update";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new EventHandler(this.saveButtonClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(159, 461);
            this.label1.Name = "label1";
            this.label1.Size = new Size(127, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "* = Device Disabled";
            // 
            // PinOutAndCircuit
            // 
            this.PinOutAndCircuit.AutoSize = true;
            this.PinOutAndCircuit.Location = new Point(304, 57);
            this.PinOutAndCircuit.Name = "PinOutAndCircuit";
            this.PinOutAndCircuit.Size = new Size(87, 13);
            this.PinOutAndCircuit.TabIndex = 8;
            this.PinOutAndCircuit.Text = "PinOutAndCircuit";
            // 
            // checkMarkControl
            // 
            this.checkMarkControl.Location = new Point(473, 458);
            this.checkMarkControl.Name = "checkMarkControl";
            this.checkMarkControl.Size = new Size(29, 30);
            this.checkMarkControl.TabIndex = 6;
            this.checkMarkControl.TabStop = false;
            // 
            // vpxConfigurationBindingSource
            // 
            this.vpxConfigurationBindingSource.DataSource = typeof(VpxConfigurator.Configuration.VpxConfiguration);
            // 
            // circuitListBox
            // 
            this.circuitListBox.BackColor = SystemColors.Menu;
            this.circuitListBox.BorderStyle = BorderStyle.FixedSingle;
            this.circuitListBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.circuitListBox.FormattingEnabled = true;
            this.circuitListBox.ItemHeight = 16;
            this.circuitListBox.Location = new Point(3, 8);
            this.circuitListBox.Name = "circuitListBox";
            this.circuitListBox.Size = new Size(141, 482);
            this.circuitListBox.TabIndex = 0;
            this.circuitListBox.SelectedIndexChanged += new EventHandler(this.circuitListSelectedIndexChanged);
            // 
            // CircuitConfigurationControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.PinOutAndCircuit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkMarkControl);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.currentFaultGroupBox);
            this.Controls.Add(this.switchGroupBox);
            this.Controls.Add(this.breakerValueBox);
            this.Controls.Add(this.circuitGroupBox);
            this.Controls.Add(this.circuitListBox);
            this.Name = "CircuitConfigurationControl";
            this.Size = new Size(595, 505);
            this.Tag = "CircuitConfigurationControl";
            this.EnabledChanged += new EventHandler(this.enabledChanged);
            this.VisibleChanged += new EventHandler(this.visibleChanged);
            this.circuitGroupBox.ResumeLayout(false);
            this.circuitGroupBox.PerformLayout();
            this.breakerValueBox.ResumeLayout(false);
            this.breakerValueBox.PerformLayout();
            this.switchGroupBox.ResumeLayout(false);
            this.switchGroupBox.PerformLayout();
            this.currentFaultGroupBox.ResumeLayout(false);
            this.currentFaultGroupBox.PerformLayout();
            ((ISupportInitialize)(this.vpxConfigurationBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
