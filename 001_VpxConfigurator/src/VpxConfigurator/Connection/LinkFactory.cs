using System;
using VpxConfigurator.Log;
using VpxLink.Link;

namespace VpxConfigurator.Connection {
	public interface ILinkFactory {
		IVpxLink CreateLink(LinkType type);
		IVpxLink CreateLink(LinkType type, String port);
	}
}
