using System;
using System.Text;

namespace RenneTix.Algorithms
{
    /// <Summary>
    /// Generic Checksum32 hash size 32 bit.
    /// </Summary>
    public class Checksum32
    {
        /// <Summary>
        /// Calculate Checksum32.
        /// </Summary>
        public static byte[] Compute(byte[] buffer)
        {
            uint result = 0;

            foreach (byte value in buffer)
            {
                // The sum wraps past uint range in the default unchecked context.
                result += value;
            }

            buffer = BitConverter.GetBytes(result);

            // Most significant byte first.
            Array.Reverse(buffer);

            return buffer;
        }
    }
}
