using System;
using System.Collections.Generic;
using RenneTix.Algorithms;
using RenneTix.IOPackage;

namespace RenneTix.CONPackage {
    /// <summary>
    /// Opens a CON, LIVE or PIRS package: its header, its block layout and the files it holds
    /// </summary>
    public sealed class Initialize {
        /// <summary>
        /// One file table record: where it sits in the package and what it says of its file
        /// </summary>
        private sealed class FileEntry {
            internal long Offset;
            internal string Name;
            internal byte Flags;
            internal uint BlocksUsed;
            internal uint StartBlock;
            internal uint Size;

            internal bool Consecutive { get { return (Flags & 0x40) != 0; } }
        }

        internal RWStream MainFileIo;
        private readonly List<FileEntry> _entries = new List<FileEntry>();
        private readonly List<uint> _fileTableBlocks = new List<uint>();

        /// <summary>
        /// Opens the package at path; anything that is not a package is refused with an exception
        /// </summary>
        public Initialize(string path) {
            MainFileIo = new RWStream(path, true);
            try {
                SignatureType signature;
                switch (MainFileIo.ReadString(StringType.Ascii, 4)) {
                    case "CON ":
                        signature = SignatureType.CON;
                        break;
                    case "LIVE":
                        signature = SignatureType.LIVE;
                        break;
                    case "PIRS":
                        signature = SignatureType.PIRS;
                        break;
                    default:
                        throw new Exception("Not a CON, LIVE or PIRS package");
                }
                HeaderData = new HeaderData(MainFileIo, signature);
                Descriptor = new Descriptor(this);
                ReadFileTable();
            } catch (Exception e) {
                MainFileIo.Close();
                throw new Exception(e.Message);
            }
        }

        #region File table
        private void ReadFileTable() {
            var block = Descriptor.FileTableBlockNumber;
            for (var i = 0; i < Descriptor.FileTableBlockCount; i++) {
                _fileTableBlocks.Add(block);
                for (var j = 0; j < 0x40; j++) {
                    var entry = new FileEntry {Offset = Descriptor.GenerateDataOffset(block) + j*0x40};
                    MainFileIo.Position = entry.Offset;
                    entry.Name = MainFileIo.ReadString(StringType.Ascii, 0x28);
                    entry.Flags = MainFileIo.ReadUInt8();
                    // Name length 0 ends the table.
                    if ((entry.Flags & 0x3F) == 0)
                        return;
                    entry.Name = entry.Name.Substring(0, entry.Flags & 0x3F);
                    entry.BlocksUsed = ReadUInt24LE();
                    MainFileIo.Position += 3;
                    entry.StartBlock = ReadUInt24LE();
                    MainFileIo.Position += 2;
                    entry.Size = MainFileIo.ReadUInt32();
                    _entries.Add(entry);
                }
                block = NextBlock(block);
            }
        }

        private uint ReadUInt24LE() {
            var b = MainFileIo.ReadBytes(3);
            return (uint) (b[2] << 16 | b[1] << 8 | b[0]);
        }

        private static byte[] UInt24LE(uint value) {
            return new[] {(byte) value, (byte) (value >> 8), (byte) (value >> 16)};
        }

        private FileEntry Find(string fileName) {
            var entry = _entries.Find(e => e.Name == fileName && (e.Flags & 0x80) == 0);
            if (entry == null)
                throw new Exception("File not found: " + fileName);
            return entry;
        }

        /// <summary>
        /// Gets the names of the files in the package, in file table order
        /// </summary>
        public string[] EmbeddedFileNames {
            get { return _entries.FindAll(e => (e.Flags & 0x80) == 0).ConvertAll(e => e.Name).ToArray(); }
        }
        #endregion

        #region Blocks and hash tables
        /// <summary>
        /// The level of the top hash table: L0 up to 0xAA allocated blocks, L1 up to 0x70E4, else L2
        /// </summary>
        private TreeLevel TopLevel {
            get {
                if (Descriptor.BlockCount <= 0xAA)
                    return TreeLevel.L0;
                return Descriptor.BlockCount <= 0x70E4 ? TreeLevel.L1 : TreeLevel.L2;
            }
        }

        /// <summary>
        /// Which copy of the table holding this block's entry at this level is current: always 0 in
        /// Type0; in Type1 bit 30 of the parent entry, or the top record's index for the top table.
        /// </summary>
        private long CopyOffset(uint block, TreeLevel level) {
            if (Descriptor.Type == StructureType.Type0)
                return 0;
            if (level == TopLevel)
                return Descriptor.TopRecord.Index*0x1000;
            MainFileIo.Position = HashEntryOffset(block, level + 1) + 0x14;
            return new BlockRecord(MainFileIo.ReadUInt32()).Index*0x1000;
        }

        private long HashEntryOffset(uint block, TreeLevel level) {
            return Descriptor.GenerateHashOffset(block, level) + CopyOffset(block, level);
        }

        private long HashTableOffset(uint block, TreeLevel level) {
            return Descriptor.GenerateBaseOffset(block, level) + CopyOffset(block, level);
        }

        private uint NextBlock(uint block) {
            MainFileIo.Position = HashEntryOffset(block, TreeLevel.L0) + 0x14;
            return new BlockRecord(MainFileIo.ReadUInt32()).NextBlock;
        }

        /// <summary>
        /// The data blocks of a file: consecutive from its first block, or chained through the
        /// level 0 entries
        /// </summary>
        private List<uint> Blocks(FileEntry entry) {
            var blocks = new List<uint>();
            var block = entry.StartBlock;
            for (var i = 0; i < entry.BlocksUsed; i++) {
                blocks.Add(block);
                block = entry.Consecutive ? block + 1 : NextBlock(block);
            }
            return blocks;
        }

        /// <summary>
        /// Writes the SHA-1 of length bytes at offset into the hash field at hashOffset
        /// </summary>
        private void WriteHash(long hashOffset, long offset, int length) {
            MainFileIo.Position = offset;
            var hash = Sha1.Compute(MainFileIo.ReadBytes(length));
            MainFileIo.Position = hashOffset;
            MainFileIo.WriteBytes(hash);
        }
        #endregion

        /// <summary>
        /// Returns the bytes of an embedded file
        /// </summary>
        public byte[] Extract(string fileName) {
            try {
                var entry = Find(fileName);
                var data = new byte[entry.Size];
                var position = 0;
                foreach (var block in Blocks(entry)) {
                    if (position >= data.Length)
                        break;
                    var count = Math.Min(0x1000, data.Length - position);
                    MainFileIo.Position = Descriptor.GenerateDataOffset(block);
                    Array.Copy(MainFileIo.ReadBytes(count), 0, data, position, count);
                    position += count;
                }
                return data;
            } catch (Exception e) {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Replaces the contents of an embedded file: its blocks are reused, more are taken at the
        /// end of the package, and every hash up to the header is written anew. Not re-signed.
        /// </summary>
        public void Inject(string fileName, byte[] data) {
            try {
                var entry = Find(fileName);
                var blocks = Blocks(entry);
                var needed = (data.Length + 0xFFF)/0x1000;
                var allocated = Descriptor.BlockCount;
                while (blocks.Count < needed)
                    blocks.Add(allocated++);

                // Blocks the file no longer needs are marked freed in their level 0 entries.
                for (var i = needed; i < blocks.Count; i++) {
                    MainFileIo.Position = HashEntryOffset(blocks[i], TreeLevel.L0) + 0x14;
                    MainFileIo.WriteUInt32(0x40FFFFFF);
                }
                blocks.RemoveRange(needed, blocks.Count - needed);
                if (allocated != Descriptor.BlockCount) {
                    var top = TopLevel;
                    var current = Descriptor.TopRecord.Index;
                    MainFileIo.Position = 0x395;
                    MainFileIo.WriteUInt32(allocated);
                    var end = Descriptor.GenerateDataOffset(allocated - 1) + 0x1000;
                    if (MainFileIo.Length < end) {
                        MainFileIo.Position = end - 1;
                        MainFileIo.WriteUInt8(0);
                    }
                    Descriptor = new Descriptor(this);
                    // A new top table starts as zeros: its entry for the former top table must
                    // name the copy that was current, or that table's reads and writes go stale.
                    if (Descriptor.Type == StructureType.Type1 && TopLevel > top) {
                        MainFileIo.Position = HashEntryOffset(0, top + 1) + 0x14;
                        MainFileIo.WriteUInt32((uint) current << 30);
                    }
                }

                var consecutive = true;
                for (var i = 0; i < blocks.Count; i++) {
                    var block = new byte[0x1000];
                    Array.Copy(data, i*0x1000, block, 0, Math.Min(0x1000, data.Length - i*0x1000));
                    MainFileIo.Position = Descriptor.GenerateDataOffset(blocks[i]);
                    MainFileIo.WriteBytes(block);
                    MainFileIo.Position = HashEntryOffset(blocks[i], TreeLevel.L0);
                    MainFileIo.WriteBytes(Sha1.Compute(block));
                    MainFileIo.WriteUInt8(0x80);
                    MainFileIo.WriteUInt24(i + 1 < blocks.Count ? blocks[i + 1] : 0xFFFFFF);
                    if (i > 0 && blocks[i] != blocks[i - 1] + 1)
                        consecutive = false;
                }

                entry.Flags = (byte) (consecutive ? entry.Flags | 0x40 : entry.Flags & ~0x40);
                entry.BlocksUsed = (uint) blocks.Count;
                entry.StartBlock = blocks.Count > 0 ? blocks[0] : 0;
                entry.Size = (uint) data.Length;
                MainFileIo.Position = entry.Offset + 0x28;
                MainFileIo.WriteUInt8(entry.Flags);
                MainFileIo.WriteBytes(UInt24LE(entry.BlocksUsed));
                MainFileIo.WriteBytes(UInt24LE(entry.BlocksUsed));
                MainFileIo.WriteBytes(UInt24LE(entry.StartBlock));
                MainFileIo.Position += 2;
                MainFileIo.WriteUInt32(entry.Size);
                foreach (var block in _fileTableBlocks)
                    WriteHash(HashEntryOffset(block, TreeLevel.L0), Descriptor.GenerateDataOffset(block), 0x1000);

                // Each table's SHA-1 goes into its entry one level up, then the top table's into
                // the header.
                for (var level = TreeLevel.L0; level < TopLevel; level++) {
                    var span = level == TreeLevel.L0 ? 0xAAu : 0x70E4u;
                    for (uint block = 0; block < Descriptor.BlockCount; block += span)
                        WriteHash(HashEntryOffset(block, level + 1), HashTableOffset(block, level), 0x1000);
                }
                WriteHash(0x381, HashTableOffset(0, TopLevel), 0x1000);
                HeaderData.SetContentSize(MainFileIo.Length - Descriptor.BaseBlock);
                Save();
            } catch (Exception e) {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Writes the header fields back and then the header SHA-1 over 0x344 up to the first hash
        /// table
        /// </summary>
        public void Save() {
            if (!HeaderData.Write(ref MainFileIo))
                throw new Exception("Unable to write the header");
            WriteHash(0x32C, 0x344, Descriptor.BaseBlock - 0x344);
        }

        /// <summary>
        /// Closes the package file
        /// </summary>
        public void Close() {
            MainFileIo.Close();
        }

        #region Properties
        /// <summary>
        /// Gets the header of the package
        /// </summary>
        public HeaderData HeaderData { get; private set; }

        /// <summary>
        /// Gets the block layout of the package
        /// </summary>
        public Descriptor Descriptor { get; private set; }
        #endregion

        #region Enums
        /// <summary>
        /// The hash table layout: Type0 keeps one copy of each table, Type1 two
        /// </summary>
        public enum StructureType {
            Type0,
            Type1
        }

        /// <summary>
        /// The level of a hash table: L0 hashes data blocks, L1 and L2 the tables below
        /// </summary>
        public enum TreeLevel {
            L0,
            L1,
            L2
        }

        /// <summary>
        /// The package magic: CON is console-signed, LIVE and PIRS server-signed
        /// </summary>
        public enum SignatureType {
            CON,
            LIVE,
            PIRS
        }

        /// <summary>
        /// The content type of a package, as read from the header
        /// </summary>
        public enum ContentType : uint {
            SavedGame = 1
        }
        #endregion
    }
}
