/*
 * Captures one network adapter's IP settings once, at construction, by passing its name to
 * WmiHelper.GetIP and WmiHelper.DHCPEnabled. GetIP fills four string arrays through out
 * parameters. The read-only properties expose only the first entry of each array, or an empty
 * string when that array is null. Nothing refreshes the data afterwards.
 */
using System;
using System.Management;

namespace VpxConfigurator.Connection
{
    public class NicProfile
    {
        //
        // member variables
        //
        private String _name;
        /// <summary>
        /// Filled by WmiHelper.GetIP; only index 0 is ever read, so any further addresses are
        /// stored but not exposed.
        /// </summary>
        private String[] _ipAddresses;
        private String[] _subnets;
        private String[] _gateways;
        private String[] _dnses;
        private Boolean _useDHCP;

        #region public Properties

        public String Name
        {
            get { return _name; }
            // Changing Name does not re-read the adapter, so the settings still belong to the name
            // given to the constructor.
            set { _name = value; }
        }

        public String Ip
        {
            get
            {
                if (_ipAddresses != null)
                    return _ipAddresses[0];
                return "";
            }
        }

        public String Subnet
        {
            get
            {
                if (_subnets != null)
                    return _subnets[0];
                return "";
            }
        }

        public String Gateway
        {
            get
            {
                if (_gateways != null)
                    return _gateways[0];
                return "";
            }
        }

        public String Dns
        {
            get
            {
                if (_dnses != null)
                    return _dnses[0];
                return "";
            }
        }

        public Boolean UseDHCP
        {
            get
            {
                return _useDHCP;
            }
        }

        #endregion

        public NicProfile(String name)
        {
            _name = name;

            readNicProfile();
        }

        private void readNicProfile()
        {
            String status;
            WmiHelper.GetIP(_name, out _ipAddresses, out _subnets,
                out _gateways, out _dnses, out status);
            _useDHCP = WmiHelper.DHCPEnabled(_name);
        }
    }
}
