using System;
using System.IO;

namespace RenneTix.IOPackage
{
    /// <summary>
    /// Reads and writes one file through one stream: a Reader and a Writer share the same
    /// FileStream, so a write is seen by the next read and both move the same position.
    /// </summary>
    public class RWStream
    {
        #region Fields
        private FileStream _fStream;
        private Reader _reader;
        private Writer _writer;
        #endregion

        #region Constructors
        public RWStream(string path, bool isBigEndian)
        {
            if (!File.Exists(path))
            {
                throw new Exception("File does not exist!");
            }
            try
            {
                _fStream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                _reader = new Reader(_fStream) { IsBigEndian = isBigEndian };
                _writer = new Writer(_fStream) { IsBigEndian = isBigEndian };
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion

        #region Read
        public byte[] ReadBytes(int count) { return _reader.ReadBytes(count); }

        public byte ReadUInt8() { return _reader.ReadUInt8(); }

        public UInt16 ReadUInt16() { return _reader.ReadUInt16(); }

        public Int32 ReadInt32() { return _reader.ReadInt32(); }

        public UInt32 ReadUInt32() { return _reader.ReadUInt32(); }

        public Int64 ReadInt64() { return _reader.ReadInt64(); }

        public string ReadString(StringType type, int byteCount) { return _reader.ReadString(type, byteCount); }
        #endregion

        #region Write
        public void WriteBytes(byte[] buffer) { _writer.WriteBytes(buffer); }

        public void WriteUInt8(byte value) { _writer.WriteUInt8(value); }

        public void WriteUInt16(UInt16 value) { _writer.WriteUInt16(value); }

        public void WriteUInt24(UInt32 value) { _writer.WriteUInt24(value); }

        public void WriteInt32(Int32 value) { _writer.WriteInt32(value); }

        public void WriteUInt32(UInt32 value) { _writer.WriteUInt32(value); }

        public void WriteInt64(Int64 value) { _writer.WriteInt64(value); }

        public void WriteSingle(Single value) { _writer.WriteSingle(value); }

        public void WriteString(string input, StringType type, int length) { _writer.WriteString(input, type, length); }
        #endregion

        #region Stream
        /// <summary>
        /// Flushes what was written and closes the file
        /// </summary>
        public void Close()
        {
            if (Accessed)
            {
                _writer.Close();
                _reader.Close();
                _fStream = null;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Determines if the file is still open
        /// </summary>
        public bool Accessed
        {
            get { return _fStream != null && _writer.Accessed; }
        }

        public long Length
        {
            get { return _fStream.Length; }
        }

        public long Position
        {
            get { return _fStream.Position; }
            set { _fStream.Position = value; }
        }
        #endregion
    }
}
