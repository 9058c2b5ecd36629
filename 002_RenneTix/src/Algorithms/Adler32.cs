using System;
using System.Linq;
using System.Text;
using System.IO;
using RenneTix.Conversions;
using System.Security.Cryptography;

namespace RenneTix.Algorithms
{
    /// <summary>
    /// Adler-32 checksum of a byte sequence, returned as four bytes, high-order first.
    /// </summary>
    public class Adler32
    {
        /// <summary>
        /// Computes the Adler32 hash for the given byte[]
        /// </summary>
        /// <param name="buffer">input byte[]</param>
        /// <returns>byte[] hash output</returns>
        public static byte[] Compute(byte[] buffer)
        {
            // Alder32 checksum algorithm
            uint a = 1, b = 0;
            if (buffer != null)
            {
                foreach (byte t in buffer)
                {
                    // 65521 is the largest prime below 65536. Reducing after each byte keeps a and
                    // b below it, so the uint arithmetic never overflows.
                    a = (a + t) % 65521;
                    b = (b + a) % 65521;
                }
            }
            // b fills the high 16 bits and a the low. Empty or null input gives 00 00 00 01, and
            // the single byte 0x61 gives a = b = 0x62, output 00 62 00 62.
            byte[] output = BitConverter.GetBytes(b << 16 | a);
            // BitConverter emits host order, so reversing yields big-endian on little-endian
            // hosts.
            Array.Reverse(output);
            return output;
        }

        /// <summary>
        /// Computes the Adler32 hash for the given byte[] starting at the given offset and counting the given amount of bytes
        /// </summary>
        /// <param name="offset">Offset to start read bytes at</param>
        /// <param name="count">number of bytes to compute on</param>
        /// <param name="value">input byte[]</param>
        /// <returns>byte[] hash output</returns>
        public static byte[] Compute(byte[] value, long offset, int count)
        {
            MemoryStream memStream = new MemoryStream(value);
            BinaryReader binReader = new BinaryReader(memStream);
            binReader.BaseStream.Position = offset;
            // ReadBytes returns fewer bytes when the range passes the end, and the checksum covers
            // only those.
            byte[] buffer = binReader.ReadBytes(count);
            memStream.Close();
            binReader.Close();
            return Compute(buffer);
        }

        /// <summary>
        /// Computes the Adler32 hash for the given stream starting at the given offset and counting the given amount of bytes
        /// </summary>
        /// <param name="offset">Offset to start read bytes at</param>
        /// <param name="count">number of bytes to compute on</param>
        /// <param name="stream">input stream</param>
        /// <returns>byte[] hash output</returns>
        public static byte[] Compute(Stream stream, long offset, int count)
        {
            // Disposing the reader leaves the caller's stream open.
            using (BinaryReader binaryReader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                binaryReader.BaseStream.Position = offset;
                byte[] buffer = binaryReader.ReadBytes(count);
                binaryReader.Close();
                return Compute(buffer);
            }
        }
    }
}
