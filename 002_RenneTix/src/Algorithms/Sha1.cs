using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;

namespace RenneTix.Algorithms
{
    /// <Summary>
    /// SHA-1 hash size 160 bit.
    /// </Summary>
    public class Sha1
    {
        /// <Summary>
        /// Computes the SHA-1 checksum on a given buffer.
        /// </Summary>
        public static byte[] Compute(byte[] buffer)
        {
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            return sha1.ComputeHash(buffer);
        }
        /// <Summary>
        /// Computes the SHA-1 checksum on a given buffer.
        /// </Summary>
        public static byte[] Compute(byte[] buffer, int offset, int count)
        {
            SHA1CryptoServiceProvider sha1 = 
                new SHA1CryptoServiceProvider();
            return sha1.ComputeHash(buffer, offset, count);
        }

        /// <Summary>
        /// Computes the SHA-1 checksum stream.
        /// </Summary>
        public static byte[] Compute(Stream stream, long offset, int count)
        {
            // The reader is closed below, which also closes the passed stream, so it cannot be
            // read again afterwards.
            BinaryReader br = new BinaryReader(stream);

            br.BaseStream.Position = offset;
            // Near the end of the stream this returns fewer than count bytes, and only those are
            // hashed.
            byte[] buffer = br.ReadBytes(count);

            br.Close();

            return Compute(buffer);
        }
    }
}
