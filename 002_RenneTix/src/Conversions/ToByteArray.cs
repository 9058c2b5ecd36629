using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;

namespace RenneTix.Conversions {
    /// <summary>
    /// Converts values into byte arrays, most significant byte first
    /// </summary>
    public class ToByteArray {
        /// <summary>
        /// Takes the low byteCount bytes of value, most significant first. Example: 0x123456 with 3
        /// gives 12 34 56.
        /// </summary>
        private static byte[] BigEndian(ulong value, int byteCount) {
            var buffer = new byte[byteCount];
            for (var i = byteCount - 1; i >= 0; i--) {
                buffer[i] = (byte) (value & 0xFF);
                value >>= 8;
            }
            return buffer;
        }

        public static byte[] Int16(short value) { return BigEndian((ulong) value, 2); }

        public static byte[] UInt16(ushort value) { return BigEndian(value, 2); }

        public static byte[] Int24(int value) { return BigEndian((ulong) value, 3); }

        public static byte[] UInt24(uint value) { return BigEndian(value, 3); }

        public static byte[] Int32(int value) { return BigEndian((ulong) value, 4); }

        public static byte[] UInt32(uint value) { return BigEndian(value, 4); }

        public static byte[] Int40(long value) { return BigEndian((ulong) value, 5); }

        public static byte[] UInt40(ulong value) { return BigEndian(value, 5); }

        public static byte[] Int48(long value) { return BigEndian((ulong) value, 6); }

        public static byte[] UInt48(ulong value) { return BigEndian(value, 6); }

        public static byte[] Int56(long value) { return BigEndian((ulong) value, 7); }

        public static byte[] UInt56(ulong value) { return BigEndian(value, 7); }

        public static byte[] Int64(long value) { return BigEndian((ulong) value, 8); }

        public static byte[] UInt64(ulong value) { return BigEndian(value, 8); }

        public static byte[] Single(float value) {
            var buffer = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(buffer);
            return buffer;
        }

        public static byte[] Double(double value) {
            return BigEndian((ulong) BitConverter.DoubleToInt64Bits(value), 8);
        }

        /// <summary>
        /// Converts hex text such as "0x1A-2B 3C" into bytes; an odd digit count gets a leading zero
        /// </summary>
        public static byte[] HexToBytes(string value) {
            try {
                var digits = Regex.Replace(value, "0[xX]|[ -]", "").Length;
                var hex = Hex.ToHexString(value, 0, digits - 1);
                var buffer = new byte[hex.Length/2];
                for (var i = 0; i < buffer.Length; i++) {
                    buffer[i] = Convert.ToByte(hex.Substring(i*2, 2), 16);
                }
                return buffer;
            } catch (Exception ex) {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Encodes an image in the given format
        /// </summary>
        public static byte[] Image(Image value, ImageFormat format) {
            try {
                using (var stream = new MemoryStream()) {
                    value.Save(stream, format);
                    return stream.ToArray();
                }
            } catch (Exception ex) {
                throw new Exception(ex.Message);
            }
        }
    }
}
