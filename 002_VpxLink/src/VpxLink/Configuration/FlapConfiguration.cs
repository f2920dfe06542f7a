/*
 * Holds one flap setup as a mutable set of properties, each a plain get/set over a private field.
 * Nothing is validated, so every value starts at its default (zero, false, the zero-valued
 * FlapType) until a caller assigns it. Any int or float is accepted as given.
 */
namespace VpxLink.Configuration
{
    public class FlapConfiguration
    {
        private FlapType _type;
        private bool _enabled;
        private bool _reversePolarity;

        /// <summary>
        /// The position settings are independent ints with no range or ordering check between them,
        /// so code that reads them cannot assume UpEndpoint, DownEndpoint and the mid points are
        /// ordered or distinct.
        /// </summary>
        private int _upEndpoint;
        private int _downEndpoint;
        private int _midPoint1;
        private int _midPoint2;
        private int _breaker;
        private int _maxSpeed;
        private int _overspeedPosition;
        private float _endDuration;

        public FlapConfiguration()
        { }

        public FlapType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public bool ReversePolarity
        {
            get { return _reversePolarity; }
            set { _reversePolarity = value; }
        }

        public int UpEndpoint
        {
            get { return _upEndpoint; }
            set { _upEndpoint = value; }
        }

        public int DownEndpoint
        {
            get { return _downEndpoint; }
            set { _downEndpoint = value; }
        }

        public int MidPoint1
        {
            get { return _midPoint1; }
            set { _midPoint1 = value; }
        }

        public int MidPoint2
        {
            get { return _midPoint2; }
            set { _midPoint2 = value; }
        }

        /// <summary>
        /// BreakerValue is backed by _breaker, so look for both names when tracing where it is read
        /// or set.
        /// </summary>
        public int BreakerValue
        {
            get { return _breaker; }
            set { _breaker = value; }
        }

        public int MaxSpeed
        { get { return _maxSpeed; } set { _maxSpeed = value; } }

        public int OverspeedPosition
        { get { return _overspeedPosition; } set { _overspeedPosition = value; } }

        public float EndDuration
        { get { return _endDuration; } set { _endDuration = value; } }
    }
}
