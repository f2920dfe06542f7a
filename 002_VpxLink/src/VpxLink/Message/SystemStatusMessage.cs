/*
 * Decodes and encodes the 12-byte status payload: three signed 16-bit readings sent high byte
 * first, a temperature byte, two bytes of switch states, a byte of miscellaneous flags, a byte of
 * fault flags and an error code byte. setData fills the private fields from a received payload,
 * and getData packs them back in the same order. The properties expose scaled readings and single
 * flag bits.
 */
using System;
using System.Collections;
using System.Text;

namespace VpxLink.Message
{
    /// <summary>
    /// System Status Message
    /// Sent by the Control Unit to the XBus Host on a regular basis.
    /// </summary>
    public class SystemStatusMessage : StatusMessage
    {
        public const int DataLength = 12;
        private const byte ProtocolId = 0;
        /// <summary>
        /// Bit positions within the misc flags byte, where 7 is the most significant bit; a byte of
        /// 0x80 sets only StarterActive.
        /// </summary>
        private const int StarterActiveBit = 7;
        private const int WigWagSteadyBit = 6;
        private const int SoftwareUpdateBit = 5;
        private const int WigWagActiveBit = 4;
        private const int FlapStartupCheckBit = 3;
        private const int PitchTrimStartupCheckBit = 2;
        private const int RollTrimStartupCheckBit = 1;

        /// <summary>
        /// Bit positions within the fault flags byte, numbered the same way: 0x01 sets only
        /// ExternalDataMissing.
        /// </summary>
        private const int CurrentOver48ABit = 7;
        private const int CurrentOver60ABit = 6;
        private const int StarterDeltaVoltageExceededBit = 5;
        private const int ControlUnitResetBit = 4;
        private const int DataIntegrityFailureBit = 3;
        private const int BusDeltaVoltageExceededBit = 2;
        private const int XBusCommFailureBit = 1;
        private const int ExternalDataMissingBit = 0;

        private int _systemCurrent;
        private int _mainBusVolts;
        private int _auxBatteryVolts;
        private int _cuTemp;
        /// <summary>
        /// Bit n is switch n. setData replaces this with a 16-bit array built from two payload
        /// bytes, whatever NumberOfSwitches is.
        /// </summary>
        private BitArray _switchState = new BitArray(Constants.NumberOfSwitches, false);
        private BitArray _miscFlags = new BitArray(8, false);
        private BitArray _faultFlags = new BitArray(8, false);
        private int _dataIntegrityErrorCode;

        public SystemStatusMessage() :
            base(SystemStatusMajor, ProtocolId, EndPointType.Unknown)
        {
            _dataLength = DataLength;
        }

        public override byte[] getData()
        {
            byte[] data = new byte[_dataLength];
            int i = 0;

            // BitConverter gives host byte order; reversing puts the high byte first on a
            // little-endian host, so 142 is sent as 0x00, 0x8E.
            byte[] singleData = BitConverter.GetBytes((Int16)_systemCurrent);
            Array.Reverse(singleData);
            data[i++] = singleData[0];
            data[i++] = singleData[1];

            singleData = BitConverter.GetBytes((Int16)_mainBusVolts);
            Array.Reverse(singleData);
            data[i++] = singleData[0];
            data[i++] = singleData[1];

            singleData = BitConverter.GetBytes((Int16)_auxBatteryVolts);
            Array.Reverse(singleData);
            data[i++] = singleData[0];
            data[i++] = singleData[1];

            data[i++] = (byte)_cuTemp;

            // The two-byte buffer from the readings is reused: CopyTo packs eight switch bits per
            // byte, with switch 0 in the low bit of the first byte.
            _switchState.CopyTo(singleData, 0);
            data[i++] = singleData[0];
            data[i++] = singleData[1];

            // One-byte buffer for each flag byte, packed the same way as the switches.
            byte[] singleByteArray = new byte[1];
            _miscFlags.CopyTo(singleByteArray, 0);
            data[i++] = singleByteArray[0];
            _faultFlags.CopyTo(singleByteArray, 0);
            data[i++] = singleByteArray[0];

            data[i++] = (byte)_dataIntegrityErrorCode;

            return data;
        }

        public override void setData(byte[] data)
        {
            if (data == null) return;

            int iLength = data.Length;
            if (iLength != _dataLength) return;

            int i = 0;
            // Each reading puts its two received bytes back into host order before ToInt16, the
            // reverse of getData; 0xFF, 0x9C decodes to -100 on a little-endian host.
            byte[] singleData = new byte[2];

            singleData[0] = data[i++];
            singleData[1] = data[i++];
            Array.Reverse(singleData);
            _systemCurrent = BitConverter.ToInt16(singleData, 0);

            singleData[0] = data[i++];
            singleData[1] = data[i++];
            Array.Reverse(singleData);
            _mainBusVolts = BitConverter.ToInt16(singleData, 0);

            singleData[0] = data[i++];
            singleData[1] = data[i++];
            Array.Reverse(singleData);
            _auxBatteryVolts = BitConverter.ToInt16(singleData, 0);

            // Temperature is one unsigned byte, 0 to 255, with no scaling.
            _cuTemp = data[i++];

            singleData[0] = data[i++];
            singleData[1] = data[i++];
            _switchState = new BitArray(singleData);

            // Each flag byte becomes an 8-bit array indexed by the bit constants above.
            _miscFlags = new BitArray(new byte[] { data[i++] });
            _faultFlags = new BitArray(new byte[] { data[i++] });
            _dataIntegrityErrorCode = data[i++];
        }

        /// <summary>
        /// Readings are carried in tenths: a raw value of 142 reads as 14.2.
        /// </summary>
        public float SystemCurrent
        {
            get { return ((float)_systemCurrent / 10); }
        }

        public float AuxBatteryVoltage
        {
            get { return ((float)_auxBatteryVolts / 10); }
        }

        public float MainBusVoltage
        {
            get { return ((float)_mainBusVolts / 10); }
        }

        public int InternalTemperature
        {
            get { return _cuTemp; }
        }

        public int DataIntegrityErrorCode
        {
            get { return _dataIntegrityErrorCode; }
        }

        /// <summary>
        /// Ids below zero or above the AlwaysOn value return false instead of throwing; other ids
        /// read the bit from the last decoded payload, all false before any setData.
        /// </summary>
        public bool isSwitchOn(int swtId)
        {
            if ((swtId < 0) || (swtId > (int)SwitchId.AlwaysOn))
                return false;
            else
                return _switchState.Get(swtId);
        }

        public bool StarterActive
        {
            get { return _miscFlags.Get(StarterActiveBit); }
        }
        public bool WigWagSteady
        {
            get { return _miscFlags.Get(WigWagSteadyBit); }
        }

        public bool SoftwareUpdate
        {
            get { return _miscFlags.Get(SoftwareUpdateBit); }
        }

        public bool WigWagActive
        {
            get { return _miscFlags.Get(WigWagActiveBit); }
        }

        public bool FlapStartupCheckFailed
        {
            get { return _miscFlags.Get(FlapStartupCheckBit); }
        }

        public bool PitchTrimStartupCheckFailed
        {
            get { return _miscFlags.Get(PitchTrimStartupCheckBit); }
        }

        public bool RollTrimStartupCheckFailed
        {
            get { return _miscFlags.Get(RollTrimStartupCheckBit); }
        }

        public bool CurrentOver48A
        {
            get { return _faultFlags.Get(CurrentOver48ABit); }
        }

        public bool CurrentOver60A
        {
            get { return _faultFlags.Get(CurrentOver60ABit); }
        }

        public bool StarterDeltaVoltageExceeded
        {
            get { return _faultFlags.Get(StarterDeltaVoltageExceededBit); }
        }

        public bool ControlUnitReset
        {
            get { return _faultFlags.Get(ControlUnitResetBit); }
        }

        public bool DataIntegrityFailure
        {
            get { return _faultFlags.Get(DataIntegrityFailureBit); }
        }

        public bool BusDeltaVoltageExceeded
        {
            get { return _faultFlags.Get(BusDeltaVoltageExceededBit); }
        }

        public bool XBusCommFailure
        {
            get { return _faultFlags.Get(XBusCommFailureBit); }
        }

        public bool ExternalDataMissing
        {
            get { return _faultFlags.Get(ExternalDataMissingBit); }
        }
    }

}
