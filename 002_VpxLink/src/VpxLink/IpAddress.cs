namespace VpxLink
{
public class IpAddress
{
    public const string User = "192.168.0.50";     // User's IP address
    public const string VpxDefault = "192.168.0.51"; // VPX's default IP address
    public const string AddressSpace = "192.168.0";   // IP address space (subnet)
    public const string Subnet = "255.255.255.0"; 
    public const string Gateway = "192.168.0.1";
    public const string Dns = "192.168.0.1";

    /// <summary>
    /// Can be changed at runtime, unlike the constants above. It starts at the VPX default address.
    /// </summary>
    public static string VPX = VpxDefault;
}
}
