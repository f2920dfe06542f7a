namespace VpxLink.Message
{
	public class MessageFactory
    {
		private static void setHeader(IMessage msg, byte[] header)
		{
			msg.Count = header[4];
			msg.Source = (EndPointType)header[5];
			msg.Destination = (EndPointType)header[6];
		}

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

        public static IMessage buildDebugMessage(byte[] header, byte[] data)
        {
            DebugMessage msg = new DebugMessage();

            setHeader(msg, header);
			msg.setData(data);
            return msg;
        }

        public static IMessage buildSystemMessage(byte[] header, byte[] data)
        {
            if( header[IMessage.IndexMinor] == 0x00) {
                PingMessage msg = new PingMessage(); 
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if( header[IMessage.IndexMinor] == 0x01) {
                VersionMessage msg = new VersionMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if( header[IMessage.IndexMinor] == 0xfe) {
				DebugMessage msg = new DebugMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if( header[IMessage.IndexMinor] == 0x03) {
				EepromEraseMessage msg = new EepromEraseMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }

            return null;

        }

        public static IMessage buildDeviceMessage(byte[] header, byte[] data)
        {
            if (header[IMessage.IndexMinor] == 0x06) {
                IMessage msg = new SpecAckMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x00) {
                IMessage msg = new DeviceSpecMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x09) {
                IMessage msg = new DeviceEnableMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x07) {
                IMessage msg = new DeviceNameMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x08) {
                IMessage msg = new DeviceNameQueryMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if( header[IMessage.IndexMinor] == 0x01) {
                IMessage msg = new SystemSpecMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x04) {
                IMessage msg = new WigWagSpecMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x02) {
                IMessage msg = new TrimSpecMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x03) {
                IMessage msg = new FlapSpecMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x0A) {
                IMessage msg = new AdvancedSettingsMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }

            return null;
        }

        public static IMessage buildPowerMessage(byte[] header, byte[] data)
        {
            if (header[IMessage.IndexMinor] == 0x03) {
                WigWagModeMessage msg = new WigWagModeMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }

            return null;
        }

        public static IMessage buildStatusMessage(byte[] header, byte[] data)
        {
            if (header[IMessage.IndexMinor] == 0x01) {
                IMessage msg = new DeviceStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x02) {
                IMessage msg = new FlapTrimStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x03) {
                IMessage msg = new FaultStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x00) {
                IMessage msg = new SystemStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }

            return null;
        }

		public static IMessage buildExternalDataMessage(byte[] header, byte[] data)
        {
            if (header[IMessage.IndexMinor] == 0x00) {
                ExternalDataMessage msg = new ExternalDataMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }
            else if (header[IMessage.IndexMinor] == 0x03) {
                Vp200SystemStatusMessage msg = new Vp200SystemStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }
            return null;
        }

        public static IMessage buildTesterMessage(byte[] header, byte[] data)
        {
            if( header[IMessage.IndexMinor] == 0x02) {
                IMessage msg = new TestStatusMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x03) {
                IMessage msg = new PinShortMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x04) {
                IMessage msg = new TrimShortMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x05) {
                IMessage msg = new FlapShortMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x07) {
                IMessage msg = new StarterShortMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            } else if (header[IMessage.IndexMinor] == 0x06) {
                IMessage msg = new BatteryContactorShortMessage();
                setHeader(msg, header);
                msg.setData(data);
                return msg;
            }

            return null;
        }
    }
}
