// STAND-IN: not the VP-X. A plain stand-in for the VP-X device so that the configurator and the
// link library can run on a machine without one. It listens on 127.0.0.1 only, speaks the VP-X
// message protocol with the link library's own message classes, keeps what it is sent (specs,
// names, enables, wig-wag mode, external data), answers queries and sends status from that state.
// It is no model of the real firmware.
//
//   mono VpxDevice.exe [--hardware 1|2|3] [--firmware 2.3] [--port 11000] [--shorted A5_1,...]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using VpxLink;
using VpxLink.Message;

namespace VpxDevice
{
    class Options
    {
        public int Hardware = 2;
        public int Major = 2, Minor = 3;
        public int Port = 11000;
        public HashSet<CircuitId> Shorted = new HashSet<CircuitId>();

        public static Options Parse(string[] args)
        {
            var o = new Options();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--hardware": o.Hardware = int.Parse(value); break;
                    case "--firmware": o.Major = int.Parse(value.Split('.')[0]); o.Minor = int.Parse(value.Split('.')[1]); break;
                    case "--port": o.Port = int.Parse(value); break;
                    case "--shorted": foreach (var id in value.Split(',')) o.Shorted.Add((CircuitId)Enum.Parse(typeof(CircuitId), id)); break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
            return o;
        }
    }

    class Circuit
    {
        public DeviceSpecMessage Spec;
        public string Name = "";
        public bool Enabled;
        public bool On;
        public FaultCode Fault = FaultCode.None;
    }

    /// <summary>What the VP-X holds: its settings (factory defaults until set) and its outputs.</summary>
    class Vpx
    {
        public readonly Options Options;
        public Circuit[] Circuits;
        public SystemSpecMessage System;
        public WigWagSpecMessage WigWag;
        public TrimSpecMessage PitchTrim, RollTrim;
        public FlapSpecMessage Flaps;
        public AdvancedSettingsMessage Advanced;
        public WigWagMode WigWagMode = WigWagMode.Auto;
        public ExternalDataMessage ExternalData;
        public int PitchPosition = 128, RollPosition = 128, FlapPosition;
        public int PitchTarget = -1, RollTarget = -1, FlapTarget = -1;

        public Vpx(Options options)
        {
            Options = options;
            FactoryDefaults();
        }

        public void FactoryDefaults()
        {
            Circuits = new Circuit[(int)CircuitId.LastCircuitId];
            for (int i = 0; i < Circuits.Length; i++)
            {
                Circuits[i] = new Circuit { Spec = new DeviceSpecMessage(EndPointType.Unknown, (CircuitId)i, 2, SwitchId.AlwaysOff, false) };
            }
            System = new SystemSpecMessage(EndPointType.Unknown, SystemVoltageLimit.Volts16, CircuitId.NoCircuit);
            WigWag = new WigWagSpecMessage(EndPointType.Unknown, CircuitId.NoCircuit, CircuitId.NoCircuit, 0, 0);
            PitchTrim = new TrimSpecMessage(EndPointType.Unknown, TrimType.Pitch, false, false, 0, 255, 128, 90, 0);
            RollTrim = new TrimSpecMessage(EndPointType.Unknown, TrimType.Roll, false, false, 0, 255, 128, 90, 0);
            Flaps = new FlapSpecMessage();
            Advanced = new AdvancedSettingsMessage(EndPointType.Unknown, false, false, false, false, false);
            WigWagMode = WigWagMode.Auto;
        }

        public static bool IsCircuit(CircuitId id)
        {
            return id >= CircuitId.Flaps && id <= CircuitId.PitchTrim;
        }

        public ConfigurationError Store(DeviceSpecMessage spec)
        {
            if (!IsCircuit(spec.CircuitId)) return ConfigurationError.BadId;
            if (spec.BreakerValue < 1 || spec.BreakerValue > 15) return ConfigurationError.BadBreaker;
            if (spec.SwitchId < SwitchId.AlwaysOff || spec.SwitchId > SwitchId.rollTrimRight) return ConfigurationError.BadSwitch;
            Circuits[(int)spec.CircuitId].Spec = spec;
            return ConfigurationError.None;
        }

        public ConfigurationError Store(WigWagSpecMessage spec)
        {
            if (spec.Device1 == spec.Device2 && spec.Device1 != CircuitId.NoCircuit) return ConfigurationError.WigWagConfig;
            WigWag = spec;
            return ConfigurationError.None;
        }

        public void Power(CircuitId id, bool on)
        {
            if (!IsCircuit(id)) return;
            var circuit = Circuits[(int)id];
            if (on && Options.Shorted.Contains(id))
            {
                circuit.On = false;
                circuit.Fault = FaultCode.ShortCircuit;
                return;
            }
            circuit.On = on && circuit.Fault == FaultCode.None;
        }

        /// <summary>Moves trims and flaps one step toward where they were sent.</summary>
        public void Step()
        {
            PitchPosition = toward(PitchPosition, ref PitchTarget);
            RollPosition = toward(RollPosition, ref RollTarget);
            FlapPosition = toward(FlapPosition, ref FlapTarget);
        }

        static int toward(int position, ref int target)
        {
            if (target < 0) return position;
            position += Math.Sign(target - position) * Math.Min(8, Math.Abs(target - position));
            if (position == target) target = -1;
            return position;
        }
    }

    /// <summary>One connection to the VP-X: answers what it is sent and sends status unasked.</summary>
    class Session
    {
        const int StatusInterval = 250;  // ms

        readonly Vpx _vpx;
        readonly NetworkStream _stream;
        readonly object _writeLock = new object();
        volatile bool _open = true;

        public Session(Vpx vpx, TcpClient client)
        {
            _vpx = vpx;
            _stream = client.GetStream();
        }

        public void Run()
        {
            new Thread(sendStatus) { IsBackground = true }.Start();
            try
            {
                IMessage request;
                byte[] header;
                while ((request = readMessage(out header)) != null || header != null)
                {
                    if (request != null)
                    {
                        lock (_vpx) answer(request);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("connection closed: " + e.Message);
            }
            _open = false;
            _stream.Close();
        }

        // Reads one frame; null with a null header at the end of the stream.
        IMessage readMessage(out byte[] header)
        {
            header = null;
            int b, previous = -1;
            while ((b = _stream.ReadByte()) >= 0 && !(previous == IMessage.Header0 && b == IMessage.Header1)) previous = b;
            if (b < 0) return null;
            header = new byte[IMessage.HeaderLength];
            header[0] = IMessage.Header0;
            header[1] = IMessage.Header1;
            readFully(header, 2, IMessage.HeaderLength - 2);
            var frame = new byte[IMessage.HeaderLength + header[IMessage.IndexDataLength] + 1];
            Array.Copy(header, frame, IMessage.HeaderLength);
            readFully(frame, IMessage.HeaderLength, frame.Length - IMessage.HeaderLength);
            if (IMessage.calcChecksum(frame) != frame[frame.Length - 1])
            {
                Console.WriteLine("dropped a frame with a wrong checksum");
                return null;
            }
            var data = new byte[header[IMessage.IndexDataLength]];
            Array.Copy(frame, IMessage.HeaderLength, data, 0, data.Length);
            IMessage message = create(header[IMessage.IndexMajor], header[IMessage.IndexMinor]);
            if (message == null)
            {
                Console.WriteLine("not answered: major 0x{0:X2} minor 0x{1:X2}", header[IMessage.IndexMajor], header[IMessage.IndexMinor]);
                return null;
            }
            message.Count = header[IMessage.IndexCount];
            message.Source = (EndPointType)header[IMessage.IndexSource];
            message.setData(data);
            return message;
        }

        void readFully(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = _stream.Read(buffer, offset, count);
                if (n <= 0) throw new System.IO.EndOfStreamException();
                offset += n;
                count -= n;
            }
        }

        // The library's message class for what a configurator sends.
        static IMessage create(int major, int minor)
        {
            switch ((major << 8) | minor)
            {
                case (IMessage.PingMajor << 8) | IMessage.PingMinor: return new PingMessage();
                case (IMessage.VersionMessageMajor << 8) | IMessage.VersionMessageMinor: return new VersionMessage();
                case (IMessage.EepromEraseMajor << 8) | IMessage.EepromEraseMinor: return new EepromEraseMessage();
                case (IMessage.DeviceSpecMajor << 8) | IMessage.DeviceSpecMinor: return new DeviceSpecMessage();
                case (IMessage.SystemSpecMajor << 8) | IMessage.SystemSpecMinor: return new SystemSpecMessage();
                case (IMessage.TrimSpecMajor << 8) | IMessage.TrimSpecMinor: return new TrimSpecMessage();
                case (IMessage.FlapSpecMajor << 8) | IMessage.FlapSpecMinor: return new FlapSpecMessage();
                case (IMessage.WigWagSpecMajor << 8) | IMessage.WigWagSpecMinor: return new WigWagSpecMessage();
                case (IMessage.DeviceSpecQueryMajor << 8) | IMessage.DeviceSpecQueryMinor: return new DeviceSpecQueryMessage();
                case (IMessage.DeviceNameMajor << 8) | IMessage.DeviceNameMinor: return new DeviceNameMessage();
                case (IMessage.DeviceNameQueryMajor << 8) | IMessage.DeviceNameQueryMinor: return new DeviceNameQueryMessage();
                case (IMessage.DeviceEnableMajor << 8) | IMessage.DeviceEnableMinor: return new DeviceEnableMessage();
                case (IMessage.AdvancedSettingsMajor << 8) | IMessage.AdvancedSettingsMinor: return new AdvancedSettingsMessage();
                case (IMessage.ConfigSpecEnableMajor << 8) | IMessage.ConfigSpecEnableMinor: return new ConfigSpecEnableMessage();
                case (IMessage.DevicePowerMajor << 8) | IMessage.DevicePowerMinor: return new DevicePowerMessage();
                case (IMessage.TrimMoveMajor << 8) | IMessage.TrimMoveMinor: return new TrimMoveMessage();
                case (IMessage.FlapMoveMajor << 8) | IMessage.FlapMoveMinor: return new FlapMoveMessage();
                case (IMessage.WigWagModeMajor << 8) | IMessage.WigWagModeMinor: return new WigWagModeMessage();
                case (IMessage.DeviceClearMajor << 8) | IMessage.DeviceClearMinor: return new DeviceClearMessage();
                case (IMessage.ExtDataMajor << 8) | IMessage.ExtDataMinor: return new ExternalDataMessage();
                default: return null;
            }
        }

        void answer(IMessage request)
        {
            var vpx = _vpx;
            int count = request.Count;
            if (request is PingMessage) reply(new PingMessage(EndPointType.Unknown, 1), count);
            else if (request is VersionMessage) reply(new VersionMessage(EndPointType.Unknown, vpx.Options.Hardware, vpx.Options.Major, vpx.Options.Minor), count);
            else if (request is EepromEraseMessage)
            {
                vpx.FactoryDefaults();
                reply(new EepromEraseMessage(EndPointType.Unknown, 1), count);
            }
            else if (request is DeviceSpecMessage spec) ack(spec.CircuitId, vpx.Store(spec), count);
            else if (request is SystemSpecMessage system) { vpx.System = system; ack(CircuitId.SystemSpec, ConfigurationError.None, count); }
            else if (request is TrimSpecMessage trim)
            {
                if (trim.Type == TrimType.Roll) vpx.RollTrim = trim; else vpx.PitchTrim = trim;
                ack(trim.Type == TrimType.Roll ? CircuitId.RollTrim : CircuitId.PitchTrim, ConfigurationError.None, count);
            }
            else if (request is FlapSpecMessage flaps) { vpx.Flaps = flaps; ack(CircuitId.Flaps, ConfigurationError.None, count); }
            else if (request is WigWagSpecMessage wigWag) ack(CircuitId.WigWagSpec, vpx.Store(wigWag), count);
            else if (request is DeviceSpecQueryMessage query) answerQuery(query.CircuitId, count);
            else if (request is DeviceNameMessage name) { if (Vpx.IsCircuit(name.CircuitId)) vpx.Circuits[(int)name.CircuitId].Name = name.Name; }
            else if (request is DeviceNameQueryMessage nameQuery)
            {
                if (Vpx.IsCircuit(nameQuery.Id)) reply(new DeviceNameMessage(EndPointType.Unknown, nameQuery.Id, vpx.Circuits[(int)nameQuery.Id].Name), count);
            }
            else if (request is DeviceEnableMessage enable)
            {
                if (!Vpx.IsCircuit(enable.CircuitId)) return;
                var circuit = vpx.Circuits[(int)enable.CircuitId];
                if (enable.EnableState == EnableState.Query)
                    reply(new DeviceEnableMessage(EndPointType.Unknown, enable.CircuitId, circuit.Enabled ? EnableState.Enabled : EnableState.Disabled), count);
                else
                    circuit.Enabled = enable.EnableState == EnableState.Enabled;
            }
            else if (request is AdvancedSettingsMessage advanced)
            {
                if (advanced.Query)
                    reply(new AdvancedSettingsMessage(EndPointType.Unknown, false, vpx.Advanced.ContinuousFlaps, vpx.Advanced.FlapReflex, vpx.Advanced.FlapSlowRetract, vpx.Advanced.FlapSlowRetractHighRpm), count);
                else
                {
                    vpx.Advanced = advanced;
                    ack(CircuitId.AdvancedSettingsSpec, ConfigurationError.None, count);
                }
            }
            else if (request is DevicePowerMessage power) vpx.Power(power.CircuitId, power.On);
            else if (request is TrimMoveMessage move)
            {
                var trimSpec = move.Type == TrimType.Roll ? vpx.RollTrim : vpx.PitchTrim;
                int target = move.Power ? (move.Direction == TrimDirection.Up ? trimSpec.UpEndpoint : trimSpec.DownEndpoint) : -1;
                if (move.Type == TrimType.Roll) vpx.RollTarget = target; else vpx.PitchTarget = target;
            }
            else if (request is FlapMoveMessage flap)
            {
                vpx.FlapTarget = flap.Power ? (flap.Direction == FlapDirection.Up ? vpx.Flaps.UpEndpoint : vpx.Flaps.DownEndpoint) : -1;
            }
            else if (request is WigWagModeMessage mode) vpx.WigWagMode = mode.WigWagMode;
            else if (request is DeviceClearMessage clear) { if (Vpx.IsCircuit(clear.Id)) vpx.Circuits[(int)clear.Id].Fault = FaultCode.None; }
            else if (request is ExternalDataMessage external)
            {
                // the VP-X relays the external data it is sent
                vpx.ExternalData = external;
                reply(external, 0);
            }
        }

        void answerQuery(CircuitId id, int count)
        {
            var vpx = _vpx;
            if (id == CircuitId.SystemSpec) reply(vpx.System, count);
            else if (id == CircuitId.WigWagSpec) reply(vpx.WigWag, count);
            else if (Vpx.IsCircuit(id))
            {
                // the flaps and trims answer both as a circuit and with their own spec
                reply(vpx.Circuits[(int)id].Spec, count);
                if (id == CircuitId.Flaps) reply(vpx.Flaps, count);
                if (id == CircuitId.PitchTrim) reply(vpx.PitchTrim, count);
                if (id == CircuitId.RollTrim) reply(vpx.RollTrim, count);
            }
            else ack(id, ConfigurationError.BadId, count);
        }

        void ack(CircuitId id, ConfigurationError error, int count)
        {
            reply(new SpecAckMessage(EndPointType.Unknown, id, (int)error), count);
        }

        void reply(IMessage message, int count)
        {
            message.Count = count;
            message.Destination = EndPointType.Unknown;
            byte[] bytes = message.getMessageBytes();
            lock (_writeLock) _stream.Write(bytes, 0, bytes.Length);
        }

        void sendStatus()
        {
            try
            {
                while (_open)
                {
                    lock (_vpx)
                    {
                        _vpx.Step();
                        reply(systemStatus(), 0);
                        reply(deviceStatus(), 0);
                        reply(faultStatus(), 0);
                        reply(flapTrimStatus(), 0);
                    }
                    Thread.Sleep(StatusInterval);
                }
            }
            catch (Exception)
            {
                _open = false;
            }
        }

        static void put16(byte[] data, int index, int value)
        {
            data[index] = (byte)(value >> 8);
            data[index + 1] = (byte)value;
        }

        IMessage systemStatus()
        {
            var data = new byte[SystemStatusMessage.DataLength];
            put16(data, 0, _vpx.Circuits.Where(c => c.On).Sum(c => current(c)));
            put16(data, 2, 138);    // main bus 13.8 V
            put16(data, 4, 125);    // aux battery 12.5 V
            data[6] = 25;           // control unit 25 C
            data[7] = 1 << (int)SwitchId.AlwaysOff;
            data[9] = (byte)(_vpx.WigWagMode == WigWagMode.Steady ? 1 << 6 : 0);
            var message = new SystemStatusMessage();
            message.setData(data);
            return message;
        }

        static int current(Circuit circuit)
        {
            return 10 + (int)circuit.Spec.CircuitId;    // tenths of an amp
        }

        IMessage deviceStatus()
        {
            var data = new byte[DeviceStatusMessage.DataLength];
            for (int i = 0; i < _vpx.Circuits.Length; i++)
            {
                if (!_vpx.Circuits[i].On) continue;
                data[i / 8] |= (byte)(1 << (i % 8));
                put16(data, 4 + 2 * i, current(_vpx.Circuits[i]));
            }
            var message = new DeviceStatusMessage();
            message.setData(data);
            return message;
        }

        IMessage faultStatus()
        {
            var data = new byte[FaultStatusMessage.DataLength];
            for (int i = 0; i < _vpx.Circuits.Length; i++)
            {
                if (_vpx.Circuits[i].Fault == FaultCode.None) continue;
                data[i / 8] |= (byte)(1 << (i % 8));
                data[4 + i] = (byte)_vpx.Circuits[i].Fault;
            }
            var message = new FaultStatusMessage();
            message.setData(data);
            return message;
        }

        IMessage flapTrimStatus()
        {
            var vpx = _vpx;
            var data = new byte[FlapTrimStatusMessage.DataLength];
            data[0] = (byte)((vpx.Flaps.Enabled ? 0x80 : 0) | (vpx.FlapTarget >= 0 ? 0x40 : 0));
            data[1] = (byte)((vpx.PitchTrim.Enabled ? 0x80 : 0) | (vpx.PitchTarget >= 0 ? 0x40 : 0)
                           | (vpx.RollTrim.Enabled ? 0x10 : 0) | (vpx.RollTarget >= 0 ? 0x08 : 0));
            data[2] = (byte)vpx.FlapPosition;
            data[3] = (byte)vpx.PitchPosition;
            data[4] = (byte)vpx.RollPosition;
            data[8] = (byte)vpx.Flaps.UpEndpoint;
            data[9] = (byte)vpx.Flaps.DownEndpoint;
            data[12] = (byte)vpx.PitchTrim.UpEndpoint;
            data[13] = (byte)vpx.PitchTrim.DownEndpoint;
            data[14] = (byte)vpx.PitchTrim.NeutralPoint;
            data[15] = (byte)vpx.RollTrim.UpEndpoint;
            data[16] = (byte)vpx.RollTrim.DownEndpoint;
            data[17] = (byte)vpx.RollTrim.NeutralPoint;
            var message = new FlapTrimStatusMessage();
            message.setData(data);
            return message;
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            var options = Options.Parse(args);
            var vpx = new Vpx(options);
            var listener = new TcpListener(IPAddress.Loopback, options.Port);
            listener.Start();
            Console.WriteLine("VP-X stand-in (hardware {0}, firmware {1}.{2}) on 127.0.0.1:{3}", options.Hardware, options.Major, options.Minor, options.Port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                Console.WriteLine("connected: " + client.Client.RemoteEndPoint);
                new Thread(new Session(vpx, client).Run) { IsBackground = true }.Start();
            }
        }
    }
}
