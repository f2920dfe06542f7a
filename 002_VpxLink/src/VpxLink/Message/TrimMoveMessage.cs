/*
 * Carries a trim movement command as a three-byte payload of axis, power flag and direction, sent
 * under the TrimMove major and minor codes passed to the base class. getData writes these bytes
 * and setData reads them in the same order.
 */
using System;

namespace VpxLink.Message
{
    public class TrimMoveMessage : IMessage
    {		
		public const int DataLength = 3;
					
        private TrimType _type;
        private bool _power;
        private TrimDirection _direction;
		
		/// <summary>
		/// Defaults to Pitch, power off, Down and an Unknown destination. _dataLength is set so
		/// that setData accepts three-byte arrays.
		/// </summary>
		public TrimMoveMessage() : base(TrimMoveMajor, TrimMoveMinor, EndPointType.Unknown)
		{
			_dataLength = DataLength;
			_type = TrimType.Pitch;
			_power = false;
			_direction = TrimDirection.Down;
		}
        
        public TrimMoveMessage(EndPointType destination, TrimType type, bool power, TrimDirection direction) 
			: base(TrimMoveMajor, TrimMoveMinor, destination)
        {			
			_dataLength = DataLength;
			_type = type;
			_power = power;
			_direction = direction;			
        }
		
		public override byte[] getData()
		{
			byte[] data = new byte[DataLength];
			int index = 0;
			
			// Any type other than Roll is encoded as 0.
			data[index++]= (byte)(_type == TrimType.Roll ? 1 : 0);
			data[index++]= (byte)(_power == true ? 1 : 0);
			data[index++]= (byte)_direction;
			
			return data;
		}
		
		public override void setData(byte[] data)
		{
			// Null or wrong-length input is ignored, leaving the current fields unchanged instead
			// of throwing.
			if(data == null || data.Length != _dataLength)
				return;
			
			int index = 0;			
			_type = (TrimType)data[index++];
			
			// Only the byte 1 means power on, so a value such as 2 reads as off.
			_power = (data[index++] == 1);
			// Zero reads as Down and any nonzero byte reads as Up.
			_direction = ((data[index++]==0)?TrimDirection.Down: TrimDirection.Up);
		}
		
        public TrimType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public bool Power
        {
            get { return _power; }
            set { _power = value; }
        }

        public TrimDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
    }
}
