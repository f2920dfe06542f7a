/*
 * Turns a received header and payload into the matching message object. buildMessage reads the
 * major code at header index 2 to choose a group builder, and each group builder reads the minor
 * code at index 3 to choose the class. The new message takes its major and minor from its own
 * constructor, its count, source and destination from the header via setHeader, and its fields
 * from setData. In the shown classes, setData ignores a payload of the wrong size. Any code pair
 * with no branch returns null, so callers must check for it.
 */
namespace VpxLink.Message
{
	public class MessageFactory
    {
		/// <summary>
		/// Copies only count, source and destination. The header's data-length byte is not read
		/// here, so a message's Length comes from its own constructor or setData.
		/// </summary>
		private static void setHeader(IMessage msg, byte[] header)
		{
			msg.Count = header[IMessage.IndexCount];
			msg.Source = (EndPointType)header[IMessage.IndexSource];
			msg.Destination = (EndPointType)header[IMessage.IndexDestintation];
		}

		/// <summary>
		/// Needs a header of at least 7 bytes, because setHeader reads index 6. A header whose byte
		/// 2 is 0x12 and byte 3 is 0x02 goes to buildStatusMessage and yields a
		/// FlapTrimStatusMessage; major 0x14 (FaultGroup) has no branch and yields null.
		/// </summary>
		public static IMessage buildMessage(byte[] header, byte[] data)
        {
            if( header[IMessage.IndexMajor] == IMessage.SystemGroup) {
                return buildSystemMessage(header, data);
            } else if (header[IMessage.IndexMajor] == IMessage.DeviceGroup) {
                return buildDeviceMessage(header, data);
            } else if (header[IMessage.IndexMajor] == IMessage.PowerGroup) {
                return buildPowerMessage(header, data);
            } else if (header[IMessage.IndexMajor] == IMessage.StatusGroup) {
                return buildStatusMessage(header, data);
            } else if (header[IMessage.IndexMajor] == IMessage.DataGroup) {
				return buildExternalDataMessage(header, data);
            } else if (header[IMessage.IndexMajor] == IMessage.TesterGroup) {
                return buildTesterMessage(header, data);
            }

            return null;
        }

        /// <summary>
        /// buildMessage never routes here; log messages in the system group are built as
        /// DebugMessage by buildSystemMessage instead.
        /// </summary>
        public static IMessage buildDebugMessage(byte[] header, byte[] data)
        {
            DebugMessage msg = new DebugMessage();

            setHeader(msg, header);
			msg.setData(data);
            return msg;
        }

        public static IMessage buildSystemMessage(byte[] header, byte[] data)
        {
            // Handles the ping, version, log and EEPROM-erase minors; the software update (0x02),
            // debug (0xFF) and reboot (0xFD) minors return null.
            if( header[IMessage.IndexMinor] == IMessage.PingMinor) {
                PingMessage msg = new PingMessage(); 
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if( header[IMessage.IndexMinor] == IMessage.VersionMessageMinor) {
                VersionMessage msg = new VersionMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if( header[IMessage.IndexMinor] == IMessage.LogMinor) {
				DebugMessage msg = new DebugMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if( header[IMessage.IndexMinor] == IMessage.EepromEraseMinor) {
				EepromEraseMessage msg = new EepromEraseMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }

            return null;

        }

        public static IMessage buildDeviceMessage(byte[] header, byte[] data)
        {
            // Builds spec acknowledgements, the device, system, wig-wag, trim and flap specs,
            // names, name queries, enable and advanced settings. The spec query (0x05) and
            // config-spec-enable (0x0B) minors return null.
            if (header[IMessage.IndexMinor] == IMessage.SpecAckMinor) {
                IMessage msg = new SpecAckMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.DeviceSpecMinor) {
                IMessage msg = new DeviceSpecMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.DeviceEnableMinor) {
                IMessage msg = new DeviceEnableMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.DeviceNameMinor) {
                IMessage msg = new DeviceNameMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.DeviceNameQueryMinor) {
                IMessage msg = new DeviceNameQueryMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if( header[IMessage.IndexMinor] == IMessage.SystemSpecMinor) {
                IMessage msg = new SystemSpecMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.WigWagSpecMinor) {
                IMessage msg = new WigWagSpecMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.TrimSpecMinor) {
                IMessage msg = new TrimSpecMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.FlapSpecMinor) {
                IMessage msg = new FlapSpecMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.AdvancedSettingsMinor) {
                IMessage msg = new AdvancedSettingsMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }

            return null;
        }

        public static IMessage buildPowerMessage(byte[] header, byte[] data)
        {
            // Only wig-wag mode is built from the power group; the device power, trim move and
            // flap move minors return null.
            if (header[IMessage.IndexMinor] == IMessage.WigWagModeMinor) {
                WigWagModeMessage msg = new WigWagModeMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }

            return null;
        }

        public static IMessage buildStatusMessage(byte[] header, byte[] data)
        {
            // All four status minors have a branch: system 0x00, device 0x01, flap/trim 0x02 and
            // fault 0x03.
            if (header[IMessage.IndexMinor] == IMessage.DeviceStatusMinor) {
                IMessage msg = new DeviceStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.FlapTrimStatusMinor) {
                // Its fields stay zeroed unless the payload is exactly 18 bytes.
                IMessage msg = new FlapTrimStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.FaultStatusMinor) {
                IMessage msg = new FaultStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.SystemStatusMinor) {
                IMessage msg = new SystemStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }

            return null;
        }

		public static IMessage buildExternalDataMessage(byte[] header, byte[] data)
        {
            // Data-group minors 0x00 and 0x03 are built; any other minor returns null.
            if (header[IMessage.IndexMinor] == IMessage.ExtDataMinor) {
                ExternalDataMessage msg = new ExternalDataMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }
            else if (header[IMessage.IndexMinor] == IMessage.Vp200SystemStatusMinor) {
                Vp200SystemStatusMessage msg = new Vp200SystemStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }
            return null;
        }

        public static IMessage buildTesterMessage(byte[] header, byte[] data)
        {
            // Tester minors 0x02 through 0x07 are built; test control (0x00) and pin control
            // (0x01) return null.
            if( header[IMessage.IndexMinor] == IMessage.TestStatusMinor) {
                IMessage msg = new TestStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.TestPinShortMinor) {
                IMessage msg = new PinShortMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.TestTrimShortMinor) {
                // The payload must be exactly 7 bytes, or the fields stay at their defaults.
                IMessage msg = new TrimShortMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.TestFlapShortMinor) {
                IMessage msg = new FlapShortMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.TestStarterShortMinor) {
                IMessage msg = new StarterShortMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == IMessage.TestBatteryContactorShortMinor) {
                IMessage msg = new BatteryContactorShortMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }

            return null;
        }
    }
}
