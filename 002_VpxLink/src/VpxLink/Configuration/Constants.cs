/*
 * Defines the numeric codes the library shares for switches, circuits, faults, configuration
 * errors, modes and hardware ports. Each member has an explicit value, so the numbers can be
 * matched against raw fields without relying on declaration order. Warning 1591 (missing XML
 * documentation) is turned off for these public enums.
 */
#pragma warning disable 1591

namespace VpxLink
{
public enum SwitchId
{
    /// <summary>
    /// AlwaysOff (0) and AlwaysOn (11) sit on either side of Switch1 to Switch10, whose values
    /// equal their switch numbers.
    /// </summary>
    AlwaysOff = 0,
    Switch1 = 1,
    Switch2 = 2,
    Switch3 = 3,
    Switch4 = 4,
    Switch5 = 5,
    Switch6 = 6,
    Switch7 = 7,
    Switch8 = 8,
    Switch9 = 9,
    Switch10 = 10,
    AlwaysOn = 11,
    FlapsUp = 12,
    FlapsDown = 13,
    PitchTrimUp = 14,
    PitchTrimDown = 15,
    RollTrimLeft = 16,
    rollTrimRight = 17
};

public enum CircuitId
{
    Flaps = 0,
    Starter = 1,
    EFIS = 2,
    Alternator = 3,
    A5_1 = 4,
    A5_2 = 5,
    A5_3 = 6,
    A5_4 = 7,
    A5_5 = 8,
    A5_6 = 9,
    A5_7 = 10,
    A5_8 = 11,
    A5_9 = 12,
    A5_10 = 13,
    A5_11 = 14,
    A5_12 = 15,
    A5_13 = 16,
    A10_1 = 17,
    A10_2 = 18,
    A10_3 = 19,
    A10_4 = 20,
    A10_5 = 21,
    A10_6 = 22,
    A15_1 = 23,
    A15_2 = 24,
    A15_3 = 25,
    A3_1 = 26,
    A2_1 = 27,
    A2_2 = 28,
    RollTrim = 29,
    PitchTrim = 30,
    /// <summary>
    /// LastCircuitId (31) and Unknown (32) sit between the ordinary circuits, because A2_3 and A2_4
    /// come after them at 33 and 34. A range check that stops at LastCircuitId will therefore leave
    /// out those two circuits.
    /// </summary>
    LastCircuitId = 31,
    Unknown = 32,
    A2_3 = 33,
    A2_4 = 34,
    /// <summary>
    /// The special entries use 252 to 255, the top of a single byte's range, well apart from the
    /// ordinary circuit numbers.
    /// </summary>
    AdvancedSettingsSpec = 252,
    SystemSpec = 253,
    WigWagSpec = 254,
    NoCircuit = 255
};

public enum FaultCode
{
    None = 0,
    /// <summary>
    /// These numbers differ from FaultState: OverVoltage is 6 here but 3 there. A cast from one
    /// enum to the other changes the meaning.
    /// </summary>
    OverVoltage = 6,
    ShortCircuit = 7,
    OverCurrent = 8,
    CurrentFault = 9,
    FlapRunaway = 10,
    FlapActive = 11,
    FlapSwitchDisable = 12,
    TrimRunaway = 14,
    TrimSwitchDisable = 15,
    TrimActive = 16
};

public enum ConfigurationError
{
    None = 0,
    BadParam = 1,
    BadId = 2,
    BadBreaker = 3,
    BadSwitch = 4,
    BadConfiguration = 5,
    EepromError = 6,
    BadOrder = 7,
    WigWagConfig = 8,
    SecAltConfig = 9,
    /// <summary>
    /// The numbering jumps from 9 to 16 for the two connection errors.
    /// </summary>
    ConnectionError = 16,
    ConnectionTimeout = 17
};

public enum DataIntegrityError
{
    None = 0,
    EEPROM = 1,
    System = 2,
    Device = 3,
    Flaps = 4,
    Trim = 5,
    WigWag = 6
};

public enum FaultState
{
    None = 0,
    ShortCircuit = 1,
    OverCurrent = 2,
    OverVoltage = 3,
    CurrentFault = 4
};

public enum SystemVoltageLimit
{
    Volts16 = 0,
    Volts32 = 1
};

public enum WigWagMode
{
    Auto = 0,
    Steady = 1
}

public enum TrimType
{
    Pitch = 0,
    Roll = 1
};

public enum TrimDirection
{
    /// <summary>
    /// The order is the opposite of FlapDirection: here Down is 0, while there Up is 0.
    /// </summary>
    Down = 0,
    Up = 1
};

public enum FlapDirection
{
    Up = 0,
    Down = 1
};

public enum FlapType
{
    Momentary = 0,
    Position = 1
};

public enum EnableState
{
    Disabled = 0,
    Enabled = 1,
    Query = 2
}

public enum PowerState
{
    Off = 0,
    On = 1,
    Unknown = 2
}

public enum McuPort
{
    PortA = 0,
    PortB = 1,
    PortC = 2,
    PortD = 3,
    PortE = 4,
    PortF = 5,
    PortG = 6,
    PortH = 7,
    PortJ = 8,
    PortK = 9,
    PortL = 10,
    /// <summary>
    /// There is no PortI, so PortJ takes 8 and None ends the list at 11.
    /// </summary>
    None = 11
};
}
