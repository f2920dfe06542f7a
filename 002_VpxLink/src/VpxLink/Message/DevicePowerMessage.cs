/*
 * Defines the two-byte payload of a message that turns power to one circuit on or off: the circuit
 * id at offset 0 and an on flag at offset 1, with the offsets named by the enum.
 */
using System;

namespace VpxLink.Message
{
    public enum DevicePowerMessageOffset
    {
        CircuitId = 0,
        Power = 1
    }

    /// <summary>
    /// Device Power Message
    /// This class defines the custom message used by the Pilot Console to 
    /// fully enable or disable the power to a particular device.
    /// </summary>
    public class DevicePowerMessage : IMessage
    {
        private const byte ProtocolId = 0;
        private CircuitId _circuitId;
        private bool _on;

        /// <summary>
        /// Defaults to Flaps, power off and an unknown destination.
        /// </summary>
        public DevicePowerMessage()
            : base(DevicePowerMajor, ProtocolId, EndPointType.Unknown)
        {
            _circuitId = CircuitId.Flaps;
            _on = false;
            _dataLength = 2;
        }

        public DevicePowerMessage(EndPointType destination,
            CircuitId circuitId,
            bool on)
            : base(DevicePowerMajor, ProtocolId, destination)
        {
            _circuitId = circuitId;
            _on = on;
            _dataLength = 2;
        }

        public CircuitId CircuitId
        {
            get { return _circuitId; }
            set { _circuitId = value; }
        }

        public bool On
        {
            get { return _on; }
            set { _on = value; }
        }

        public override byte[] getData()
        {
            byte[] data = new byte[2];

            data[(int)DevicePowerMessageOffset.CircuitId] = (byte)CircuitId;
            data[(int)DevicePowerMessageOffset.Power] = (byte)(On ? 1 : 0);

            return data;
        }

        /// <summary>
        /// A null or wrongly sized array is ignored and leaves the fields unchanged. Only a power
        /// byte of exactly 1 reads as on; 2 or 255 read as off.
        /// </summary>
        public override void setData(byte[] data)
        {
            if (data == null) return;

            int iLength = data.Length;
            if (iLength != _dataLength) return;

            CircuitId = (CircuitId)data[(int)DevicePowerMessageOffset.CircuitId];
            On = (int)data[(int)DevicePowerMessageOffset.Power] == 1 ? true : false;
        }
    }
}
