/*
 * Serializes a 16-byte advanced settings message. Byte 0 carries the query flag and byte 1 packs
 * four flap options into its upper four bits; the remaining bytes stay zero. The flag properties
 * read and write bits 4 to 7 of a BitArray, and getData builds the same byte by OR-ing masks, so
 * the two views agree.
 */
using System.Collections;

namespace VpxLink.Message
{
    public class AdvancedSettingsMessage : IMessage
    {
        public const int DataLength = 16;

        private bool _query;

        /// <summary>
        /// The bit positions match the masks in getData because BitArray numbers bits from the
        /// least significant bit of each byte, so bit 4 is 0x10 and bit 7 is 0x80.
        /// </summary>
        private BitArray _flapFlags = new BitArray(8);

        private byte[] reserved = new byte[14];

        public AdvancedSettingsMessage() :
            base(AdvancedSettingsMajor, AdvancedSettingsMinor, EndPointType.Unknown)
        {
            _dataLength = AdvancedSettingsMessage.DataLength;
            _query = false;
        }

        public AdvancedSettingsMessage(EndPointType destination, bool query, bool continuousFlaps, bool flapReflex, bool flapSlowRetract, bool highRpm) :
            base(AdvancedSettingsMajor, AdvancedSettingsMinor, destination)
        {
            _dataLength = AdvancedSettingsMessage.DataLength;
            _query = query;

            ContinuousFlaps = continuousFlaps;
            FlapReflex = flapReflex;
            FlapSlowRetract = flapSlowRetract;
            FlapSlowRetractHighRpm = highRpm;
        }



        public bool ContinuousFlaps
        {
            get { return _flapFlags[4]; }
            set { _flapFlags.Set(4, value); }
        }

        public bool FlapReflex
        {
            get { return _flapFlags[5]; }
            set { _flapFlags.Set(5, value); }
        }

        public bool FlapSlowRetract
        {
            get { return _flapFlags[7]; }
            set { _flapFlags.Set(7, value); }
        }

        public bool FlapSlowRetractHighRpm
        {
            get { return _flapFlags[6]; }
            set { _flapFlags.Set(6, value); }
        }

        public bool Query
        {
            get { return _query; }
            set { _query = value; }
        }

        public override byte[] getData()
        {
            byte flags = 0x00;

            if (ContinuousFlaps) flags |= 0x10;
            if (FlapReflex) flags |= 0x20;
            if (FlapSlowRetract) flags |= 0x80;
            if (FlapSlowRetractHighRpm) flags |= 0x40;


            byte[] data = new byte[AdvancedSettingsMessage.DataLength];
            // Example: Query set with ContinuousFlaps and FlapSlowRetract gives data[0] = 1 and
            // data[1] = 0x10 | 0x80 = 0x90.
            data[0] = (byte)((_query) ? 1 : 0);
            data[1] = (byte)flags;

            return data;
        }

        public override void setData(byte[] data)
        {
            // Null or any length other than 16 is ignored and the current values are kept; only
            // the first two bytes are read.
            if (data == null || data.Length != _dataLength)
                return;

            int index = 0;

            // Only an exact 1 counts as a query; any other value clears it.
            _query = (data[index++] == 1);

            byte[] flagsByte = new byte[1];
            flagsByte[0] = data[index++];
            // The array is rebuilt from the received byte, so all eight bits are kept, though
            // getData only writes the four named flags.
            _flapFlags = new BitArray(flagsByte);
        }
    }
}
