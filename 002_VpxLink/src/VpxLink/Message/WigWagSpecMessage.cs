/*
 * Holds the wig-wag settings as a 4-byte payload: two circuit ids, a warm-up period and a speed,
 * written and read in that order. A message built without arguments starts with no circuits, a
 * warm-up of 5 and a speed of 0.
 */
namespace VpxLink.Message
{
	public class WigWagSpecMessage : IMessage
	{
		public const int DataLength = 4;

		//power center device #
		private CircuitId _device1;
		private CircuitId _device2;
		private int _warmUpPeriod;
		private int _speed;

		public WigWagSpecMessage() : base( WigWagSpecMajor, WigWagSpecMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
		    _device1 = CircuitId.NoCircuit;
		    _device2 = CircuitId.NoCircuit;
		    _warmUpPeriod = 5;
			_speed = 0;
		}

		public WigWagSpecMessage( EndPointType destination, CircuitId device1, CircuitId device2, int warmUpPeriod, int speed) : base( WigWagSpecMajor, WigWagSpecMinor, destination)
	    {
			_dataLength = DataLength;
			_device1 = device1;
			_device2 = device2;
			_warmUpPeriod = warmUpPeriod;
			_speed = speed;
		}

        public override byte[] getData()
        {
            byte[] data = new byte[DataLength];

            int i = 0;
			data[i++] = (byte)_device1;
			data[i++] = (byte)_device2;
			// Each value is cast to byte, so anything above 255 keeps only its low 8 bits; for
			// example, 300 is sent as 44.
			data[i++] = (byte)_warmUpPeriod;
			data[i++] = (byte)_speed;

            return data;
        }

        public override void setData(byte[] data)
        {
            // A null or non-4-byte payload is ignored, and the previous values stay.
            if (data == null || data.Length != _dataLength)
                return;

            int i = 0;

			_device1 = (CircuitId)data[i++];
			_device2 = (CircuitId)data[i++];
			_warmUpPeriod = data[i++];
			_speed = data[i++];
        }

		public CircuitId Device1
		{
			get { return _device1; }
			set { _device1 = value; }
		}

		public CircuitId Device2
		{
			get { return _device2; }
			set { _device2 = value; }
		}

		public int WarmUpPeriod
		{
			get { return _warmUpPeriod; }
			set { _warmUpPeriod = value; }
		}

		public int Speed
		{
			get { return _speed;}
			set { _speed = value;}
		}
	}
}
