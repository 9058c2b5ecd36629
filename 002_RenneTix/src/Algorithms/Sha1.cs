using System.IO;
using System.Text;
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
            using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                return sha1.ComputeHash(buffer);
        }
        /// <Summary>
        /// Computes the SHA-1 checksum on a given buffer.
        /// </Summary>
        public static byte[] Compute(byte[] buffer, int offset, int count)
        {
            using (SHA1CryptoServiceProvider sha1 = 
                new SHA1CryptoServiceProvider())
                return sha1.ComputeHash(buffer, offset, count);
        }

        /// <Summary>
        /// Computes the SHA-1 checksum stream.
        /// </Summary>
        public static byte[] Compute(Stream stream, long offset, int count)
        {
            // Closing the reader below leaves the passed stream open for the caller.
            BinaryReader br = new BinaryReader(stream, Encoding.UTF8, true);

            br.BaseStream.Position = offset;
            // Near the end of the stream this returns fewer than count bytes, and only those are
            // hashed.
            byte[] buffer = br.ReadBytes(count);

            br.Close();

            return Compute(buffer);
        }
    }
}
