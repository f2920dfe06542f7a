using VpxLink;

namespace VpxConfigurator.Configuration
{
    /// <summary>
    /// What a circuit allows: its highest breaker value, its default breaker value, and whether
    /// a switch and a current fault may be assigned to it.
    /// </summary>
    public class CircuitDefault
    {
        public CircuitDefault(CircuitId id, int breakerMax, int breakerDefault, bool switchAssignable, bool currentFaultSettable)
        {
            Id = id;
            BreakerMax = breakerMax;
            BreakerDefault = breakerDefault;
            SwitchAssignable = switchAssignable;
            CurrentFaultSettable = currentFaultSettable;
        }

        public CircuitId Id { get; private set; }
        public int BreakerMax { get; private set; }
        public int BreakerDefault { get; private set; }
        public bool SwitchAssignable { get; private set; }
        public bool CurrentFaultSettable { get; private set; }
    }
}
