/*
 * Computes a 32-bit CRC, MSB-first with polynomial 0x04C11DB7, an all-ones start value and final
 * inversion, returned as four bytes. The ranged overloads read count bytes from offset in an array
 * or stream, then hand them to the byte-array overload, which rebuilds its 256-entry table on
 * every call.
 */
using System;
using System.IO;
using System.Text;

namespace RenneTix.Algorithms
{
    /// <Summary>
    /// CRC-32 hash size 32.
    /// </Summary>
    public class Crc32Bzip2
    {
        public static byte[] Compute(byte[] bytes)
        {
            uint[] table = new uint[256];

            for (int i = 0; i <= 255; i++)
            {
                // Each entry runs the index, placed in the top byte, through eight division steps,
                // so one lookup later handles a whole byte.
                uint entry = Convert.ToUInt32(i) << 24;

                for (int j = 0; j <= 7; j++)
                {
                    if ((entry & 0x80000000) != 0)
                        entry = (entry << 1) ^ 0x04C11DB7;
                    else
                        entry <<= 1;
                }

                table[i] = entry;
            }

            uint result = 0xFFFFFFFF;

            foreach (byte b in bytes)
            {
                // The int cast makes the shift arithmetic, so the mask strips sign bits, leaving
                // the register's top byte XOR the input byte.
                int swap = ((int) result >> 24 ^ b) & 0xFF;
                result = (result << 8) ^ table[swap];
            }

            result = result ^ 0xFFFFFFFF;

            bytes = BitConverter.GetBytes(result);

            Array.Reverse(bytes);

            return bytes;
        }
        /// <Summary>
        /// Computes the CRC-32 checksum of the buffer.
        /// </Summary>
        public static byte[] Compute(byte[] value, long offset, int count)
        {
            MemoryStream ms = new MemoryStream(value);
            BinaryReader br = new BinaryReader(ms);

            br.BaseStream.Position = offset;
            // ReadBytes returns fewer bytes if the array ends first, and the CRC covers only
            // those.
            byte[] buffer = br.ReadBytes(count);

            ms.Close();
            br.Close();

            return Compute(buffer);
        }
        /// <Summary>
        /// Computes the CRC-32 checksum of the filestream.
        /// </Summary>
        public static byte[] Compute(Stream stream, long offset, int count)
        {
            // Disposing the reader leaves the caller's stream open.
            using (BinaryReader br = new BinaryReader(stream, Encoding.UTF8, true))
            {
                // The caller's stream stays positioned after the bytes read.
                br.BaseStream.Position = offset;
                byte[] buffer = br.ReadBytes(count);
                br.Close();

                return Compute(buffer);
            }
        }
    }
}
