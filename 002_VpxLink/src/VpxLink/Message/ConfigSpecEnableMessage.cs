/*
 * Carries a single enable flag as a one-byte message, written as 1 or 0 and read back so that any
 * nonzero byte means enabled.
 */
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

        /// <summary>
        /// Inside this constructor the parameter named Enable hides the property, so the assignment
        /// stores the argument value.
        /// </summary>
        public ConfigSpecEnableMessage(EndPointType destination, Boolean Enable) :
            base(ConfigSpecEnableMajor, ConfigSpecEnableMinor, destination)
        {
            _dataLength = DataLength;
            _enable = Enable;
        }

        public override byte[] getData()
        {
            int enableValue;

            if (_enable) enableValue = 1;
            else enableValue = 0;

            byte[] data = new byte[DataLength];
            data[0] = (byte)enableValue;

            return data;
        }

        public override void setData(byte[] data)
        {
            // Data of any length other than one byte is ignored and the previous flag is kept.
            if (data == null || data.Length != _dataLength)
                return;
            byte enableByte = data[0];
            if (enableByte == 0)
                _enable = false;

            else _enable = true;
        }
    }
}
