using VpxLink;
using System.Collections.Generic;
using System;

namespace VpxConfigurator.State
{
    /// <summary>
    /// Maintains information about the current state of the VP-X.
    /// </summary>
    public class VpxState
    {
        // private variables
        private List<CircuitState> _circuitStates;

        /// <summary>
        /// Initialize the VP-X state by setting each to ON and not Faulted
        /// </summary>
        public VpxState()
        {
            // instantiate each circuit
            _circuitStates = new List<CircuitState>();
            // Covers each enum value from Flaps up to, but not including, LastCircuitId, so a new
            // circuit must be declared inside that range to get a state entry. The loop steps the
            // underlying integer, so gaps in the enum would add entries for unnamed values.
            for (CircuitId id = CircuitId.Flaps; id < CircuitId.LastCircuitId; id++)
            {
                _circuitStates.Add(new CircuitState(id));
            }
        }

        /// <summary>
        /// Get the current circuit state.
        /// </summary>
        /// <returns></returns>
        public List<CircuitState> CircuitStates()
        {
            // Returns the live list, so changes callers make to it also affect the lookups below.
            return _circuitStates;
        }

        /// <summary>
        /// Get circuit power state.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PowerState CircuitPowerState(CircuitId id)
        {
            CircuitState circuitState = findCircuitState(id);
            return circuitState.PowerState;
        }

        /// <summary>
        /// Set a circuit's power state.
        /// </summary>
        public void CircuitSetPowerState(CircuitId id, PowerState powerState)
        {
            CircuitState circuitState = findCircuitState(id);
            circuitState.PowerState = powerState;
        }

        /// <summary>
        /// Gets the circuit fault state
        /// </summary>
        public FaultState CircuitFaultState(CircuitId id)
        {
            CircuitState circuitState = findCircuitState(id);
            return circuitState.FaultState;
        }

        /// <summary>
        /// Sets the circuit fault state.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="faultState"></param>
        public void CircuitSetFaultState(CircuitId id, FaultState faultState)
        {
            CircuitState circuitState = findCircuitState(id);
            circuitState.FaultState = faultState;
        }

        /// <summary>
        /// Find the state for the specified circuit.
        /// </summary>
        /// <returns>CircuitState</returns>
        /// <exception cref="ArgumentNullException">Circuit ID not found</exception>
        private CircuitState findCircuitState(CircuitId id)
        {
            // Linear search that returns the first match. An id outside the range built by the
            // constructor throws ArgumentNullException, and every public accessor above passes
            // that on.
            CircuitState circuitState = _circuitStates.Find(cs => cs.Id == id);
            if (circuitState == null) { throw new System.ArgumentNullException("circuit state not found"); } 
            return circuitState;
        }
    }

    /// <summary>
    /// State used by the Vpxstate object to keep track of each circuit state individually.
    /// </summary>
    public class CircuitState
    {
        // private variables
        private CircuitId               _id;
        private PowerState              _powerState;
        private VpxLink.FaultState      _faultState;

        /// <summary>
        /// Initialize the data members to defaults.
        /// </summary>
        public CircuitState()
        {
            // A state built this way matches no real circuit until Id is set.
            _id = CircuitId.Unknown;
            _powerState = PowerState.On;
            _faultState = VpxLink.FaultState.None;
        }

        /// <summary>
        /// Create state with the specified ID.
        /// </summary>
        public CircuitState(CircuitId id)
        {
            _id = id;
            _powerState = PowerState.On;
            _faultState = VpxLink.FaultState.None;
        }

        /// <summary>
        /// Read/write circuit ID.
        /// </summary>
        public CircuitId Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Read/write fault state.
        /// </summary>
        public VpxLink.FaultState FaultState
        {
            get { return _faultState; }
            set { _faultState = value; }
        }

        /// <summary>
        /// Returns true if circuit faulted.
        /// </summary>
        public bool Faulted()
        {
            // Any fault state other than None counts as faulted.
            return _faultState != VpxLink.FaultState.None;
        }

        /// <summary>
        /// Read/Write Power State.
        /// </summary>
        public PowerState PowerState
        {
            get { return _powerState; }
            set { _powerState = value; }
        }
        
    }
}
