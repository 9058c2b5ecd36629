using System;
using System.IO;
using System.Text;

namespace RenneTix.Algorithms
{
    /// <summary>
    ///     Produces a 32-bit, reflected CRC value for a range of bytes in a buffer using 0x04C11DB7 polynomial
    /// </summary>
    public class Crc32Jam
    {
        #region Methods

        /// <summary>
        ///     Computes the check sum for byte array
        /// </summary>
        public static byte[] Compute(byte[] buffer)
        {
            // Rebuilt per call; 0xEDB88320 is 0x04C11DB7 bit-reversed.
            var table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint entry = i;
                for (int j = 0; j < 8; j++)
                    entry = (entry & 1) != 0 ? (entry >> 1) ^ 0xEDB88320 : entry >> 1;
                table[i] = entry;
            }
            // No final XOR follows, so an empty buffer yields FF FF FF FF.
            var checkSum = uint.MaxValue; // Initialize the register to 0xFFFFFFFF

            foreach (byte b in buffer)
            {
                checkSum = (checkSum >> 8) ^ table[(checkSum ^ b) & 0xFF];
            }
            buffer = BitConverter.GetBytes(checkSum);
            // BitConverter gives host byte order; reversing puts the high byte first on
            // little-endian hosts.
            Array.Reverse(buffer);
            return buffer;
        }

        public static byte[] Compute(byte[] value, long offset, int count)
        {
            var memory = new MemoryStream(value);
            var br = new BinaryReader(memory);
            br.BaseStream.Position = offset;
            byte[] data = br.ReadBytes(count);
            memory.Close();
            br.Close();
            return Compute(data);
        }

        /// <summary>
        /// compute check sum for stream data
        /// </summary>
        public static byte[] Compute(Stream stream, long offset, int count)
        {
            var br = new BinaryReader(stream, Encoding.UTF8, true);
            br.BaseStream.Position = offset;
            // Past the end, ReadBytes returns fewer bytes and only those are summed.
            byte[] data = br.ReadBytes(count);
            // The reader leaves the caller's stream open.
            br.Close();
            return Compute(data);
        }

        #endregion
    }
}
