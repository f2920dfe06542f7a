// STAND-IN: not Windows' System.Management. A stand-in for the WMI host on machines without it,
// holding only the members WmiHelper calls. Win32_NetworkAdapterConfiguration answers from this
// machine's network interfaces; the methods that would change an adapter (EnableStatic,
// SetGateways, SetDNSServerSearchOrder, EnableDHCP) change only this process's in-memory view of
// it, never the machine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ManagementBaseObject
    {
        protected readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public object this[string name]
        {
            // An unknown property name gives null in this stub, unlike System.Management, which
            // throws a ManagementException.
            get { object value; return _properties.TryGetValue(name, out value) ? value : null; }
            set { _properties[name] = value; }
        }
    }

    public class InvokeMethodOptions
    {
    }

    public class ManagementObject : ManagementBaseObject
    {
        private string[] _machineAddresses;
        private string[] _machineSubnets;

        internal ManagementObject(NetworkInterface nic)
        {
            UnicastIPAddressInformation[] v4 = nic.GetIPProperties().UnicastAddresses
                .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).ToArray();
            _machineAddresses = v4.Select(a => a.Address.ToString()).ToArray();
            _machineSubnets = v4.Select(a => a.IPv4Mask == null ? "255.0.0.0" : a.IPv4Mask.ToString()).ToArray();
            this["Caption"] = nic.Name;
            this["Description"] = nic.Description;
            this["IPEnabled"] = v4.Length > 0 && nic.OperationalStatus != OperationalStatus.Down;
            this["IPAddress"] = _machineAddresses;
            this["IPSubnet"] = _machineSubnets;
            this["DefaultIPGateway"] = orNull(nic.GetIPProperties().GatewayAddresses.Select(g => g.Address.ToString()).ToArray());
            this["DNSServerSearchOrder"] = orNull(nic.GetIPProperties().DnsAddresses.Select(d => d.ToString()).ToArray());
            bool dhcp = false;
            try { dhcp = nic.GetIPProperties().GetIPv4Properties().IsDhcpEnabled; } catch (Exception) { }
            this["DHCPEnabled"] = dhcp;
        }

        // WMI answers null where an adapter has none
        static string[] orNull(string[] values)
        {
            return values.Length == 0 ? null : values;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            // Any method name gives an empty object that takes any property, unlike WMI, whose
            // parameter object holds only that method's declared parameters.
            return new ManagementBaseObject();
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            switch (methodName)
            {
                case "EnableStatic":
                    this["IPAddress"] = inParameters["IPAddress"];
                    this["IPSubnet"] = inParameters["SubnetMask"];
                    this["DHCPEnabled"] = false;
                    break;
                case "SetGateways":
                    this["DefaultIPGateway"] = inParameters["DefaultIPGateway"];
                    break;
                case "SetDNSServerSearchOrder":
                    this["DNSServerSearchOrder"] = inParameters["DNSServerSearchOrder"];
                    break;
                case "EnableDHCP":
                    // the addresses a DHCP server hands out: what the machine really has
                    this["IPAddress"] = _machineAddresses;
                    this["IPSubnet"] = _machineSubnets;
                    this["DHCPEnabled"] = true;
                    break;
                default:
                    throw new ManagementException("method not supported by the stand-in: " + methodName);
            }
            ManagementBaseObject result = new ManagementBaseObject();
            // ReturnValue is always 0 here, and the options argument is ignored.
            result["ReturnValue"] = 0u;
            return result;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        private static List<ManagementObject> _adapters;
        private readonly string _path;

        public ManagementClass(string path)
        {
            _path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (_path != "Win32_NetworkAdapterConfiguration")
            {
                throw new ManagementException("class not supported by the stand-in: " + _path);
            }
            lock (typeof(ManagementClass))
            {
                // Adapters are read once per process and shared by every ManagementClass, so later
                // changes to the machine's interfaces go unseen, unlike WMI, which queries on each
                // call.
                if (_adapters == null)
                {
                    _adapters = NetworkInterface.GetAllNetworkInterfaces().Select(n => new ManagementObject(n)).ToList();
                }
                return new ManagementObjectCollection(_adapters);
            }
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
