using System;
using System.Net;
using System.Net.NetworkInformation;
using VpxConfigurator.Log;
using System.Collections.Generic;
using System.Threading;
using VpxLink;

namespace VpxConfigurator.Connection
{
    /// <summary>
    /// Manages the Ethernet connection settings used to reach the VP-X.
    /// </summary>
    public class EthernetConnection
    {
        /// <summary>
        /// Set only after a NIC took the static address and the VP-X answered a ping. Restore()
        /// undoes nothing unless it is set.
        /// </summary>
        private bool _reconfigured;
        /// <summary>
        /// Settings of the NIC being changed, captured before the change; cleared whenever an
        /// attempt fails.
        /// </summary>
        NicProfile _nicProfile = null;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public EthernetConnection()
        {
        }

        /// <summary>
        /// Determine if this computer must be reconfigured to locate the VP-X.  We need the
        /// computer IP address to be on the same network (MAC layer) as the VP-X.  If not,
        /// then try to locate the deivce by temporarily setting the Ethernet NIC to a static IP address.
        /// </summary>
        public bool Configure()
        {
            // A NIC already in the VP-X address space means nothing is changed; the ping result is
            // only logged and does not affect the return value.
            if (ipAddressOk() == true)
            {
                Logger.Log(LogLevel.INFO, "IP address ok, configuration not required");

                // but do a quick check anyway
                Ping();

                return false; // no reconfiguration required
            }

            // change the IP address so that the VP-X can be reached
            reconfigureNic();

            // True means a change was attempted, not that it worked; Configured tells whether it
            // did.
            return true;
        }

        /// <summary>
        /// Returns true if the computer has been reconfigured or the IP address is properly set.
        /// </summary>
        public bool Configured
        {
            get
            {
                if (_reconfigured == true ||
                     ipAddressOk() == true)
                {
                    return true;
                }

                // not reconfigured, IP not okay
                return false;
            }
        }
        /// <summary>
        /// Test to see if this computer's IP address is within the range that VP-X is expecting.
        /// </summary>
        private bool ipAddressOk()
        {
            List<string> nics = WmiHelper.GetNICNames();
            foreach (string nic in nics)
            {
                string[] ipArray, subnetArray, dnsArray, gatewayArray;
                string desc;

                WmiHelper.GetIP(nic, out ipArray, out subnetArray, out dnsArray, out gatewayArray, out desc);
                foreach (string ip in ipArray)
                {
                    Logger.Log(LogLevel.DEBUG, "detected nic " + nic + " (" + desc + ")");
                }

                foreach (string ip in ipArray)
                {
                    // Substring test on the address text, so any address containing AddressSpace
                    // anywhere counts as a match.
                    if (ip.Contains(IpAddress.AddressSpace))
                    {
                        Logger.Log(LogLevel.DEBUG, "found IP address " + ip + " on nic " + nic);

                        // found an ip address on the VP-X's subnet
                        return true;
                    }
                }
            }

            // no IP address matches VP-X's static IP
            return false;
        }

        /// <summary>
        /// The IP address has not been configured properly. Try to reconfigure it to a hardcoded
        /// 192.168.0.50.
        /// </summary>
        private void reconfigureNic()
        {
            List<string> nics = WmiHelper.GetNICNames();
            foreach (string nic in nics)
            {
                Logger.Log(LogLevel.DEBUG, "configuring nic " + nic + " with static IP address 192.168.0.50");
                // NICs are tried in the order GetNICNames returns them; the first one that reaches
                // the VP-X ends the search and the rest stay untouched.
                if (reconfigure(nic))
                {
                    Logger.Log(LogLevel.DEBUG, "nic configuration successful");
                    _reconfigured = true;
                    return;
                }
                Logger.Log(LogLevel.DEBUG, "nic configuration failed for " + nic);
            }
        }

        /// <summary>
        /// Set the NIC to the static IP address.
        /// It's possible that this may have already been done in the past, although 
        /// it's likely.  We should save the old IP address though.
        /// </summary>
        private bool reconfigure(string nic)
        {
            try
            {
                _nicProfile = new NicProfile(nic);

                // Each failing NIC costs at least the 5000 ms wait plus the ping time before the
                // next one is tried.
                WmiHelper.SetIP(nic, IpAddress.User, IpAddress.Subnet, IpAddress.Gateway, IpAddress.Dns);

                // we need to wait for the IP address to take affect
                Thread.Sleep(5000);

                // see if we have connectivity
                if (Ping() == true)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any exception from reading the profile, SetIP or the ping counts as a failed
                // attempt, and the loop moves on to the next NIC.
                Logger.Log(LogLevel.ERROR, e.StackTrace);
            }

            if (_nicProfile != null) Restore(_nicProfile);      // none when reading the NIC's profile failed
            _nicProfile = null;

            return false;
        }

        /// <summary>
        /// Ping the native IP address of the VP-X so we can confirm that the IP address settings are okay for VP-X connectability.
        /// </summary>
        public bool Ping()
        {
            Logger.Log(LogLevel.DEBUG, "sending ICMP ping to VP-X @ " + IpAddress.VPX);
            PingReply pingReply;
            // Send(string) waits up to its default 5 s timeout. A reply other than Success returns
            // false, while a send that cannot be made throws PingException to the caller.
            using (Ping pingSender = new Ping()) pingReply = pingSender.Send(IpAddress.VPX);
            if (pingReply.Status == IPStatus.Success)
            {
                Logger.Log(LogLevel.DEBUG, "ICMP ping successful (stats follow)");
                Logger.Log(LogLevel.DEBUG, "Address: " + pingReply.Address.ToString());
                Logger.Log(LogLevel.DEBUG, "RoundTrip time: " + pingReply.RoundtripTime);
                Logger.Log(LogLevel.DEBUG, "Time to live: " + pingReply.Options.Ttl);
                Logger.Log(LogLevel.DEBUG, "Don't fragment: " + pingReply.Options.DontFragment);
                Logger.Log(LogLevel.DEBUG, "Buffer size: " + pingReply.Buffer.Length);

                return true;
            }

            Logger.Log(LogLevel.DEBUG, "ICMP ping failed (status = " + pingReply.Status + ")");

            return false;
        }

        /// <summary>
        /// Restore the previously saved NIC configuration.
        /// </summary>
        public void Restore()
        {
            Logger.Log(LogLevel.INFO, "restoring IP address settings...");

            // A failed attempt has already restored its own NIC inside reconfigure, so only a
            // successful change has anything to undo.
            if (_reconfigured == false || 
                _nicProfile == null)
            {
                Logger.Log(LogLevel.INFO, "IP not changed, nothing to restore");
                return;
            }

            Restore(_nicProfile);

        }

        /// <summary>
        /// Restore the DHCP or original IP address/subnet 
        /// </summary>
        public void Restore(NicProfile profile)
        {
            if (_nicProfile.UseDHCP)
            {
                Logger.Log(LogLevel.INFO, "restoring DHCP settings...");
                WmiHelper.SetDHCP(_nicProfile.Name);
            }
            else
            {
                Logger.Log(LogLevel.INFO, "restoring static IP settings...");
                Logger.Log(LogLevel.DEBUG, "restoring IP address " + _nicProfile.Ip);
                Logger.Log(LogLevel.DEBUG, "restoring subnet " + _nicProfile.Subnet);
                Logger.Log(LogLevel.DEBUG, "restoring gateway " + _nicProfile.Gateway);
                Logger.Log(LogLevel.DEBUG, "restoring DNS " + _nicProfile.Dns);

                WmiHelper.SetIP(_nicProfile.Name, _nicProfile.Ip, _nicProfile.Subnet, _nicProfile.Gateway, _nicProfile.Dns);
            }
            Logger.Log(LogLevel.INFO, "restore complete");
        }

        
    }
}
