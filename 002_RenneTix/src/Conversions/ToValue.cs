using System;

namespace RenneTix.Conversions {
    /// <summary>
    /// Converts byte arrays, most significant byte first, into values
    /// </summary>
    public class ToValue {
        /// <summary>
        /// Reads up to eight bytes as one number; 12 34 gives 0x1234.
        /// </summary>
        public static long ToInt64(byte[] value) {
            long result = 0;
            foreach (var b in value) {
                result = (result << 8) | b;
            }
            return result;
        }
    }
}
