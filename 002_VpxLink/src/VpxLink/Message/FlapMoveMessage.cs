/*
 * Encodes a flap command in two bytes, a power flag written as 1 or 0 and the direction enum cast
 * to a byte, and decodes the same layout.
 */
namespace VpxLink.Message
{
    public class FlapMoveMessage : IMessage
    {
		public const int DataLength = 2;
		
        private bool _power;
        private FlapDirection _direction;
		
		public FlapMoveMessage() 
            : base(FlapMoveMajor, FlapMoveMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
			_power = false;
			_direction = FlapDirection.Down;
		}
        
        public FlapMoveMessage(EndPointType destination, bool power, FlapDirection direction) 
			: base(FlapMoveMajor, FlapMoveMinor, destination)
        {
			_dataLength = DataLength;
			_power = power;
			_direction = direction;
        }
		
		public override byte[] getData()
		{
			byte[] data = new byte[DataLength];
			int index = 0;
			
			data[index++]= (byte)(_power ? 1 : 0);
			data[index++]= (byte)_direction;
			
			return data;
		}
		
		public override void setData(byte[] data)
		{
			// Null or wrong-length data is ignored, and the current power and direction are kept.
			if(data == null || data.Length != _dataLength)
				return;
			
			int index = 0;			
			
			// Only an exact 1 turns power on.
			_power = (data[index++] == 1);
			// Decoding maps a byte of 1 to Down and every other value to Up, whereas getData
			// writes the enum's own numeric value.
			_direction = ((data[index++]==1)?FlapDirection.Down: FlapDirection.Up);
		}

        public bool Power
        {
            get { return _power; }
            set { _power = value; }
        }

        public FlapDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
    }
}
