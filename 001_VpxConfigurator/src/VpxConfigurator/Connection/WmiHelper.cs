/*
 * Lists, reads and changes the IP configuration of this computer's network adapters through WMI.
 * Every lookup enumerates the adapter configuration instances afresh and matches an adapter by its
 * Caption, the same text GetNICNames returns, so a name taken from that list is what the other
 * methods expect. SetIP switches an adapter to a static address, gateway and DNS server in three
 * separate WMI calls, and SetDHCP switches it back.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace VpxConfigurator.Connection
{
    /// <summary>
    /// Reads and sets the IP settings of this computer's network adapters through WMI
    /// (Win32_NetworkAdapterConfiguration).
    /// </summary>
    public class WmiHelper
    {
        private const string AdapterConfiguration = "Win32_NetworkAdapterConfiguration";

        /// <returns>Captions of the network adapters with IP enabled</returns>
        public static List<string> GetNICNames()
        {
            List<string> nics = new List<string>();
            foreach (ManagementObject adapter in new ManagementClass(AdapterConfiguration).GetInstances())
            {
                // Adapters without IP enabled are left out, so only those can be picked for the
                // other methods.
                if ((bool)adapter["IPEnabled"])
                {
                    nics.Add((string)adapter["Caption"]);
                }
            }
            return nics;
        }

        public static void GetIP(string nicName, out string[] ipAddresses, out string[] subnets,
            out string[] gateways, out string[] dnses, out string description)
        {
            // Each out value is the raw WMI property; address, subnet, gateway and DNS come as
            // arrays because an adapter can hold several of each.
            ManagementObject adapter = find(nicName);
            ipAddresses = (string[])adapter["IPAddress"];
            subnets = (string[])adapter["IPSubnet"];
            gateways = (string[])adapter["DefaultIPGateway"];
            dnses = (string[])adapter["DNSServerSearchOrder"];
            description = (string)adapter["Description"];
        }

        public static bool DHCPEnabled(string nicName)
        {
            return (bool)find(nicName)["DHCPEnabled"];
        }

        /// <summary>
        /// Give the adapter a static IP address, subnet mask, gateway and DNS server.
        /// </summary>
        public static void SetIP(string nicName, string ipAddress, string subnet, string gateway, string dns)
        {
            ManagementObject adapter = find(nicName);

            ManagementBaseObject parameters = adapter.GetMethodParameters("EnableStatic");
            parameters["IPAddress"] = new string[] { ipAddress };
            parameters["SubnetMask"] = new string[] { subnet };
            adapter.InvokeMethod("EnableStatic", parameters, null);

            // The gateway gets a metric of 1, a single entry to match the single gateway address.
            parameters = adapter.GetMethodParameters("SetGateways");
            parameters["DefaultIPGateway"] = new string[] { gateway };
            parameters["GatewayCostMetric"] = new int[] { 1 };
            adapter.InvokeMethod("SetGateways", parameters, null);

            parameters = adapter.GetMethodParameters("SetDNSServerSearchOrder");
            parameters["DNSServerSearchOrder"] = new string[] { dns };
            adapter.InvokeMethod("SetDNSServerSearchOrder", parameters, null);
        }

        /// <summary>
        /// Let the adapter take its settings from DHCP again.
        /// </summary>
        public static void SetDHCP(string nicName)
        {
            ManagementObject adapter = find(nicName);
            adapter.InvokeMethod("EnableDHCP", null, null);

            ManagementBaseObject parameters = adapter.GetMethodParameters("SetDNSServerSearchOrder");
            // A null server list clears the static DNS servers, so DNS comes from DHCP again as
            // well.
            parameters["DNSServerSearchOrder"] = null;
            adapter.InvokeMethod("SetDNSServerSearchOrder", parameters, null);
        }

        private static ManagementObject find(string nicName)
        {
            // This is a linear search in which the first adapter whose Caption equals the name
            // wins; an unknown name throws ArgumentException instead of returning null.
            foreach (ManagementObject adapter in new ManagementClass(AdapterConfiguration).GetInstances())
            {
                if ((string)adapter["Caption"] == nicName)
                {
                    return adapter;
                }
            }
            throw new ArgumentException("network adapter not found: " + nicName);
        }
    }
}
