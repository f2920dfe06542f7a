/*
 * Defines a four-byte message payload describing one circuit: its id, a breaker value, the switch
 * assigned to it and a current-fault flag, each one byte at the offset the enum names. getData and
 * setData convert between the properties and that layout.
 */
using System;

namespace VpxLink.Message
{
    public enum DeviceSpecMessageOffset
    {
        CircuitId = 0,
        BreakerValue = 1,
        SWitchId = 2,
        CurrentFault = 3
    }

    /// <summary>
    /// Device Specification Message
    /// This class defines the custom message used by the Pilot Console to 
    /// send device update information.
    /// </summary>
    public class DeviceSpecMessage : IMessage
    {
        /// <summary>
        /// getData's buffer size and the length setData accepts both come from this count, so it
        /// must equal the number of offsets in DeviceSpecMessageOffset.
        /// </summary>
        public const int DataLength = 4;
        private const byte ProtocolId = 0;
        private CircuitId _circuitId;
        private int _breakerValue;
        private SwitchId _switchId;
        private bool _currentFault;

        /// <summary>
        /// Defaults: Flaps, breaker value 2, switch AlwaysOff, no fault.
        /// </summary>
        public DeviceSpecMessage()
            : base(DeviceSpecMajor, ProtocolId, EndPointType.Unknown)
        {
            _dataLength = DataLength;
            _circuitId = CircuitId.Flaps;
            _breakerValue = 2;
            _switchId = SwitchId.AlwaysOff;
            _currentFault = false;
        }

        public DeviceSpecMessage(EndPointType destination,
            CircuitId circuitId,
            int breakerValue,
            SwitchId switchValue,
            bool currentFault)
            : base(DeviceSpecMajor, ProtocolId, destination)
        {
            _dataLength = DataLength;
            _circuitId = circuitId;
            _breakerValue = breakerValue;
            _switchId = switchValue;
            _currentFault = currentFault;
        }

        public CircuitId CircuitId
        {
            get { return _circuitId; }
            set { _circuitId = value; }
        }

        public int BreakerValue
        {
            get { return _breakerValue; }
            set { _breakerValue = value; }
        }

        public SwitchId SwitchId
        {
            get { return _switchId; }
            set { _switchId = value; }
        }

        public bool CurrentFault
        {
            get { return _currentFault; }
            set { _currentFault = value; }
        }

        /// <summary>
        /// BreakerValue is cast to a byte, so only 0 to 255 survive unchanged; 300 would be sent as
        /// 44.
        /// </summary>
        public override byte[] getData()
        {
            byte[] data = new byte[DataLength];

            data[(int)DeviceSpecMessageOffset.CircuitId] = (byte)CircuitId;
            data[(int)DeviceSpecMessageOffset.BreakerValue] = (byte)BreakerValue;
            data[(int)DeviceSpecMessageOffset.SWitchId] = (byte)SwitchId;
            data[(int)DeviceSpecMessageOffset.CurrentFault] = (byte)(CurrentFault ? 1 : 0);

            return data;
        }

        /// <summary>
        /// Arrays that are null or not exactly four bytes are ignored. The breaker byte is read
        /// unsigned, 0 to 255, and only a fault byte of exactly 1 sets CurrentFault.
        /// </summary>
        public override void setData(byte[] data)
        {
            if (data == null) return;

            int iLength = data.Length;
            if (iLength != _dataLength) return;

            CircuitId = (CircuitId)data[(int)DeviceSpecMessageOffset.CircuitId];
            BreakerValue = data[(int)DeviceSpecMessageOffset.BreakerValue];
            SwitchId = (SwitchId)data[(int)DeviceSpecMessageOffset.SWitchId];
            CurrentFault = (int)data[(int)DeviceSpecMessageOffset.CurrentFault] == 1 ? true : false;
        }
    }
}
