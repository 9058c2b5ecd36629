using System;
using System.IO;
using RenneTix.IOPackage;
using Xunit;

namespace RenneTix.Tests
{
    public class IOTests
    {
        [Fact]
        public void WriterAndReaderKeepByteOrder()
        {
            var buffer = new byte[23];
            var writer = new Writer(buffer);
            writer.WriteInt32(0x12345678);
            writer.WriteUInt24(0xABCDEF);
            writer.WriteSingle(1.5f);
            writer.WriteInt32(0x12345678, false);
            writer.WriteInt64(-2);
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78, 0xAB, 0xCD, 0xEF, 0x3F, 0xC0, 0, 0, 0x78, 0x56, 0x34, 0x12 }, new ArraySegment<byte>(buffer, 0, 15));

            var reader = new Reader(new MemoryStream(buffer));
            Assert.Equal(0x12345678, reader.ReadInt32());
            reader.Position += 3;
            Assert.Equal(1.5f, reader.ReadSingle());
            reader.IsBigEndian = false;
            Assert.Equal(0x12345678u, reader.ReadUInt32());
            reader.IsBigEndian = true;
            Assert.Equal(-2L, reader.ReadInt64());
            Assert.Throws<Exception>(() => reader.ReadUInt8());
        }

        [Fact]
        public void StringsArePaddedWithNuls()
        {
            var buffer = new byte[12];
            var writer = new Writer(buffer);
            writer.WriteString("ab", StringType.Ascii, 4);
            writer.WriteString("ab", StringType.Unicode, 4);
            Assert.Equal(new byte[] { 0x61, 0x62, 0, 0, 0, 0x61, 0, 0x62, 0, 0, 0, 0 }, buffer);

            var reader = new Reader(new MemoryStream(buffer));
            Assert.Equal("ab\0\0", reader.ReadString(StringType.Ascii, 4));
            Assert.Equal("ab\0\0", reader.ReadString(StringType.Unicode, 8));
            Assert.Equal("", reader.ReadString(StringType.Ascii, 4));

            // Little-endian keeps ASCII in order and gives UTF-16LE.
            buffer = new byte[12];
            writer = new Writer(buffer) { IsBigEndian = false };
            writer.WriteString("ab", StringType.Ascii, 4);
            writer.WriteString("ab", StringType.Unicode, 4);
            Assert.Equal(new byte[] { 0x61, 0x62, 0, 0, 0x61, 0, 0x62, 0, 0, 0, 0, 0 }, buffer);
        }

        [Fact]
        public void HexStringsWriteFromTheirOffset()
        {
            var buffer = new byte[4];
            var writer = new Writer(buffer);
            writer.WriteHexString("AABBCC", 1);
            writer.IsBigEndian = false;
            writer.WriteHexString("AABBCC", 1);
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xCC, 0xBB }, buffer);
        }

        [Fact]
        public void WritingToAFileClosesTheTemporaryFile()
        {
            var before = Directory.GetFiles(Path.GetTempPath(), "*.RenneTix");
            var writer = new Writer();
            var path = Path.GetTempFileName();
            writer.Write(path, true);
            Assert.Equal(before, Directory.GetFiles(Path.GetTempPath(), "*.RenneTix"));
            writer.WriteUInt16(0x1234);
            writer.Close();
            Assert.Equal(new byte[] { 0x12, 0x34 }, File.ReadAllBytes(path));
        }

        [Fact]
        public void UndefinedStringTypesAreInvalidParameters()
        {
            var writer = new Writer(new byte[4]);
            Assert.Equal("Invalid Parameters", Assert.Throws<Exception>(() => writer.WriteString("a", (StringType)0, 1)).Message);
            var reader = new Reader(new MemoryStream(new byte[4]));
            Assert.Equal("Invalid Parameters", Assert.Throws<Exception>(() => reader.ReadString((StringType)3, 1)).Message);
        }
    }
}
