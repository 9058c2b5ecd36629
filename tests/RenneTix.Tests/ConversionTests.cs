using System;
using System.Drawing;
using System.Drawing.Imaging;
using RenneTix.Conversions;
using Xunit;

namespace RenneTix.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void HexTextAndBytesConvertBothWays()
        {
            Assert.Equal("00000000DEADBEEF", Hex.ToHexString(0xDEADBEEFL));
            Assert.Equal("3F800000", Hex.ToHexString(1.0f));
            Assert.Equal("01A2B3", Hex.ToHexString("0x1A2B3", 0, 4));
            Assert.Equal(new byte[] { 0x01, 0xA2, 0xB3 }, ToByteArray.HexToBytes("0x1A-2B 3"));
            Assert.Equal(new byte[] { 0xFF, 0xFE, 0x07, 0xD1 }, ToByteArray.HexToBytes("FFFE07D1"));
            Assert.Throws<Exception>(() => ToByteArray.HexToBytes("XYZ"));
        }

        [Fact]
        public void FatTimeUnpacksDateAndTime()
        {
            // 2011-08-24 13:45:30: date (31 << 9 | 8 << 5 | 24), time (13 << 11 | 45 << 5 | 15).
            var fat = (31 << 9 | 8 << 5 | 24) << 16 | (13 << 11 | 45 << 5 | 15);
            Assert.Equal(new DateTime(2011, 8, 24, 13, 45, 30), Time.FatTimeDateT(fat));
            Assert.Throws<ArgumentOutOfRangeException>(() => Time.FatTimeDateT(0x00010000));
            var now = DateTime.Now;
            Assert.Equal(now, Time.ToDateTime(Time.ToInt64(now)));
        }

        [Fact]
        public void BytesBecomeImagesAndEmptyGivesThePlaceholder()
        {
            var png = ToByteArray.Image(new Bitmap(3, 2), ImageFormat.Png);
            Assert.Equal(new Size(3, 2), ToImage.BytesToImage(png).Size);
            Assert.NotNull(ToImage.BytesToImage(new byte[0]));
            Assert.Throws<Exception>(() => ToImage.BytesToImage(new byte[] { 1, 2, 3 }));
        }
    }
}
