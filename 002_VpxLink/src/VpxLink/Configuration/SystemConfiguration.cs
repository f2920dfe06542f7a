/*
 * Holds the system-wide settings, a voltage limit and an optional secondary alternator circuit, as
 * plain properties with no validation.
 */
namespace VpxLink.Configuration
{
public class SystemConfiguration
{
    private SystemVoltageLimit _voltageLimit;
    /// <summary>
    /// Starts as NoCircuit, meaning no secondary alternator. VoltageLimit starts at its zero value,
    /// Volts16.
    /// </summary>
    private CircuitId          _secondaryAlternator = CircuitId.NoCircuit;

    public SystemConfiguration()
    {
    }

    public SystemVoltageLimit VoltageLimit
    {
        set
        {
            _voltageLimit = value;
        }
        get
        {
            return (_voltageLimit);
        }
    }

    public CircuitId SecondaryAlternator
    {
        set
        {
            _secondaryAlternator = value;
        }
        get
        {
            return (_secondaryAlternator);
        }
    }
}
}
