/*
 * Keeps the application's single current VP-X connection. Connect builds a new VpxConnection over
 * the shared LinkFactory, then stores and returns it. Disconnect closes it only if it is the
 * stored one, and Connection and Connected read that stored state. Callers that go through the
 * lazily created Instance all see the same connection.
 */
using System;
using System.Collections.Generic;
using VpxConfigurator.Log;
using VpxLink.Link;

namespace VpxConfigurator.Connection {

	public class ConnectionManager {
		#region private members

		private static ConnectionManager _instance;
		/// <summary>
		/// Null whenever no connection is established; set by a successful Connect, and cleared by
		/// a failed Connect or by a matching Disconnect.
		/// </summary>
		private VpxConnection _connection;

		#endregion

		#region public members

		public static ConnectionManager Instance {
			get {
				if (_instance == null) {
					_instance = new ConnectionManager();
				}
				return _instance;
			}
		}

		private LinkFactory _linkFactory = new LinkFactory();
		public ConnectionManager() { }

		/// <summary>
		/// Only Ethernet is offered here, even though LinkType also has Serial and Mock.
		/// </summary>
		public List<LinkDescriptor> GetAvailableConnections() {
			List<LinkDescriptor> result = new List<LinkDescriptor>();
			result.Add(new LinkDescriptor(LinkType.Ethernet));
			return result;
		}

		public VpxConnection Connect(LinkType linkType) {
			string message = "attempting to establish " + linkType + " connection";
			Logger.Log(LogLevel.INFO, message);
			try {
				_connection = new VpxConnection(_linkFactory);
				_connection.Connect(linkType);
				message = linkType + " connection established";
				Logger.Log(LogLevel.INFO, message);
				return _connection;
			} catch (Exception ex) {
				Logger.Log(LogLevel.ERROR, ex.ToString());
				System.Console.WriteLine(ex.StackTrace);
				// Cleared before rethrowing so that Connected and Connection report no connection
				// after a failed attempt.
				_connection = null;
				throw ex;
			}
		}

		public VpxConnection Connect(LinkType linkType, string port) {
			string message = "attempting to establish " + linkType + " connection";
			Logger.Log(LogLevel.INFO, message);
			try {
				_connection = new VpxConnection(_linkFactory);
				_connection.Connect(linkType, port);
				message = linkType + " connection established";
				Logger.Log(LogLevel.INFO, message);
				return _connection;
			} catch (Exception ex) {
				Logger.Log(LogLevel.ERROR, ex.ToString());
				_connection = null;
				throw ex;
			}
		}

		public void Disconnect(VpxConnection connection) {
			string message = "attempting to disconnect";
			Logger.Log(LogLevel.INFO, message);
			if (_connection == null) {
				throw new InvalidOperationException("not connected");
			}
			// A connection other than the stored one is left open, and the method still logs
			// completion without raising an error.
			if (_connection == connection) {
				_connection.Disconnect();
				_connection = null;
			}
			message = "disconnect complete";
			Logger.Log(LogLevel.INFO, message);
		}

		public VpxConnection Connection() {
			if (_connection == null) {
				throw new InvalidOperationException("not connected");
			}
			return _connection;
		}

		public bool Connected() {
			return (_connection != null && _connection.Connected());
		}

		#endregion
	}

}
