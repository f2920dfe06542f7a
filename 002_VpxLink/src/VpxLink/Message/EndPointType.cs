/*
 * Numeric codes for message endpoint kinds, including unknown and broadcast values.
 */
namespace VpxLink.Message
{
public enum EndPointType
{
    ControlUnit = 0,
    Serial      = 1,
    Ethernet    = 2,
    BankA       = 3,
    BankB       = 4,
    Unknown     = 254,
    Broadcast   = 255
}
}
