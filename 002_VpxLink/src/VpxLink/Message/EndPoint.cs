/*
 * Wraps an EndPointType so endpoints compare by value: equal types mean equal endpoints, and the
 * hash is the enum's integer value, keeping hashing consistent with Equals.
 */
using System;

namespace VpxLink.Message
{	
    public class EndPoint
    {
        private EndPointType _type;

        public EndPoint()
        {
            // Every default-constructed endpoint is Unknown, so all of them are equal to each
            // other.
            _type = EndPointType.Unknown;
        }

        public EndPoint(EndPointType type)
        {
            _type = type;
        }

		public override bool Equals(Object rhs)
        {
			// A null argument fails the type test and returns false.
			if(!(rhs is EndPoint)) return false;
			
            if (_type == ((EndPoint)rhs)._type)
            {
                return true;
            }

            return false;
        }
		
		public override int GetHashCode()
		{
			return (int)_type;
		}

        public EndPointType Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
