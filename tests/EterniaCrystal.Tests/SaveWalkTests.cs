using System;
using System.IO;
using EterniaCrystal;
using EterniaCrystal.Types;
using RenneTix.IOPackage;
using Xunit;

namespace EterniaCrystal.Tests
{
    /// <summary>
    /// The editor's read and write-back walk over a decompressed save, without the window: the
    /// window parameter is not used by these steps. GlobalVariables is shared, so the tests stay in
    /// one class and run one at a time.
    /// </summary>
    public class SaveWalkTests
    {
        private class Read : ReadFile
        {
            public void Walk(Reader reader)
            {
                GlobalVariables.Character.Clear();
                GlobalVariables.Bank.Clear();
                GlobalVariables.Items.Clear();
                reader.Position = 153L;
                for (int i = 0; i < 4; i++)
                {
                    int length = reader.ReadInt32();
                    reader.Position += length;
                }
                Heroes(reader);
                Bank(reader);
                Items(reader);
                reader.Close();
            }

            // One window-taking step a method: Mono, which has no WPF, then never loads the window's type.
            private void Heroes(Reader reader) { readCharacter(null, reader); }

            private void Bank(Reader reader) { readBank(null, reader); }

            private void Items(Reader reader) { readItems(null, reader); }
        }

        private class Write : WriteFile
        {
            public void Walk(RWStream stream)
            {
                stream.Position = 153L;
                for (int i = 0; i < 4; i++)
                    skipString(stream);
                writeCharacter(stream);
                writeBank(stream);
                writeItems(stream);
                stream.Close();
            }
        }

        private static readonly Random Noise = new Random(5);

        private static void Gap(Writer w, int count)
        {
            var bytes = new byte[count];
            Noise.NextBytes(bytes);
            w.WriteBytes(bytes);
        }

        private static void Text(Writer w, string text)
        {
            w.WriteInt32(text.Length + 1);
            w.WriteString(text, StringType.Ascii, text.Length + 1);
        }

        private static void Item(Writer w, string type, string description)
        {
            Gap(w, 5);
            for (int i = 0; i < 4; i++) w.WriteUInt8((byte)(128 + i));
            Gap(w, 1);
            for (int i = 0; i < 10; i++) w.WriteUInt8((byte)(140 + i));
            w.WriteInt32(1000);
            w.WriteUInt8(129);
            w.WriteInt32(2000);
            w.WriteUInt8(2);
            w.WriteInt32(3000);
            w.WriteSingle(1.5f);
            w.WriteSingle(0.75f);
            Gap(w, 5);
            w.WriteUInt8(131);
            w.WriteInt32(4000);
            w.WriteInt32(5000);
            for (int i = 0; i < 5; i++) w.WriteUInt8((byte)(150 + i));
            w.WriteUInt8(1);
            w.WriteUInt8(3);
            Gap(w, 2);
            w.WriteInt64(0x123456789A);
            Gap(w, 25);
            for (int i = 0; i < 8; i++) w.WriteSingle(i / 8f);
            Text(w, "Sword");
            Text(w, "Smith");
            if (description == null) w.WriteInt32(0); else Text(w, description);
            Text(w, type);
        }

        /// <summary>
        /// A decompressed save with one hero wearing one item, two bank entries and one stored item.
        /// </summary>
        private static string BuildSave()
        {
            var stream = new MemoryStream();
            var w = new Writer(stream);
            Gap(w, 153);
            foreach (var s in new[] { "Player", "Title", "Skip", "Second" }) Text(w, s);
            w.WriteInt32(1);
            Gap(w, 33);
            w.WriteInt32(1);
            Gap(w, 1);
            for (int i = 0; i < 12; i++) w.WriteInt32(10 + i);
            Gap(w, 20);
            for (int i = 0; i < 12; i++) w.WriteSingle(i / 16f);
            Gap(w, 3);
            Text(w, "Hero");
            Text(w, "Game.WARRIORCharacter");
            for (int i = 0; i < 10; i++) Text(w, "Skill" + i);
            Gap(w, 4);
            w.WriteInt32(1);
            Item(w, "Helmet", null);
            Gap(w, 144);
            w.WriteInt32(1);
            Text(w, "Gold");
            w.WriteUInt8(7);
            w.WriteInt32(1);
            Text(w, "Gems");
            w.WriteUInt8(9);
            w.WriteUInt32(123456);
            w.WriteInt32(1);
            Item(w, "Boots", "Fast");
            Gap(w, 16);
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, stream.ToArray());
            return path;
        }

        [Fact]
        public void ReadsHeroesBankAndItems()
        {
            new Read().Walk(new Reader(BuildSave(), true));

            characters hero = Assert.Single(GlobalVariables.Character);
            Assert.Equal("Hero", hero.Name);
            Assert.Equal("Game.WARRIORCharacter", hero.Type);
            Assert.Equal("Skill9", hero.Skills[9]);
            Assert.Equal(new[] { 10, 13, 16, 21 }, new[] { hero.Health, hero.CastRate, hero.TowerHealth, hero.EXP });
            Assert.Equal(11 / 16f, hero.TertiaryColorGlow);
            equipment worn = Assert.Single(hero.Equipped);
            Assert.Equal(new byte[] { 1, 4, 13, 22, 2, 26 }, new[] { worn.GenericDamageResistance, worn.PoisonDamageResistance, worn.HeroHealth, worn.TowerAttackRate, worn.AdditionalProjectiles, worn.ShotsPerSecond });
            Assert.Equal(2, worn.ElementalDamageType);
            Assert.Equal(3, worn.Quality);
            Assert.Equal(0x123456789A, worn.Serial);
            Assert.Null(worn.Description);
            Assert.Equal("Helmet", worn.Type);

            Assert.Equal(new[] { "Gold", "Gems" }, GlobalVariables.Bank.ConvertAll(b => b.TypeName));
            Assert.Equal(9, GlobalVariables.Bank[1].Value);
            Assert.Equal(123456u, GlobalVariables.BankedMana);
            equipment stored = Assert.Single(GlobalVariables.Items);
            Assert.Equal("Fast", stored.Description);
            Assert.Equal(4000, stored.RangedDamage);
        }

        [Fact]
        public void WritesEditsBackWhereTheyWereRead()
        {
            var path = BuildSave();
            var original = File.ReadAllBytes(path);
            new Read().Walk(new Reader(path, true));

            // Unchanged values write back the very same bytes.
            new Write().Walk(new RWStream(path, true));
            Assert.Equal(original, File.ReadAllBytes(path));

            GlobalVariables.Character[0].Level = 99;
            GlobalVariables.Character[0].PrimaryColorRed = 0.25f;
            GlobalVariables.Character[0].Equipped[0].HeroHealth = 200;
            GlobalVariables.BankedMana = 7;
            GlobalVariables.Items[0].Serial = 42;
            GlobalVariables.Items[0].SecondaryColorGlow = 0.5f;
            new Write().Walk(new RWStream(path, true));
            Assert.Equal(original.Length, new FileInfo(path).Length);

            new Read().Walk(new Reader(path, true));
            Assert.Equal(99, GlobalVariables.Character[0].Level);
            Assert.Equal(0.25f, GlobalVariables.Character[0].PrimaryColorRed);
            Assert.Equal(200, GlobalVariables.Character[0].Equipped[0].HeroHealth);
            Assert.Equal(7u, GlobalVariables.BankedMana);
            Assert.Equal(42, GlobalVariables.Items[0].Serial);
            Assert.Equal(0.5f, GlobalVariables.Items[0].SecondaryColorGlow);
            Assert.Equal("Boots", GlobalVariables.Items[0].Type);
        }

        [Fact]
        public void SaveDataWritesTheExtractedFileIntoTheTempFolder()
        {
            if (Directory.Exists(GlobalVariables.TempPath))
                Directory.Delete(GlobalVariables.TempPath, true);
            GlobalVariables.Write.SaveData("savegame", new byte[] { 1, 2, 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(GlobalVariables.TempPath + "savegame"));
            Directory.Delete(GlobalVariables.TempPath, true);
        }
    }
}
