/*
 * Writes binary values one after another: each number becomes bytes through ToByteArray, then goes
 * through a single byte-order step in WriteBytes before the BinaryWriter stores it. The target
 * stream is a new temporary file, a caller's readable and writable stream, or a memory stream over
 * a caller's array, and Write(path, ...) can later swap in an existing file. Typed writers come in
 * pairs: one uses the shared _isBigEndian default, the other takes the order per call. Close
 * flushes, closes and deletes the temporary file, and no write works after it until Write(path,
 * ...) opens a file again.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using RenneTix.Conversions;

namespace RenneTix.IOPackage
{
    public class Writer
    {
        #region Fields
        /// <summary>
        /// True from construction until Close runs. Close checks it so that a second Close does
        /// nothing, and Accessed exposes it.
        /// </summary>
        private bool _accessed;

        private BinaryWriter _bWriter;
        /// <summary>
        /// Set only by the parameterless constructor. Close deletes the file at this path and then
        /// clears it, so a writer built on a caller's stream or array never deletes a file.
        /// </summary>
        private string _fileName;
        private Stream _fStream;
        /// <summary>
        /// Default order for the overloads without an isBigEndian argument. True writes
        /// ToByteArray's bytes as they come and false reverses them. Every constructor starts it at
        /// true.
        /// </summary>
        private bool _isBigEndian;
        /// <summary>
        /// Position held just before the last move made through the Position setter. It stays zero
        /// until the setter first moves the stream.
        /// </summary>
        private long _lastPosition;
        #endregion

        #region Constructors
        public Writer()
        {
            try
            {
                // Path.GetTempPath ends with a directory separator, so plain concatenation names a
                // file directly inside the temporary folder. The new GUID keeps each writer's file
                // name distinct.
                _fileName = Path.GetTempPath() + Guid.NewGuid() + ".RenneTix";
                // File.Create makes the file, or empties one already there, and opens it for both
                // reading and writing.
                _fStream = File.Create(_fileName);
                _bWriter = new BinaryWriter(_fStream);

                _isBigEndian = true;
                _accessed = true;
            }
            catch (Exception e)
            {
                // Every catch in this class rethrows a plain Exception that carries only the
                // original message, so callers cannot catch by the specific exception type.
                throw new Exception(e.Message);
            }
        }

        public void Write(string path, bool isBigEndian)
        {
            // Only an existing file is accepted. This method points an already built Writer at
            // that file and does not create one; the stream it wrote to before is closed first.
            if (!File.Exists(path))
            {
                throw new Exception("File does not exist!");
            }
            else
            {
                // Closing first flushes the old stream. If the old stream was the temporary file,
                // that file is deleted here.
                Close();
                // FileMode.Open keeps the existing contents and starts at position 0, so writes
                // overwrite the file from its start. FileShare.None keeps other opens of the file
                // out until Close.
                _fStream = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.None);
                _bWriter = new BinaryWriter(_fStream);
                // The given order replaces the default for all later calls that use the default
                // order.
                _isBigEndian = isBigEndian;
                _accessed = true;
            }
        }

        /// <summary>
        /// Instiates an Writer object based a Writeable FileStream
        /// </summary>
        public Writer(Stream stream)
        {
            // A null stream fails here with a NullReferenceException before any field is set.
            if (!stream.CanWrite)
            {
                throw new Exception("Stream does not have write access!");
            }
            // Both access checks run before any field is assigned, so a rejected stream leaves no
            // writer state behind.
            if (!stream.CanRead)
            {
                throw new Exception("Stream does not have read access!");
            }

            // The caller's stream is used as it is, and Close later closes it as well.
            _fStream = stream;
            _bWriter = new BinaryWriter(_fStream);

            _isBigEndian = true;
            _accessed = true;
        }

        /// <summary>
        /// Instiates an Writer object based a byte array
        /// </summary>
        public Writer(byte[] byteArray)
        {
            try
            {
                // The array is wrapped, not copied, so writes land in the caller's array. This
                // stream cannot grow, so writing past the array's end throws, and so does setting
                // a larger Length.
                _fStream = new MemoryStream(byteArray, true);
                _bWriter = new BinaryWriter(_fStream);

                _isBigEndian = true;
                _accessed = true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion

        #region WriteBytes
        public void WriteBytes(byte[] buffer)
        {
            try
            {
                // The default order is read at the moment of the call, so a change to IsBigEndian
                // affects every later write.
                this.WriteBytes(buffer, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteBytes(byte[] buffer, bool isBigEndian)
        {
            try
            {
                // The reversal is done in place, so with little-endian order the caller's own
                // array is left reversed: {1,2,3} is stored as 3,2,1 and stays {3,2,1} afterwards.
                if (!isBigEndian)
                {
                    Array.Reverse(buffer);
                }

                _bWriter.Write(buffer);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteBytes(byte[] buffer, int index, int count)
        {
            try
            {
                this.WriteBytes(buffer, index, count, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// The same in-place reversal as the two-argument overload runs over the count bytes from
        /// index, the bytes that are written.
        /// </summary>
        public void WriteBytes(byte[] buffer, int index, int count, bool isBigEndian)
        {
            try
            {
                if (!isBigEndian)
                {
                    Array.Reverse(buffer, index, count);
                }
                // An index or count outside the buffer makes the reversal or the write throw, and
                // that error reaches the caller as a plain Exception.
                _bWriter.Write(buffer, index, count);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion

        #region WriteNumericTypes

        /// <summary>
        /// A single byte has no byte order, so the Int8 and UInt8 writers take no isBigEndian
        /// argument and never reverse anything.
        /// </summary>
        public void WriteInt8(sbyte value)
        {
            try
            {
                _bWriter.Write(value);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt8(byte value)
        {
            try
            {
                _bWriter.Write(value);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt16(Int16 value)
        {
            try
            {
                this.WriteInt16(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt16(Int16 value, bool isBigEndian)
        {
            try
            {
                // Each typed writer follows this shape: convert with ToByteArray, then pass the
                // fresh array to WriteBytes. Because the array is new, the in-place reversal
                // touches no data the caller holds.
                byte[] buffer = ToByteArray.Int16(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt16(UInt16 value)
        {
            try
            {
                this.WriteUInt16(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt16(UInt16 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.UInt16(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// The value arrives in a wider type: Int32 here, and Int64 or UInt64 for the 40-, 48- and
        /// 56-bit writers. ToByteArray decides how much of it is kept.
        /// </summary>
        public void WriteInt24(Int32 value)
        {
            try
            {
                this.WriteInt24(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt24(Int32 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.Int24(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt24(UInt32 value)
        {
            try
            {
                this.WriteUInt24(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt24(UInt32 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.UInt24(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt32(Int32 value)
        {
            try
            {
                this.WriteInt32(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt32(Int32 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.Int32(value);
                WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt32(UInt32 value)
        {
            try
            {
                WriteUInt32(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt32(UInt32 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.UInt32(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt40(Int64 value)
        {
            try
            {
                WriteInt40(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt40(Int64 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.Int40(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt40(UInt64 value)
        {
            try
            {
                WriteUInt40(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt40(UInt64 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.UInt40(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt48(Int64 value)
        {
            try
            {
                WriteInt48(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt48(Int64 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.Int48(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt48(UInt64 value)
        {
            try
            {
                WriteUInt48(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

        }

        public void WriteUInt48(UInt64 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.UInt48(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt56(Int64 value)
        {
            try
            {
                WriteInt56(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt56(Int64 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.Int56(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt56(UInt64 value)
        {
            try
            {
                WriteUInt56(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt56(UInt64 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.UInt56(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt64(Int64 value)
        {
            try
            {
                WriteInt64(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteInt64(Int64 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.Int64(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt64(UInt64 value)
        {
            try
            {
                WriteUInt64(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteUInt64(UInt64 value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.UInt64(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// This writer has no isBigEndian overload. It always uses the writer's default order
        /// through the one-argument WriteBytes.
        /// </summary>
        public void WriteSingle(Single value)
        {
            try
            {
                byte[] buffer = ToByteArray.Single(value);
                this.WriteBytes(buffer);

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteDouble(double value)
        {
            try
            {
                this.WriteDouble(value, this._isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteDouble(double value, bool isBigEndian)
        {
            try
            {
                byte[] buffer = ToByteArray.Double(value);
                this.WriteBytes(buffer, isBigEndian);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteString(string input, StringType type, int length)
        {
            // This check sits outside the try, so its message reaches the caller unchanged.
            if (!Enum.IsDefined(typeof(StringType), type))
            {
                throw new Exception("Invalid Parameters");
            }

            try
            {
                // PadRight only lengthens. "AB" with length 4 becomes "AB\0\0", which is 4 bytes
                // in ASCII and 8 in UTF-16, while a string longer than length is written whole. A
                // null input or a negative length throws here.
                input = input.PadRight(length, '\0');
                switch (type)
                {
                    case StringType.Ascii:
                        // ASCII writes one byte per character, and Encoding.ASCII replaces
                        // characters above 0x7F with '?'. Text has no byte order to reverse.
                        WriteBytes(System.Text.Encoding.ASCII.GetBytes(input.ToCharArray()), true);
                        break;
                    case StringType.Unicode:
                        // The UTF-16 byte order follows IsBigEndian, like the numeric writers; the
                        // encoding already gives that order, so the bytes are not reversed again.
                        WriteBytes(this.IsBigEndian ? System.Text.Encoding.BigEndianUnicode.GetBytes(input.ToCharArray()) : System.Text.Encoding.Unicode.GetBytes(input.ToCharArray()), true);
                        break;
                    // If StringType defines any value other than these two, that value writes
                    // nothing.
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteHexString(string value, int offset)
        {
            try
            {
                // HexToBytes alone decides how the text becomes bytes.
                byte[] buffer = ToByteArray.HexToBytes(value);
                // The bytes from offset to the end of the buffer are written. With 3 decoded bytes
                // and offset 1, bytes 1 and 2 are written. An offset past the end gives a negative
                // count and throws. The default order applies, and it reverses only that slice.
                this.WriteBytes(buffer, offset, buffer.Length - offset);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void WriteHexString(string value)
        {
            try
            {
                this.WriteBytes(ToByteArray.HexToBytes(value));
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion

        #region Stream
        /// <summary>
        /// Flushes the stream and closes the io stream if it's finished
        /// </summary>
        public void Close()
        {
            try
            {
                // Once _accessed is false, a further Close does nothing.
                if (this._accessed)
                {
                    // Flushing before closing pushes out any bytes still buffered.
                    this.Flush();

                    // Closing the BinaryWriter also closes its stream, which is _fStream, and
                    // closing that stream again below has no further effect. With the fields set
                    // to null, later writes fail until Write(path, ...) assigns new ones.
                    this._bWriter.Close();
                    this._bWriter = null;

                    this._fStream.Close();
                    this._fStream = null;

                    this._accessed = false;

                    // The temporary file is deleted only after its stream is closed, because an
                    // open handle would keep it from being deleted.
                    if (_fileName != null)
                    {
                        File.Delete(_fileName);
                        _fileName = null;
                    }
                    Dispose();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Disposes the stream and allows for Garbage Collection to reduce the footprint
        /// </summary>
        private void Dispose()
        {
            try
            {
                // This runs only while a stream is open and the writer exists. It disposes the
                // writer's base stream, which is the same object as _fStream.
                if ((this._accessed) && (this._bWriter != null))
                {
                    this._bWriter.BaseStream.Dispose();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Flushes the stream
        /// </summary>
        public void Flush()
        {
            try
            {
                // _bWriter was built on _fStream, so both lines flush the same stream.
                this._bWriter.BaseStream.Flush();
                this._fStream.Flush();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Determines if a stream is available at this point
        /// </summary>
        public bool Accessed
        {
            get { return this._accessed; }
        }

        /// <summary>
        /// Determinds what type of data should be read or writen: either BigEndian or LittleEndian
        /// </summary>
        public bool IsBigEndian
        {
            // Only code inside this class can read the default order. WriteString uses it to
            // choose between big-endian and little-endian UTF-16.
            private get { return _isBigEndian; }
            set { _isBigEndian = value; }
        }

        /// <summary>
        /// Determines the last read position of the stream
        /// </summary>
        public long LastPosition
        {
            get
            {
                try
                {
                    // Only the Position setter updates this value. Writes and Length changes leave
                    // it as it is.
                    return _lastPosition;
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Determins the length of the stream
        /// </summary>
        public long Length
        {
            get
            {
                try
                {
                    // This is the length of the whole stream, not of what this writer has written.
                    // A new temporary file starts at 0, and a byte-array writer reports the
                    // array's size.
                    return this._fStream.Length;
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
            set
            {
                try
                {
                    // SetLength can truncate or extend the stream. On the byte-array writer,
                    // extending past the array throws.
                    this._fStream.SetLength(value);
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Gets and sets the position of the stream
        /// </summary>
        public long Position
        {
            get { return this._fStream.Position; }
            set
            {
                try
                {
                    // The stream moves only when the target differs from the current position and
                    // is not beyond Length. Other values are ignored without error, and
                    // LastPosition stays as it was. Example: at position 10 with Length 20,
                    // setting 4 moves the stream and makes LastPosition 10, while setting 25
                    // changes nothing.
                    if ((value != _fStream.Position) && (value <= _fStream.Length))
                    {
                        this._lastPosition = this._fStream.Position;
                        // A negative value passes the check above and makes the stream throw here.
                        this._fStream.Position = value;
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        #endregion
    }
}
