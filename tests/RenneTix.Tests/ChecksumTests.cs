using System.IO;
using System.Text;
using RenneTix.Algorithms;
using RenneTix.Conversions;
using Xunit;

namespace RenneTix.Tests
{
    /// <summary>
    /// The published check values for "123456789" (and "abc" for SHA-1).
    /// </summary>
    public class ChecksumTests
    {
        private static readonly byte[] Check = Encoding.ASCII.GetBytes("123456789");

        [Fact]
        public void ChecksumsMatchTheirCheckValues()
        {
            Assert.Equal("091E01DE", Hex.ToHexString(Adler32.Compute(Check)));
            Assert.Equal("000001DD", Hex.ToHexString(Checksum32.Compute(Check)));
            Assert.Equal("FC891918", Hex.ToHexString(Crc32Bzip2.Compute(Check)));
            Assert.Equal("340BC6D9", Hex.ToHexString(Crc32Jam.Compute(Check)));
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", Hex.ToHexString(Sha1.Compute(Encoding.ASCII.GetBytes("abc"))));
        }

        [Fact]
        public void RangesChecksumOnlyTheirBytes()
        {
            var padded = Encoding.ASCII.GetBytes("xx123456789");
            Assert.Equal("091E01DE", Hex.ToHexString(Adler32.Compute(padded, 2, 9)));
            Assert.Equal("FC891918", Hex.ToHexString(Crc32Bzip2.Compute(padded, 2, 9)));
            Assert.Equal("340BC6D9", Hex.ToHexString(Crc32Jam.Compute(padded, 2, 9)));
            Assert.Equal(Sha1.Compute(Check), Sha1.Compute(padded, 2, 9));

            // A caller's stream stays open for the next range.
            var stream = new MemoryStream(padded);
            Assert.Equal("091E01DE", Hex.ToHexString(Adler32.Compute(stream, 2, 9)));
            Assert.Equal("FC891918", Hex.ToHexString(Crc32Bzip2.Compute(stream, 2, 9)));
            Assert.Equal("340BC6D9", Hex.ToHexString(Crc32Jam.Compute(stream, 2, 9)));
            Assert.Equal(Sha1.Compute(Check), Sha1.Compute(stream, 2, 9));
            Assert.True(stream.CanRead);
        }

        [Fact]
        public void EmptyInputGivesTheInitialValues()
        {
            Assert.Equal("00000001", Hex.ToHexString(Adler32.Compute(new byte[0])));
            Assert.Equal("00000000", Hex.ToHexString(Crc32Bzip2.Compute(new byte[0])));
            Assert.Equal("FFFFFFFF", Hex.ToHexString(Crc32Jam.Compute(new byte[0])));
        }
    }
}
