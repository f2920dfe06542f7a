// STAND-IN: not the VP-X. A plain stand-in for the VP-X device so that the configurator and the
// link library can run on a machine without one. It listens on 127.0.0.1 only, speaks the VP-X
// message protocol with the link library's own message classes, keeps what it is sent (specs,
// names, enables, wig-wag mode, external data), answers queries and sends status from that state.
// After a software-update message its connections speak the AVR bootloader protocol that the
// library's AvrBootloader uses until a load completes, and port 12002 speaks it from the start:
// written flash is kept and read back. It also answers the tester's messages from the pins it
// drives. It is no model of the real firmware.
//
//   mono VpxDevice.exe [--hardware 1|2|3] [--firmware 2.3] [--updated-firmware 2.4]
//                      [--port 11000] [--shorted A5_1,PitchTrim,...] [--shorted-pins PortB:3,...] [--corrupt-page]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using VpxLink;
using VpxLink.Bootloader;
using VpxLink.Message;

namespace VpxDevice
{
    class Options
    {
        public int Hardware = 2;
        public int Major = 2, Minor = 3;
        public int UpdatedMajor = -1, UpdatedMinor = -1;
        public int Port = 11000;
        public const int BootloaderPort = 12002;
        public HashSet<CircuitId> Shorted = new HashSet<CircuitId>();
        public HashSet<string> ShortedPins = new HashSet<string>();
        public bool CorruptPage;

        public static Options Parse(string[] args)
        {
            var o = new Options();
            for (int i = 0; i < args.Length; i += 2)
            {
                if (args[i] == "--corrupt-page") { o.CorruptPage = true; i--; continue; }
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--updated-firmware": o.UpdatedMajor = int.Parse(value.Split('.')[0]); o.UpdatedMinor = int.Parse(value.Split('.')[1]); break;
                    case "--shorted-pins": foreach (var pin in value.Split(',')) o.ShortedPins.Add(pin); break;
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
        public int PitchHeld, RollHeld, FlapHeld;   // status intervals a move keeps a motor powered: trims and momentary flaps stop when the moves stop
        public byte[] Flash = new byte[AvrDevice.FlashSize()];
        public byte[] PortBits = new byte[11];     // the tester's driven pins, by McuPort
        public volatile bool Bootloader;    // on every connection, from a software-update message to a completed load

        /// <summary>A completed load: after the next connect the VP-X runs the new firmware (the master switch
        /// turned off and on, as the program asks).</summary>
        public void Updated()
        {
            Bootloader = false;
            if (Options.UpdatedMajor < 0) return;
            Options.Major = Options.UpdatedMajor;
            Options.Minor = Options.UpdatedMinor;
        }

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

        /// <summary>Where a trim or the flaps head for: the endpoint, or nowhere when stopped or faulted (a shorted motor faults).</summary>
        public int Move(CircuitId id, bool power, int endpoint)
        {
            if (power && Options.Shorted.Contains(id)) Circuits[(int)id].Fault = FaultCode.ShortCircuit;
            return power && Circuits[(int)id].Fault == FaultCode.None ? endpoint : -1;
        }

        /// <summary>Moves trims and flaps one step toward where they were sent.</summary>
        public void Step()
        {
            PitchPosition = toward(PitchPosition, ref PitchTarget, ref PitchHeld);
            RollPosition = toward(RollPosition, ref RollTarget, ref RollHeld);
            FlapPosition = toward(FlapPosition, ref FlapTarget, ref FlapHeld);
        }

        static int toward(int position, ref int target, ref int held)
        {
            if (target >= 0 && held-- <= 0) target = -1;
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
        volatile bool _bootloader;
        readonly bool _bootloaderPort;
        bool _wroteFlash;

        public Session(Vpx vpx, TcpClient client, bool bootloader)
        {
            _vpx = vpx;
            _stream = client.GetStream();
            _bootloaderPort = bootloader;
            _bootloader = bootloader || vpx.Bootloader;
        }

        public void Run()
        {
            if (!_bootloader) new Thread(sendStatus) { IsBackground = true }.Start();
            try
            {
                while (true)
                {
                    if (_bootloader)
                    {
                        if (!bootload()) break;
                        continue;
                    }
                    byte[] header;
                    IMessage request = readMessage(out header);
                    if (request == null && header == null) break;
                    if (request != null) lock (_vpx) answer(request);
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
            message.Destination = (EndPointType)header[IMessage.IndexDestintation];
            message.setData(data);
            // the library's query class reads only circuit ids; the VP-X also answers the system and wig-wag specs
            if (message is DeviceSpecQueryMessage query && data.Length == 1) query.CircuitId = (CircuitId)data[0];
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
                case (IMessage.SoftwareUpdateMajor << 8) | IMessage.SoftwareUpdateMinor: return new SoftwareUpdateMessage();
                case (IMessage.TestPinControlMajor << 8) | IMessage.TestPinControlMinor: return new PinControlMessage();
                case (IMessage.TestPinShortMajor << 8) | IMessage.TestPinShortMinor: return new PinShortMessage();
                case (IMessage.TestTrimShortMajor << 8) | IMessage.TestTrimShortMinor: return new TrimShortMessage();
                case (IMessage.TestFlapShortMajor << 8) | IMessage.TestFlapShortMinor: return new FlapShortMessage();
                case (IMessage.TestStarterShortMajor << 8) | IMessage.TestStarterShortMinor: return new StarterShortMessage();
                case (IMessage.TestBatteryContactorShortMajor << 8) | IMessage.TestBatteryContactorShortMinor: return new BatteryContactorShortMessage();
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
                int target = vpx.Move(move.Type == TrimType.Roll ? CircuitId.RollTrim : CircuitId.PitchTrim, move.Power,
                    move.Direction == TrimDirection.Up ? trimSpec.UpEndpoint : trimSpec.DownEndpoint);
                if (move.Type == TrimType.Roll) { vpx.RollTarget = target; vpx.RollHeld = 2; } else { vpx.PitchTarget = target; vpx.PitchHeld = 2; }
            }
            else if (request is FlapMoveMessage flap)
            {
                vpx.FlapHeld = vpx.Flaps.Type == FlapType.Position ? int.MaxValue : 2;
                vpx.FlapTarget = vpx.Move(CircuitId.Flaps, flap.Power, flap.Direction == FlapDirection.Up ? vpx.Flaps.UpEndpoint : vpx.Flaps.DownEndpoint);
            }
            else if (request is WigWagModeMessage mode) vpx.WigWagMode = mode.WigWagMode;
            else if (request is DeviceClearMessage clear) { if (Vpx.IsCircuit(clear.Id)) vpx.Circuits[(int)clear.Id].Fault = FaultCode.None; }
            else if (request is SoftwareUpdateMessage)
            {
                // the control unit's bootloader takes over this connection
                if (request.Destination == EndPointType.ControlUnit) _bootloader = vpx.Bootloader = true;
            }
            else if (request is PinControlMessage pin)
            {
                int port = (int)pin.Port, bit = 1 << pin.Pin;
                if (port < vpx.PortBits.Length) vpx.PortBits[port] = (byte)(pin.Power ? vpx.PortBits[port] | bit : vpx.PortBits[port] & ~bit);
            }
            else if (request is PinShortMessage pinShort) shortTest(request, pinShort.Port, pinShort.Pin, 4, count);
            else if (request is TrimShortMessage trimShort) shortTest(request, trimShort.Port, trimShort.Pin, 4, count);
            else if (request is FlapShortMessage flapShort) shortTest(request, flapShort.Port, flapShort.Pin, 3, count);
            else if (request is StarterShortMessage starterShort) shortTest(request, starterShort.Port, starterShort.Pin, 3, count);
            else if (request is BatteryContactorShortMessage batteryShort) shortTest(request, batteryShort.Port, batteryShort.Pin, 3, count);
            else if (request is ExternalDataMessage external)
            {
                // the VP-X relays the external data it is sent
                vpx.ExternalData = external;
                reply(external, 0);
            }
        }

        // A short test: the request's fields, then the current (mA, little endian) and pass/fail.
        void shortTest(IMessage request, McuPort port, byte pin, int fields, int count)
        {
            bool shorted = _vpx.Options.ShortedPins.Contains(port + ":" + pin);
            var data = new byte[request.Length];
            Array.Copy(request.getData(), data, fields);
            short current = (short)(shorted ? 2500 : 120);
            data[fields] = (byte)current;
            data[fields + 1] = (byte)(current >> 8);
            data[fields + 2] = (byte)(shorted ? 0 : 1);
            replyRaw(request, data, count);
        }

        // A frame with the template's header and this data (the short-test replies carry more than getData).
        void replyRaw(IMessage template, byte[] data, int count)
        {
            template.Count = count;
            template.Destination = EndPointType.Unknown;
            var frame = new byte[IMessage.HeaderLength + data.Length + 1];
            Array.Copy(template.getHeader(), frame, IMessage.HeaderLength);
            frame[IMessage.IndexDataLength] = (byte)data.Length;
            Array.Copy(data, 0, frame, IMessage.HeaderLength, data.Length);
            frame[frame.Length - 1] = IMessage.calcChecksum(frame);
            lock (_writeLock) _stream.Write(frame, 0, frame.Length);
        }

        // The AVR bootloader: one command ('i' 0x96 command length hop ...); false at the end of the stream.
        bool bootload()
        {
            int b = _stream.ReadByte();
            if (b < 0) return false;
            if (b != 'i' || _stream.ReadByte() != 0x96) return true;
            var head = new byte[3];
            readFully(head, 0, 3);
            int command = head[0], length = head[1];
            var vpx = _vpx;
            lock (vpx)
            {
                switch (command)
                {
                    case '!': readFully(new byte[6], 0, 6); write("!!!"); break;         // ports, checksum, footer
                    case 'Q': write("VP_AVRBOOT"); break;
                    case 'S': write(new byte[] { 0x01, 0x98, 0x1E }); break;               // ATmega2560, sig2 first
                    case 'V': write(new byte[] { 1, 0 }); break;
                    case 'E': for (int i = 0; i < vpx.Flash.Length; i++) vpx.Flash[i] = 0xFF; write("e"); break;
                    case 'P':
                    {
                        var address = new byte[2];
                        readFully(address, 0, 2);
                        int start = (address[0] | address[1] << 8) * 2;
                        var page = new byte[(length - 1) * 2];
                        readFully(page, 0, page.Length);
                        if (vpx.Options.CorruptPage) page[0] ^= 0xFF;
                        _wroteFlash = true;
                        Array.Copy(page, 0, vpx.Flash, start, Math.Min(page.Length, vpx.Flash.Length - start));
                        write("p");
                        break;
                    }
                    case 'R':
                    {
                        var args = new byte[4];
                        readFully(args, 0, 4);
                        int start = (args[0] | args[1] << 8) * 2, size = args[2] | args[3] << 8;
                        var block = new byte[size];
                        Array.Copy(vpx.Flash, start, block, 0, size);
                        write(block);
                        // flash written and read back whole: the new firmware runs from the next connect
                        if (_wroteFlash && !vpx.Options.CorruptPage) vpx.Updated();
                        break;
                    }
                    case 'X':
                        Console.WriteLine("bootloader reset");
                        _wroteFlash = false;
                        if (_bootloaderPort) return false;
                        // back to the application on this same line
                        _bootloader = false;
                        new Thread(sendStatus) { IsBackground = true }.Start();
                        break;
                }
            }
            return true;
        }

        void write(string text)
        {
            write(System.Text.Encoding.ASCII.GetBytes(text));
        }

        void write(byte[] bytes)
        {
            lock (_writeLock) _stream.Write(bytes, 0, bytes.Length);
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
            replyRaw(message, message.getData(), count);
        }

        void sendStatus()
        {
            try
            {
                while (_open && !_bootloader)
                {
                    lock (_vpx)
                    {
                        replyRaw(new TestStatusMessage(), testStatus(), 0);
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

        byte[] testStatus()
        {
            var data = new byte[TestStatusMessage.DataLength];
            Array.Copy(_vpx.PortBits, 0, data, 0, 11);     // what is driven
            Array.Copy(_vpx.PortBits, 0, data, 11, 11);    // and read back on the pins
            data[data.Length - 1] = 1;                     // serial loopback
            return data;
        }

        IMessage flapTrimStatus()
        {
            var vpx = _vpx;
            var data = new byte[FlapTrimStatusMessage.DataLength];
            FaultCode flapFault = vpx.Circuits[(int)CircuitId.Flaps].Fault, pitchFault = vpx.Circuits[(int)CircuitId.PitchTrim].Fault,
                rollFault = vpx.Circuits[(int)CircuitId.RollTrim].Fault;
            data[0] = (byte)((vpx.Flaps.Enabled ? 0x80 : 0) | (vpx.FlapTarget >= 0 ? 0x40 : 0) | (flapFault != FaultCode.None ? 0x20 : 0));
            data[1] = (byte)((vpx.PitchTrim.Enabled ? 0x80 : 0) | (vpx.PitchTarget >= 0 ? 0x40 : 0) | (pitchFault != FaultCode.None ? 0x20 : 0)
                           | (vpx.RollTrim.Enabled ? 0x10 : 0) | (vpx.RollTarget >= 0 ? 0x08 : 0) | (rollFault != FaultCode.None ? 0x04 : 0));
            data[5] = (byte)flapFault;
            data[6] = (byte)pitchFault;
            data[7] = (byte)rollFault;
            data[2] = (byte)vpx.FlapPosition;
            data[3] = (byte)vpx.PitchPosition;
            data[4] = (byte)vpx.RollPosition;
            data[8] = (byte)vpx.Flaps.UpEndpoint;
            data[9] = (byte)vpx.Flaps.DownEndpoint;
            data[10] = (byte)vpx.Flaps.MidPoint1;
            data[11] = (byte)vpx.Flaps.MidPoint2;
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
            Console.WriteLine("VP-X stand-in (hardware {0}, firmware {1}.{2}) on 127.0.0.1:{3}, bootloader on {4}",
                options.Hardware, options.Major, options.Minor, options.Port, Options.BootloaderPort);
            new Thread(() => listen(vpx, Options.BootloaderPort, true)) { IsBackground = true }.Start();
            listen(vpx, options.Port, false);
        }

        static void listen(Vpx vpx, int port, bool bootloader)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                Console.WriteLine("connected to {0}: {1}", port, client.Client.RemoteEndPoint);
                new Thread(new Session(vpx, client, bootloader).Run) { IsBackground = true }.Start();
            }
        }
    }
}
