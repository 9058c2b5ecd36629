using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using RenneTix.CONPackage;
using Xunit;

namespace RenneTix.Tests
{
    public class PackageTests
    {
        private static readonly byte[] Save = TestPackage.Bytes(0x2800, 1);
        private static readonly byte[] Chained = TestPackage.Bytes(0x3100, 2);

        private static string TwoFiles()
        {
            return TestPackage.Write(false, ("savegame.dat", Save, true), ("chained.bin", Chained, false));
        }

        [Fact]
        public void OpensAPackageAndListsItsFiles()
        {
            var package = new Initialize(TwoFiles());
            Assert.Equal(new[] { "savegame.dat", "chained.bin" }, package.EmbeddedFileNames);
            package.Close();
        }

        [Fact]
        public void ExtractsConsecutiveAndChainedFiles()
        {
            var package = new Initialize(TwoFiles());
            Assert.Equal(Save, package.Extract("savegame.dat"));
            Assert.Equal(Chained, package.Extract("chained.bin"));
            package.Close();
        }

        [Fact]
        public void ReadsTheHeaderFields()
        {
            var header = new Initialize(TwoFiles()).HeaderData;
            Assert.Equal(TestPackage.TitleName, header.TitleName);
            Assert.Equal(TestPackage.DisplayName, header.DisplayName);
            Assert.Equal("00000000415608C3", header.TitleID);
            Assert.Equal("0009000012345678", header.ProfileID);
            Assert.Equal(Initialize.ContentType.SavedGame, header.ContentType);
        }

        [Fact]
        public void RefusesWhatIsNotAPackage()
        {
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, TestPackage.Bytes(0x10000, 3));
            Assert.Throws<Exception>(() => new Initialize(path));
            File.WriteAllBytes(path, new byte[2]);
            Assert.Throws<Exception>(() => new Initialize(path));
            // The file is not left locked by the refused attempt.
            File.Delete(path);
        }

        [Theory]
        [InlineData(0x5432)]
        [InlineData(0x800)]
        public void InjectReplacesAFileAndRehashes(int length)
        {
            var path = TwoFiles();
            var data = TestPackage.Bytes(length, 4);
            var package = new Initialize(path);
            package.Inject("savegame.dat", data);
            package.Close();

            package = new Initialize(path);
            Assert.Equal(data, package.Extract("savegame.dat"));
            Assert.Equal(Chained, package.Extract("chained.bin"));
            Assert.Equal(new FileInfo(path).Length - 0xB000, package.HeaderData.ContentSize);
            package.Close();
            AssertHashes(File.ReadAllBytes(path));
        }

        [Fact]
        public void InjectKeepsTheCurrentTableCopyWhenAType1PackageGrows()
        {
            var files = new[] { TestPackage.Bytes(0x800, 5), TestPackage.Bytes(0x900, 6), TestPackage.Bytes(0x700, 7) };
            var path = TestPackage.Write(true, ("a.bin", files[0], true), ("b.bin", files[1], true), ("c.bin", files[2], true));
            var package = new Initialize(path);
            // b.bin gets a second block at the end, so its blocks are chained; a.bin's 168 blocks
            // take the package past 0xAA blocks, to a level 1 table.
            files[1] = TestPackage.Bytes(0x1800, 8);
            package.Inject("b.bin", files[1]);
            files[0] = TestPackage.Bytes(688005, 9);
            package.Inject("a.bin", files[0]);
            package.Close();

            package = new Initialize(path);
            Assert.Equal(files, new[] { "a.bin", "b.bin", "c.bin" }.Select(package.Extract));
            package.Close();
        }

        [Fact]
        public void InjectRefusesAnUnknownFile()
        {
            var package = new Initialize(TwoFiles());
            Assert.Throws<Exception>(() => package.Inject("missing.dat", new byte[1]));
            package.Close();
        }

        [Fact]
        public void SavesHeaderEdits()
        {
            var path = TwoFiles();
            var package = new Initialize(path);
            package.HeaderData.DisplayName = new string('R', 0x50);
            package.HeaderData.TitleName = "Other Title";
            package.HeaderData.ProfileID = "E000012345678901";
            package.HeaderData.ConsoleID = "0102";
            package.Save();
            package.Close();

            var header = new Initialize(path).HeaderData;
            // A slot holds 0x40 characters: a longer name is cut, not spilled into the next language's.
            Assert.Equal(new string('R', 0x40), header.DisplayName);
            header.SetLanguage(HeaderData.LanguagesType.Japanese);
            Assert.Equal("", header.DisplayName);
            Assert.Equal("Other Title", header.TitleName);
            Assert.Equal("E000012345678901", header.ProfileID);
            Assert.Equal("0102000000", header.ConsoleID);
            AssertHashes(File.ReadAllBytes(path));
        }

        /// <summary>
        /// Every used level 0 entry holds its block's SHA-1, 0x381 the table's and 0x32C the header's.
        /// </summary>
        private static void AssertHashes(byte[] file)
        {
            using (var sha1 = SHA1.Create())
            {
                var count = (file[0x395] << 24) | (file[0x396] << 16) | (file[0x397] << 8) | file[0x398];
                Assert.Equal(file.Length, 0xB000 + 0x1000 * (count + 1));
                for (var b = 0; b < count; b++)
                {
                    if (file[0xB000 + b * 0x18 + 0x14] == 0x80)
                        Assert.Equal(sha1.ComputeHash(file, 0xC000 + b * 0x1000, 0x1000), file.Skip(0xB000 + b * 0x18).Take(0x14));
                }
                Assert.Equal(sha1.ComputeHash(file, 0xB000, 0x1000), file.Skip(0x381).Take(0x14));
                Assert.Equal(sha1.ComputeHash(file, 0x344, 0xB000 - 0x344), file.Skip(0x32C).Take(0x14));
            }
        }
    }
}
