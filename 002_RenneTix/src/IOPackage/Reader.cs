using System;
using System.IO;

namespace RenneTix.IOPackage
{
    /// <summary>
    /// Reads binary values from a file or a caller's stream, the mirror of Writer. Multi-byte values
    /// are big-endian unless IsBigEndian is set to false. Every public member rethrows failures as a
    /// plain Exception carrying only the original message.
    /// </summary>
    public class Reader
    {
        #region Fields
        private BinaryReader _bReader;
        private Stream _fStream;
        private bool _isBigEndian;
        #endregion

        #region Constructors
        /// <summary>
        /// Opens an existing file for reading; other readers may open it too
        /// </summary>
        public Reader(string path, bool isBigEndian)
        {
            if (!File.Exists(path))
            {
                throw new Exception("File does not exist!");
            }
            try
            {
                _fStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                _bReader = new BinaryReader(_fStream);
                _isBigEndian = isBigEndian;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Instiates a Reader object based on a readable stream
        /// </summary>
        public Reader(Stream stream)
        {
            if (!stream.CanRead)
            {
                throw new Exception("Stream does not have read access!");
            }

            _fStream = stream;
            _bReader = new BinaryReader(_fStream);
            _isBigEndian = true;
        }
        #endregion

        #region ReadBytes
        /// <summary>
        /// Reads exactly count bytes in file order; the end of the stream before that throws.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            try
            {
                byte[] buffer = _bReader.ReadBytes(count);
                if (buffer.Length != count)
                {
                    throw new EndOfStreamException("Unable to read beyond the end of the stream.");
                }
                return buffer;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Reads count bytes and turns them into host order, so BitConverter can read them.
        /// </summary>
        private byte[] ReadOrdered(int count)
        {
            byte[] buffer = ReadBytes(count);
            if (_isBigEndian == BitConverter.IsLittleEndian)
            {
                Array.Reverse(buffer);
            }
            return buffer;
        }
        #endregion

        #region ReadNumericTypes
        public sbyte ReadInt8()
        {
            return (sbyte)ReadBytes(1)[0];
        }

        public byte ReadUInt8()
        {
            return ReadBytes(1)[0];
        }

        public UInt16 ReadUInt16()
        {
            return BitConverter.ToUInt16(ReadOrdered(2), 0);
        }

        public Int32 ReadInt32()
        {
            return BitConverter.ToInt32(ReadOrdered(4), 0);
        }

        public UInt32 ReadUInt32()
        {
            return BitConverter.ToUInt32(ReadOrdered(4), 0);
        }

        public Int64 ReadInt64()
        {
            return BitConverter.ToInt64(ReadOrdered(8), 0);
        }

        public Single ReadSingle()
        {
            return BitConverter.ToSingle(ReadOrdered(4), 0);
        }

        /// <summary>
        /// Reads byteCount bytes as text and returns every character, NULs included, so callers
        /// trim. Near the end of the stream only the bytes left are read, so a file shorter than a
        /// magic gives a shorter text rather than an error. Unicode follows IsBigEndian, like
        /// Writer.WriteString.
        /// </summary>
        public string ReadString(StringType type, int byteCount)
        {
            if (!Enum.IsDefined(typeof(StringType), type))
            {
                throw new Exception("Invalid Parameters");
            }

            byte[] buffer = _bReader.ReadBytes(byteCount);
            switch (type)
            {
                case StringType.Ascii:
                    return System.Text.Encoding.ASCII.GetString(buffer);
                default:
                    return _isBigEndian ? System.Text.Encoding.BigEndianUnicode.GetString(buffer) : System.Text.Encoding.Unicode.GetString(buffer);
            }
        }
        #endregion

        #region Stream
        /// <summary>
        /// Closes the reader and its stream
        /// </summary>
        public void Close()
        {
            try
            {
                if (_bReader != null)
                {
                    _bReader.Close();
                    _bReader = null;
                    _fStream = null;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Determinds what type of data should be read: either BigEndian or LittleEndian
        /// </summary>
        public bool IsBigEndian
        {
            set { _isBigEndian = value; }
        }

        /// <summary>
        /// Gets and sets the position of the stream
        /// </summary>
        public long Position
        {
            get { return _fStream.Position; }
            set { _fStream.Position = value; }
        }
        #endregion
    }
}
