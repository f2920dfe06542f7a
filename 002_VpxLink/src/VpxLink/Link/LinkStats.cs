/*
 * Holds five integer counters, one for each message kind named by its property, all starting at
 * zero; the class only stores them, and any counting is done by callers through the setters.
 */
namespace VpxLink.Link
{
	public class LinkStats
	{
		public LinkStats()
		{
		}

		public int NumSystemStatusMessages { get { return _numSystemStatusMessages; } set { _numSystemStatusMessages = value; } }
		public int NumFlapTrimStatusMessages { get { return _numFlapTrimStatusMessages; } set { _numFlapTrimStatusMessages = value; } }
		public int NumDeviceStatusMessages { get { return _numDeviceStatusMessages; } set { _numDeviceStatusMessages = value; } }
		public int NumFaultStatusMessages { get { return _numFaultStatusMessages; } set { _numFaultStatusMessages = value; } }
		public int NumPingMessages { get { return _numPingMessages; } set { _numPingMessages = value; } }

		private int _numSystemStatusMessages;
		private int _numFlapTrimStatusMessages;
		private int _numDeviceStatusMessages;
		private int _numFaultStatusMessages;
		private int _numPingMessages;
	}
}
