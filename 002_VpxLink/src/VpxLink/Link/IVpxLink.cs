/*
 * Defines the transport kinds and the operations a link to the device offers. These are connection
 * control, configuration set and get calls that return a Response, commands that return nothing,
 * and accessors for status messages and link statistics.
 */
using System;
using VpxLink.Configuration;
using VpxLink.Message;

namespace VpxLink.Link
{
public enum LinkType
{
    None      = 0,
    Serial    = 1,
    Ethernet  = 2,
    Mock      = 3
}

public interface IVpxLink
{
    /// <summary>
    /// Exposes the underlying message layer and raw port, for callers that need to work below the
    /// typed operations.
    /// </summary>
    MessageLink MessageLink();
    IPort       Port();
    void        Connect();
    void        Disconnect();
    bool        Connected();

    Response    Ping();
    Response    Version();

    Response    ClearSettings();
    Response    ConfigureCircuit(CircuitConfiguration config);

    Response    GetCircuitConfiguration(CircuitId id);
    Response    CircuitEnable(CircuitId id, EnableState enableState);
    Response    SetCircuitName(CircuitId id, string name);
    Response    GetCircuitName(CircuitId id);

    Response    ConfigureSystem(SystemConfiguration config);
    Response    GetSystemConfiguration();
    Response    ConfigureWigWag(WigWagConfiguration config);
    Response    GetWigWagConfiguration();

    Response    GetPitchTrimConfiguration();
    Response    ConfigurePitchTrim(TrimConfiguration config);
    Response    GetRollTrimConfiguration();
    Response    ConfigureRollTrim(TrimConfiguration config);

    Response    ConfigureFlaps(FlapConfiguration config);
    Response    GetFlapsConfiguration();

    /// <summary>
    /// The four advanced flags are passed one by one, not as a configuration object like the other
    /// Configure calls.
    /// </summary>
    Response    ConfigureAdvancedSettings(bool continousFlaps, bool flapReflex, bool flapSlowRetract, bool highRpm);
    Response    GetAdvancedSettings();

    /// <summary>
    /// Power, trim, flap, fault-clearing and external-data commands return no Response, unlike the
    /// configuration calls, so callers get no reply object from them.
    /// </summary>
    void        PowerCircuit(CircuitId id, bool power);

    Response    SetWigWagMode(WigWagMode mode);

    void        MoveTrim(TrimType type, TrimDirection direction);
    void        MoveFlaps(FlapDirection direction);

    void        ClearFault(CircuitId id);
    void        ClearTrimFault(TrimType type);
    void        ClearFlapsFault();

    void        SendExternalData(ExternalDataMessage data);

    /// <summary>
    /// The status accessors return typed message objects directly rather than a Response.
    /// </summary>
    SystemStatusMessage SystemStatus();
    DeviceStatusMessage DeviceStatus();
    FaultStatusMessage  FaultStatus();
    FlapTrimStatusMessage FlapTrimStatus();
    ExternalDataMessage ExternalData();
    LinkStats           LinkStats();
}
}
