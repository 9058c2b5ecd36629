/*
 * Reads the package's volume descriptor at fixed stream offsets, checks it, and turns logical
 * block numbers into physical block numbers and byte offsets for data blocks and for hash tables
 * at three tree levels. The constructor reads the header size to derive the base block, validates
 * the marker bytes and flag, then calls SetStructure. SetStructure fills _spaceBetween and _shift,
 * which every later block calculation and the block-count check depend on. Finally the constructor
 * trims the allocated block count to what the stream can hold. Blocks at or above 0x4C4B40 yield
 * the sentinel 0xFFFFFF instead of an address.
 */
using System;
using RenneTix.Conversions;

namespace RenneTix.CONPackage {
    /// <summary>
    /// Class to parse extra information within CON and LIVE packages
    /// </summary>
    public sealed class Descriptor {
        private readonly byte _baseByte;
        private byte _shift;
        private readonly uint _totalAllocatedBlockCount;
        private readonly uint[] _spaceBetween = new uint[3];
        private readonly byte[] _fileTableBlock = new byte[5];

        internal readonly BlockRecord TopRecord = new BlockRecord();

        internal Descriptor(Initialize package) {
            package.MainFileIo.Position = 0x340;
            var headerSize = package.MainFileIo.ReadInt32();
            // Rounds the header size up to a multiple of 0x1000 and keeps bits 12 to 15 as the
            // base block number. Example: 0xAD0E + 0xFFF = 0xBD0D, giving 0x0B.
            _baseByte = (byte) (((headerSize + 0xFFF) & 0xF000) >> 12);
            package.MainFileIo.Position = 0x379;
            if (package.MainFileIo.ReadUInt8() != 0x24)
                throw new Exception("Invalid STFS format");
            if (package.MainFileIo.ReadUInt8() != 0x00)
                throw new Exception("Invalid STFS format");
            var flag = (byte) (package.MainFileIo.ReadUInt8() & 3);
            // Bytes 0 and 1 are the little-endian file table block count, and bytes 2 to 4 are its
            // 24-bit block number, as read by the properties below.
            _fileTableBlock = package.MainFileIo.ReadBytes(5);
            package.MainFileIo.Position = 0x395;
            _totalAllocatedBlockCount = package.MainFileIo.ReadUInt32();
            var unallocatedBlockCount = package.MainFileIo.ReadUInt32();

            //finish up descriptor copy and choose structure type and blockrecord to use
            switch (_baseByte) {
                // Base 0x0A accepts flag 0 or 2 and gives Type1, while base 0x0B requires flag 1
                // and gives Type0; any other base is rejected.
                case 0x0A:
                    if (flag != 0 && flag != 2)
                        throw new Exception("Invalid STFS format");
                    SetStructure(Initialize.StructureType.Type1);
                    break;
                case 0x0B:
                    if (flag != 1)
                        throw new Exception("Invalid STFS format");
                    SetStructure(Initialize.StructureType.Type0);
                    break;
                default:
                    throw new Exception("Invalid STFS format");
            }

            // _spaceBetween[2] is only set by SetStructure in the switch above, so this check must
            // come after it.
            if (_totalAllocatedBlockCount > _spaceBetween[2])
                throw new Exception("Max Block Count Invalid");
            // Puts bit 1 of the flag at bit 30 and the unallocated count from bit 15 upward.
            TopRecord = new BlockRecord(((uint) ((flag >> 1) & 1) << 30) | (unallocatedBlockCount << 15));

            //resize filesize to normal amt as given by allocated block count
            for (var i = _totalAllocatedBlockCount; i > 0; i--) {
                _totalAllocatedBlockCount = i;
                if (GenerateDataOffset(i - 1) < package.MainFileIo.Length)
                    break;
            }
        }

        private long BlockToOffset(uint block) {
            try {
                // Block 6 with base byte 0x0B gives 0x6000 + 0xB000 = 0x11000.
                return (block*0x1000) + BaseBlock;
            } catch (Exception) {
                throw new Exception("Unknown Error!");
            }
        }

        /// <summary>
        /// Gets the base offset of the CON package
        /// </summary>
        internal long GenerateBaseOffset(uint block, Initialize.TreeLevel tree) {
            try {
                return BlockToOffset(GenerateHashBlock(block, tree));
            } catch {
                throw new Exception("Unknown error occurred");
            }
        }

        private uint GenerateDataBlock(uint block) {
            if (block >= 0x4C4B40)
                return 0xFFFFFF;

            try {
                // Each group of 0xAA data blocks is preceded by a hash block, widened by the
                // shift. For example, with shift 1 and block 170, (1 + 1) << 1 + 170 = 174; adding
                // (0 + 1) << 1 gives 176. Because 170 < 0x70E4, no further block is added.
                var value = ((block/BlockLevel[0] + 1) << _shift) + block;
                if (block < BlockLevel[0])
                    return value;

                value += (block/BlockLevel[1] + 1) << _shift;
                return block < BlockLevel[1] ? value : value + (1u << _shift);
            } catch (Exception) {
                throw new Exception("Unknown Error!");
            }
        }

        /// <summary>
        /// Gets the data offset inside a CON package
        /// </summary>
        internal long GenerateDataOffset(uint block) {
            try {
                return (block >= 0x4C4B40) ? 0xFFFFFF : BlockToOffset(GenerateDataBlock(block));
            } catch (Exception) {
                throw new Exception("Unknown Error!");
            }
        }

        /// <summary>
        /// L0 returns the table for the block's 0xAA-block group, L1 the table covering 0x70E4
        /// blocks (0xAA × 0xAA), and L2 the single top table. Shift 0, block 200 at L0: 1 × 0xAB =
        /// 171, plus 1 = 172.
        /// </summary>
        private uint GenerateHashBlock(uint block, Initialize.TreeLevel tree) {
            if (block >= 0x4C4B40)
                return 0xFFFFFF;

            try {
                switch (tree) {
                    case Initialize.TreeLevel.L0:
                        var value = (block/BlockLevel[0])*_spaceBetween[0];
                        if (block >= BlockLevel[0]) {
                            value += (block/BlockLevel[1] + 1) << _shift;
                            if (block >= BlockLevel[1]) {
                                value += 1u << _shift;
                            }
                        }
                        return value;
                    case Initialize.TreeLevel.L1:
                        return (block >= BlockLevel[1])
                                   ? SpaceBetween[1]*(block/BlockLevel[1]) + (1u << _shift)
                                   : _spaceBetween[0];
                    case Initialize.TreeLevel.L2:
                        return SpaceBetween[1];
                    default:
                        return 0xFFFFFF;
                }
            } catch {
                throw new Exception("Unknown error occurred");
            }
        }

        /// <summary>
        /// Gets the hash offset of a CON/LIVE/PIRS package
        /// </summary>
        internal long GenerateHashOffset(uint block, Initialize.TreeLevel tree) {
            if (block >= 0x4C4B40)
                return 0xFFFFFF;

            try {
                // Each entry in a hash table takes 0x18 bytes. The index is the block's position
                // within the level below, so block 200 at L0 adds 0x18 × 30 = 0x2D0.
                var offset = BlockToOffset(GenerateHashBlock(block, tree));
                switch (tree) {
                    case Initialize.TreeLevel.L0:
                        offset += 0x18*(block%BlockLevel[0]);
                        break;
                    case Initialize.TreeLevel.L1:
                        offset += 0x18*((block/BlockLevel[0])%BlockLevel[0]);
                        break;
                    case Initialize.TreeLevel.L2:
                        offset += 0x18*((block/BlockLevel[1])%BlockLevel[0]);
                        break;
                }
                return offset;
            } catch (Exception) {
                throw new Exception("Unknown error occurred");
            }
        }

        /// <summary>
        /// Type1 uses a shift of 1 and Type0 a shift of 0, and the Type property casts the shift
        /// back to the enum.
        /// </summary>
        private void SetStructure(Initialize.StructureType type) {
            switch (type) {
                case Initialize.StructureType.Type0:
                    _spaceBetween[0] = 0xAB;
                    _spaceBetween[1] = 0x718F;
                    _spaceBetween[2] = 0xFE7DA;
                    _shift = 0;
                    break;
                case Initialize.StructureType.Type1:
                    _spaceBetween[0] = 0xAC;
                    _spaceBetween[1] = 0x723A;
                    _spaceBetween[2] = 0xFD00B;
                    _shift = 1;
                    break;
            }
        }

        /// <summary>
        /// Gets the base block of a CON package
        /// </summary>
        internal ushort BaseBlock { get { return (ushort) (_baseByte << 0xC); } }

        /// <summary>
        /// Gets the maximum block count for a CON package
        /// </summary>
        internal uint BlockCount { get { return _totalAllocatedBlockCount; } }

        /// <summary>
        /// A new array is built on each access, so callers cannot change the shared level sizes.
        /// </summary>
        private uint[] BlockLevel {
            get {
                var levels = new uint[2];
                levels[0] = 0xAA;
                levels[1] = 0x70E4;
                return levels;
            }
        }

        /// <summary>
        /// Gets the files table block number
        /// </summary>
        public uint FileTableBlockNumber {
            get {
                // Assembles a 24-bit little-endian number, so bytes 01 02 00 give 0x000201.
                return ((uint) _fileTableBlock[4] << 0x10) | ((uint) _fileTableBlock[3] << 8) |
                       (uint) _fileTableBlock[2];
            }
        }

        /// <summary>
        /// Gets the file table block count
        /// </summary>
        public ushort FileTableBlockCount { get { return (ushort) ((_fileTableBlock[1] << 8) | _fileTableBlock[0]); } }

        private uint[] SpaceBetween { get { return _spaceBetween; } }

        /// <summary>
        /// Gets the tree structure type
        /// </summary>
        public Initialize.StructureType Type { get { return (Initialize.StructureType) _shift; } }
    }
}
