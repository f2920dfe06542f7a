using System;

namespace VpxLink.Message
{
    public class ConfigSpecEnableMessage : IMessage
    {
        public const int DataLength = 1;
        private Boolean _enable;
        public Boolean Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        public ConfigSpecEnableMessage()
            : base(ConfigSpecEnableMajor, ConfigSpecEnableMinor, EndPointType.Unknown)
        {
            _dataLength = DataLength;
            _enable = false;

        }

        public ConfigSpecEnableMessage(EndPointType destination, Boolean Enable) :
            base(ConfigSpecEnableMajor, ConfigSpecEnableMinor, destination)
        {
            _dataLength = DataLength;
            _enable = Enable;
        }

        public override byte[] getData()
        {
            int bool_int;

            if (_enable) bool_int = 1;
            else bool_int = 0;

            byte[] data = new byte[DataLength];
            data[0] = (byte)bool_int;

            return data;
        }

        public override void setData(byte[] data)
        {
            if (data == null || data.Length != _dataLength)
                return;
            byte bool_byte = data[0];
            if (bool_byte == 0)
                _enable = false;

            else _enable = true;
        }
    }
}
