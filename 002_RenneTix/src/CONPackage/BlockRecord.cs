/*
 * Decodes a packed 32-bit block record into its fields by shifting and masking, and holds a
 * separate 24-bit current block number. The flag getter reads its four bytes as a big-endian
 * value, and every property decodes on each read rather than caching.
 */
using RenneTix.Conversions;

namespace RenneTix.CONPackage
{
    class BlockRecord
    {
        #region Properties

        public int BlocksFree
        {
            // This is bits 15 to 29 of the flags. For example, flags 0x00018000 shifted right by
            // 15 give 3, and masking keeps 3.
            get { return (int) (Flags >> 15) & 0x7FFF; }
        }

        private uint Flags
        {
            get { return (uint) (_flags[0] << 24 | _flags[1] << 16 | _flags[2] << 8 | _flags[3]); }
            set { _flags = ToByteArray.UInt32(value); }
        }

        public byte Index
        {
            get { return (byte) (Indicator & 0x01); }
        }

        private byte Indicator
        {
            // This is the top two bits of the first flag byte, so 0 to 3. Index keeps only its low
            // bit, which is bit 30 of the flags.
            get { return (byte) (_flags[0] >> 6); }
        }

        public uint NextBlock
        {
            get { return (uint) (_flags[1] << 16 | _flags[2] << 8 | _flags[3]); }
        }

        public uint CurrentBlock
        {
            get { return (uint) (_block[0] << 16 | _block[1] << 8 | _block[2]); }
            // Stores the value big-endian in three bytes and discards any bits above 24. For
            // example, 0x012345 becomes 01 23 45.
            set
            {
                _block[0] = (byte) ((value >> 16) & 0xFF);
                _block[1] = (byte) ((value >> 8) & 0xFF);
                _block[2] = (byte) (value & 0xFF);
            }
        }

        #endregion

        #region Constructors

        public BlockRecord()
        {
            _block = new byte[3];
            _flags = new byte[4];
        }

        public BlockRecord(uint flag)
        {
            _block = new byte[3];
            Flags = flag;
        }

        #endregion

        #region Fields

        private readonly byte[] _block;
        private byte[] _flags;

        #endregion
    }
}
