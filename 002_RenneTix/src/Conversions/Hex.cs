using System;

namespace RenneTix.Conversions {
    /// <summary>
    /// Class to handle hex conversions
    /// </summary>
    public class Hex {
        /// <param name="value">The value to convert to hex</param>
        /// <summary>
        /// Converts a number to its hex representation
        /// </summary>
        public static string ToHexString(long value) {
            try {
                // BitConverter.ToString joins bytes as "DE-AD", and dropping the dashes gives
                // "DEAD". Digit order follows the byte order ToByteArray.Int64 returns.
                return BitConverter.ToString(ToByteArray.Int64(value)).Replace("-", "");
            } catch (Exception ex) {
                // Callers receive a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <param name="value">The value to convert to hex</param>
        /// <summary>
        /// Converts a number to its hex representation
        /// </summary>
        public static string ToHexString(float value) {
            try {
                return ToHexString(ToByteArray.Single(value));
            } catch (Exception ex) {
                throw new Exception(ex.Message);
            }
        }

        /// <param name="value">The value to convert to hex</param>
        /// <summary>
        /// Converts a number to its hex representation
        /// </summary>
        public static string ToHexString(byte[] value) {
            try {
                // An empty array yields an empty string.
                return BitConverter.ToString(value).Replace("-", "");
            } catch (Exception ex) {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Strips separators and prefixes from a hex string and returns the requested range, padded to an even length
        /// </summary>
        public static string ToHexString(string hexString, int firstCharPos, int finalCharPos) {
            try {
                hexString = hexString.Replace(" ", "");
                hexString = hexString.Replace("-", "");
                hexString = hexString.Replace("0x", "");
                hexString = hexString.Replace("0X", "");

                // Keeps characters 0 to finalCharPos inclusive of the cleaned string, so
                // finalCharPos must be below its length. Example: "0x1A2B3" with 0 and 4 cleans to
                // "1A2B3" and is padded to "01A2B3".
                var kept = hexString.Remove(finalCharPos + 1, (hexString.Length - (finalCharPos + 1)));
                var result = kept.Substring(firstCharPos, kept.Length - firstCharPos);
                if (result.Length % 2 != 0)
                    return "0" + result;

                return result;
            }
            catch (Exception ex) {
                throw new Exception(ex.Message);
            }
        }
    }
}
