/*
 * Holds one VPX device setup and writes it out as XML. The setup covers identity and version
 * values, a list of per-circuit settings, and the system, wig-wag, pitch trim, roll trim and flap
 * sub-settings. Circuit entries are looked up by CircuitId with a linear search that throws when
 * the id is absent. So ConfigureDefaultCircuits, or the CircuitConfigurations setter, must fill
 * the list before ConfigureCircuit, GetCircuitConfiguration or GetCircuitDisplayName are called.
 * The Sport flag changes what CircuitConfigurations returns, and that also shapes what Serialize
 * writes, since XmlSerializer reads the public properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using VpxConfigurator.Log;
using VpxLink;
using VpxLink.Configuration;

namespace VpxConfigurator.Configuration
{
    [Serializable]   // make sure this is listed for serialization
    public class VpxConfiguration
    {
        private string _user;
        private string _tailNumber;
        private int _hardwareVersion;
        private int _softwareMajor;
        private int _softwareMinor;
        private string _configuratorVersion;
        [XmlArray]      // this will be for serialization
        private List<CircuitConfiguration> _circuits = new List<CircuitConfiguration>();
        private SystemConfiguration _system = new SystemConfiguration();
        private WigWagConfiguration _wigWag = new WigWagConfiguration();
        private TrimConfiguration _pitchTrim = new TrimConfiguration();
        private TrimConfiguration _rollTrim = new TrimConfiguration();
        private FlapConfiguration _flaps = new FlapConfiguration();
        private bool _continuousFlaps;
        private bool _flapReflex;
        private bool _flapSlowRetract;
        private bool _flapSlowRetractHighRpm;
        private bool _sport;
        /// <summary>
        /// Set when the object is built, then replaced with the current time on each Serialize
        /// call.
        /// </summary>
        private DateTime _timeStamp = DateTime.Now;

        public VpxConfiguration()
        {
        }

        /// <summary>
        /// Appends one entry per id from Flaps up to, but not including, LastCircuitId, so ids
        /// ordered before Flaps get no entry. Calling it again appends a second set, and lookups
        /// keep returning the first one.
        /// </summary>
        public void ConfigureDefaultCircuits()
        {
            // create default config for all non-reserved circuits
            for (CircuitId id = CircuitId.Flaps; id < CircuitId.LastCircuitId; ++id)
            {
                _circuits.Add(new CircuitConfiguration(id));
            }
        }

        /// <summary>
        /// Copies only SwitchId, CurrentFault and BreakerValue onto the stored entry with the same
        /// Id, leaving its other values as they were; throws ArgumentNullException if no entry has
        /// that Id.
        /// </summary>
        public void ConfigureCircuit(CircuitConfiguration newConfig)
        {
            CircuitConfiguration circuitConfig = findCircuitConfiguration(newConfig.Id);

            circuitConfig.SwitchId = newConfig.SwitchId;
            circuitConfig.CurrentFault = newConfig.CurrentFault;
            circuitConfig.BreakerValue = newConfig.BreakerValue;
        }

        /// <summary>
        /// Returns the stored object itself, so changes made to it change this configuration;
        /// throws like ConfigureCircuit when the id is absent.
        /// </summary>
        public CircuitConfiguration GetCircuitConfiguration(CircuitId id)
        {
            return findCircuitConfiguration(id);
        }

        #region Properties

        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        public string TailNumber
        {
            get { return _tailNumber; }
            set { _tailNumber = value; }
        }

        public int HardwareVersion
        {
            get { return _hardwareVersion; }
            set { _hardwareVersion = value; }
        }

        public int SoftwareMajor
        {
            get { return _softwareMajor; }
            set { _softwareMajor = value; }
        }

        public int SoftwareMinor
        {
            get { return _softwareMinor; }
            set { _softwareMinor = value; }
        }

        public String ConfiguratorVersion
        {
            get { return _configuratorVersion; }
            set { _configuratorVersion = value; }
        }

        public List<CircuitConfiguration> CircuitConfigurations
        {
            get
            {
                // special case for SPORT application - don't return circuits that
                // aren't valid on VPX SPORT
                if (Sport)
                {
                    // For Sport, builds a fresh list in CircuitId order holding only entries with
                    // OnVpxSport set. Adding to or removing from this list leaves _circuits
                    // unchanged, though its items are the stored objects.
                    List<CircuitConfiguration> temp = new List<CircuitConfiguration>();
                    for (CircuitId id = CircuitId.Flaps; id < CircuitId.LastCircuitId; ++id)
                    {
                        try
                        {
                            CircuitConfiguration circuitConfig = findCircuitConfiguration(id);
                            if (circuitConfig.OnVpxSport)
                            {
                                temp.Add(circuitConfig);
                            }
                        }
                        catch (Exception)
                        {
                            // A missing id is logged at DEBUG and skipped rather than rethrown, so
                            // a partly filled list still yields a result.
                            Logger.Log(LogLevel.DEBUG, "CircuitConfigurations.get(): lookup failed for id = " + id);
                        }
                    }
                    return temp;
                }
                else
                {
                    // Without Sport the internal list itself is returned, so changes to it change
                    // this configuration.
                    return _circuits;
                }
            }
            // Replaces the whole list, whatever Sport is.
            set { _circuits = value; }
        }

        public bool Sport
        {
            get { return _sport; }
            set { _sport = value; }
        }

        public SystemConfiguration SystemConfiguration
        {
            get { return _system; }
            set { _system = value; }
        }

        public WigWagConfiguration WigWagConfiguration
        {
            get { return _wigWag; }
            set { _wigWag = value; }
        }

        public TrimConfiguration PitchTrimConfiguration
        {
            get { return _pitchTrim; }
            set { _pitchTrim = value; }
        }

        public TrimConfiguration RollTrimConfiguration
        {
            get { return _rollTrim; }
            set { _rollTrim = value; }
        }

        public FlapConfiguration FlapConfiguration
        {
            get { return _flaps; }
            set { _flaps = value; }
        }

        public bool ContinuousFlaps
        {
            get { return _continuousFlaps; }
            set { _continuousFlaps = value; }
        }

        public bool FlapReflex
        {
            get { return _flapReflex; }
            set { _flapReflex = value; }
        }

        public bool FlapSlowRetract
        {
            get { return _flapSlowRetract; }
            set { _flapSlowRetract = value; }
        }

        public bool FlapSlowRetractHighRpm
        {
            get { return _flapSlowRetractHighRpm; }
            set { _flapSlowRetractHighRpm = value; }
        }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        #endregion // Properties

        /// <summary>
        /// User, tail number and time stamp are overwritten just before writing, so values set
        /// earlier through User, TailNumber or TimeStamp are not what gets stored. Because
        /// XmlSerializer reads CircuitConfigurations through its getter, a Sport configuration is
        /// written with only its OnVpxSport circuits.
        /// </summary>
        public void Serialize(Stream stream)
        {
            // store user, tail number and current time in configuration
            _timeStamp = DateTime.Now;
            VpxConfigurator.Admin.UserInformation user = new VpxConfigurator.Admin.UserInformation();
            _user = user.Name;
            _tailNumber = user.TailNumber;

            XmlSerializer s = new XmlSerializer(typeof(VpxConfiguration));
            s.Serialize(stream, this);
        }

        /// <summary>
        /// Runs the same search as findCircuitConfiguration but does not log the id; throws
        /// ArgumentNullException when the id is absent.
        /// </summary>
        public string GetCircuitDisplayName(CircuitId id)
        {
            CircuitConfiguration circuit = _circuits.Find(delegate(CircuitConfiguration cs)
                {
                    return cs.Id == id;
                });
            if (circuit == null)
            {
                throw new ArgumentNullException("circuit configuration not found");
            }

            return circuit.DisplayName;
        }

        /// <summary>
        /// Linear search over _circuits that returns the first entry with a matching Id. On a miss
        /// the id is logged at DEBUG before the exception, so the log shows which lookup failed.
        /// </summary>
        private CircuitConfiguration findCircuitConfiguration(CircuitId id)
        {
            CircuitConfiguration circuit = _circuits.Find(delegate(CircuitConfiguration cs)
                {
                    return cs.Id == id;
                });
            if (circuit == null)
            {
                Logger.Log(LogLevel.DEBUG, "id = " + id);
                throw new ArgumentNullException("circuit configuration not found");
            }
            return circuit;
        }
    }
}
