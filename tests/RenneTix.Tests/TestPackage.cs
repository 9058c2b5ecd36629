using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RenneTix.Tests
{
    /// <summary>
    /// Writes a small Type0 CON package (base 0xB000, one level 0 table) from the format facts:
    /// the file table in data block 0, then each file's blocks, consecutive or chained in reverse.
    /// Type1 makes a LIVE package (base 0xA000) whose level 0 table has two copies, the second
    /// current and the first filled with other bytes; that copy and the data blocks sit at the same
    /// offsets as in Type0, so only the header differs.
    /// </summary>
    internal static class TestPackage
    {
        internal const string TitleName = "Test Title";
        internal const string DisplayName = "Test Save";
        internal const uint TitleId = 0x415608C3;
        internal const long ProfileId = 0x0009000012345678;

        internal static string Write(bool type1, params (string Name, byte[] Data, bool Consecutive)[] files)
        {
            var blocks = new System.Collections.Generic.List<byte[]> { new byte[0x1000] };
            var next = new System.Collections.Generic.List<uint> { 0xFFFFFF };
            for (var f = 0; f < files.Length; f++)
            {
                var count = (files[f].Data.Length + 0xFFF) / 0x1000;
                var order = new uint[count];
                for (var i = 0; i < count; i++)
                    order[i] = (uint)(blocks.Count + (files[f].Consecutive ? i : count - 1 - i));
                for (var i = 0; i < count; i++)
                {
                    blocks.Add(new byte[0x1000]);
                    next.Add(0);
                }
                for (var i = 0; i < count; i++)
                {
                    Array.Copy(files[f].Data, i * 0x1000, blocks[(int)order[i]], 0, Math.Min(0x1000, files[f].Data.Length - i * 0x1000));
                    next[(int)order[i]] = i + 1 < count ? order[i + 1] : 0xFFFFFF;
                }
                var entry = new byte[0x40];
                Encoding.ASCII.GetBytes(files[f].Name).CopyTo(entry, 0);
                entry[0x28] = (byte)(files[f].Name.Length | (files[f].Consecutive ? 0x40 : 0));
                Le24(entry, 0x29, (uint)count);
                Le24(entry, 0x2C, (uint)count);
                Le24(entry, 0x2F, count > 0 ? order[0] : 0);
                entry[0x32] = entry[0x33] = 0xFF;
                Be(entry, 0x34, (uint)files[f].Data.Length, 4);
                entry.CopyTo(blocks[0], f * 0x40);
            }

            var package = new byte[0xB000 + 0x1000 * (blocks.Count + 1)];
            var baseOffset = type1 ? 0xA000 : 0xB000;
            Encoding.ASCII.GetBytes(type1 ? "LIVE" : "CON ").CopyTo(package, 0);
            Be(package, 0x340, type1 ? 0x971AU : 0xAD0E, 4);
            Be(package, 0x344, 1, 4);
            Be(package, 0x348, 2, 4);
            Be(package, 0x34C, (ulong)(package.Length - baseOffset), 8);
            Be(package, 0x360, TitleId, 4);
            Be(package, 0x371, (ulong)ProfileId, 8);
            package[0x379] = 0x24;
            package[0x37B] = (byte)(type1 ? 2 : 1);
            package[0x37C] = 1;
            Be(package, 0x395, (uint)blocks.Count, 4);
            Encoding.BigEndianUnicode.GetBytes(DisplayName).CopyTo(package, 0x411);
            Encoding.BigEndianUnicode.GetBytes(TitleName).CopyTo(package, 0x1691);
            if (type1)
                Bytes(0x1000, 5).CopyTo(package, 0xA000);

            using (var sha1 = SHA1.Create())
            {
                for (var b = 0; b < blocks.Count; b++)
                {
                    blocks[b].CopyTo(package, 0xC000 + b * 0x1000);
                    var entry = 0xB000 + b * 0x18;
                    sha1.ComputeHash(blocks[b]).CopyTo(package, entry);
                    package[entry + 0x14] = 0x80;
                    Be(package, entry + 0x15, next[b], 3);
                }
                sha1.ComputeHash(package, 0xB000, 0x1000).CopyTo(package, 0x381);
                sha1.ComputeHash(package, 0x344, baseOffset - 0x344).CopyTo(package, 0x32C);
            }
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, package);
            return path;
        }

        internal static byte[] Bytes(int count, int seed)
        {
            var data = new byte[count];
            new Random(seed).NextBytes(data);
            return data;
        }

        private static void Le24(byte[] target, int offset, uint value)
        {
            target[offset] = (byte)value;
            target[offset + 1] = (byte)(value >> 8);
            target[offset + 2] = (byte)(value >> 16);
        }

        private static void Be(byte[] target, int offset, ulong value, int count)
        {
            for (var i = count - 1; i >= 0; i--, value >>= 8)
                target[offset + i] = (byte)value;
        }
    }
}
