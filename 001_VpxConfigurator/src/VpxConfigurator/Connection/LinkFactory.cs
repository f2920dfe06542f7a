using System;
using VpxConfigurator.Log;
using VpxLink;
using VpxLink.Link;

namespace VpxConfigurator.Connection {
	public interface ILinkFactory {
		IVpxLink CreateLink(LinkType type);
		IVpxLink CreateLink(LinkType type, String port);
	}
}

namespace VpxConfigurator.Connection {
	/// <summary>
	/// Creates the link for a connection type: Ethernet and Serial links speak the VP-X message
	/// protocol over their port, Mock is the simulated VP-X.
	/// </summary>
	public class LinkFactory : ILinkFactory {
		public const int VpxPort = 11000;

		public IVpxLink CreateLink(LinkType type) {
			return CreateLink(type, null);
		}

		public IVpxLink CreateLink(LinkType type, String port) {
			switch (type) {
				case LinkType.Ethernet:
					return new VpxLink.Link.VpxLink(new MessageLink(new VpxLink.Port.EthernetPort(IpAddress.VPX, VpxPort)));
				case LinkType.Serial:
					return new VpxLink.Link.VpxLink(new MessageLink(new VpxLink.Port.SerialPort(port)));
				case LinkType.Mock:
					return new VpxLinkMock();
				default:
					return null;
			}
		}
	}

	/// <summary>
	/// A connection type offered to the user.
	/// </summary>
	public class LinkDescriptor {
		public LinkDescriptor(LinkType type) {
			Type = type;
		}

		public LinkType Type { get; private set; }
	}
}
