namespace VpxConfigurator.Connection
{
    /// <summary>
    /// Values sent to the VP-X as external data while SendData is on.
    /// </summary>
    public class SimulatedData
    {
        public bool SendData { get; set; }

        public int AirSpeed { get; set; }
        public bool AirSpeedValid { get; set; }
        public int GroundSpeed { get; set; }
        public bool GroundSpeedValid { get; set; }
        public int Altitude { get; set; }
        public bool AltitudeValid { get; set; }
        public int FuelPressure { get; set; }
        public bool FuelPressureValid { get; set; }
        public int Rpm { get; set; }
        public bool RpmValid { get; set; }
    }
}
