/*
 * Pairs a circuit id with a fault code. A CircuitFault built without arguments starts as
 * CircuitId.Unknown with FaultCode.None, and both values stay settable.
 */
namespace VpxLink.Message
{
	public class CircuitFault
	{
		private CircuitId _id;
		private FaultCode _code;

		public CircuitFault()
		{
			_id = CircuitId.Unknown;
			_code = FaultCode.None;
		}

		public CircuitFault( CircuitId id, FaultCode code)
		{
		    _id = id;
		    _code = code;
		}

        public CircuitId CircuitId
        {
            get { return _id; }
            set { _id = value; }
        }

        public FaultCode Code
        {
            get { return _code; }
            set { _code = value; }
        }
    }
}
