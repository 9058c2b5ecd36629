/*
 * Loads a save package into the GlobalVariables collections. The first embedded file is extracted,
 * saved, decompressed by an external tool, and then parsed from a fixed offset. Parsing uses one
 * Reader whose position carries over, so readCharacter, readBank and readItems must run in that
 * order. Each reads its own count and records, and skips unparsed bytes with fixed position jumps.
 * Strings are stored as an Int32 length followed by that many ASCII bytes, and the last character
 * is dropped after reading.
 */
using System;
using System.IO;
using RenneTix.CONPackage;
using RenneTix.IOPackage;
using EterniaCrystal.Types;
using System.Windows;

namespace EterniaCrystal
{
	public class ReadFile
	{
		public void openFile(MainWindow main)
		{
			// Cleared first so that a second load does not append to the data of the previous one.
			GlobalVariables.Bank.Clear();
			GlobalVariables.Items.Clear();
			GlobalVariables.Character.Clear();
			if (Directory.Exists(GlobalVariables.TempPath))
			{
				// Deleting the temp folder and its contents removes leftover files from an earlier
				// load.
				Directory.Delete(GlobalVariables.TempPath, true);
			}
			Initialize packageInit = new Initialize(GlobalVariables.FilePath);
			Reader reader = null;
			// The reader and the package are closed even when a step below throws, so a failed load
			// leaves no file open.
			try
			{
				// Only the first embedded file is used; the later local paths are built from its
				// name under TempPath.
				byte[] data = packageInit.Extract(packageInit.EmbeddedFileNames[0]);
				GlobalVariables.CompressedFile = packageInit.EmbeddedFileNames[0];
				GlobalVariables.DecompressedFile = "Decompressed_";
				GlobalVariables.Write.SaveData(packageInit.EmbeddedFileNames[0], data);
				string DecompressedLocalFile = GlobalVariables.TempPath + GlobalVariables.DecompressedFile;
				string CompressedLocalFile = GlobalVariables.TempPath + GlobalVariables.CompressedFile;
				// The decompressed file must exist at DecompressedLocalFile before the Reader
				// opens it.
				main.RunExternalTool("Decompressing", CompressedLocalFile, DecompressedLocalFile);
				reader = new Reader(DecompressedLocalFile, true);
				// Parsing starts at this fixed offset. The four length-prefixed strings that
				// follow are all read so that the position lands on the character section; the
				// third is read only to skip it.
				reader.Position = 153L;
				int NameLength = reader.ReadInt32();
				string Username = reader.ReadString(StringType.Ascii, NameLength);
				int NameLength2 = reader.ReadInt32();
				string FirstTitle = reader.ReadString(StringType.Ascii, NameLength2);
				int NameLength3 = reader.ReadInt32();
				reader.ReadString(StringType.Ascii, NameLength3);
				int NameLength4 = reader.ReadInt32();
				string SecondTitle = reader.ReadString(StringType.Ascii, NameLength4);
				this.readCharacter(main, reader);
				this.readBank(main, reader);
				this.readItems(main, reader);
				// Loaded is set, and the window refreshed, only after all three sections parse; an
				// exception skips both.
				GlobalVariables.Loaded = true;
				main.ApplyLoadedState();
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				packageInit.Close();
			}
		}

		protected void readCharacter(MainWindow main, Reader reader)
		{
			int LockShow = reader.ReadInt32();
			// The number of bytes skipped after this Int32 depends on its sign: 33 if it is
			// positive, otherwise 29.
			if (LockShow > 0)
			{
				reader.Position += 33L;
			}
			else
			{
				reader.Position += 29L;
			}
			int HeroCount = reader.ReadInt32();
			GlobalVariables.CountChara = HeroCount;
			for (int j = 0; j < HeroCount; j++)
			{
				// Each hero record holds one skipped byte, twelve Int32 stats, 20 skipped bytes,
				// and twelve Single colour values in three groups of red, green, blue and glow.
				// Then come 3 skipped bytes, followed by the name, type and ten skill strings.
				characters chara = new characters();
				reader.Position += 1L;
				chara.Health = reader.ReadInt32();
				chara.Speed = reader.ReadInt32();
				chara.Damage = reader.ReadInt32();
				chara.CastRate = reader.ReadInt32();
				chara.Ability1 = reader.ReadInt32();
				chara.Ability2 = reader.ReadInt32();
				chara.TowerHealth = reader.ReadInt32();
				chara.TowerATKSpeed = reader.ReadInt32();
				chara.TowerDamage = reader.ReadInt32();
				chara.TowerRange = reader.ReadInt32();
				chara.Level = reader.ReadInt32();
				chara.EXP = reader.ReadInt32();
				reader.Position += 20L;
				chara.PrimaryColorRed = reader.ReadSingle();
				chara.PrimaryColorGreen = reader.ReadSingle();
				chara.PrimaryColorBlue = reader.ReadSingle();
				chara.PrimaryColorGlow = reader.ReadSingle();
				chara.SecondaryColorRed = reader.ReadSingle();
				chara.SecondaryColorGreen = reader.ReadSingle();
				chara.SecondaryColorBlue = reader.ReadSingle();
				chara.SecondaryColorGlow = reader.ReadSingle();
				chara.TertiaryColorRed = reader.ReadSingle();
				chara.TertiaryColorGreen = reader.ReadSingle();
				chara.TertiaryColorBlue = reader.ReadSingle();
				chara.TertiaryColorGlow = reader.ReadSingle();
				reader.Position += 3L;
				int CharaNameLen = reader.ReadInt32();
				// Remove(CharaNameLen - 1, 1) drops the final character, so a length of 6 reads
				// six bytes and keeps five. A length of zero would make Remove throw
				// ArgumentOutOfRangeException.
				chara.Name = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Type = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Skills[0] = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Skills[1] = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Skills[2] = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Skills[3] = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Skills[4] = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Skills[5] = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Skills[6] = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Skills[7] = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Skills[8] = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				CharaNameLen = reader.ReadInt32();
				chara.Skills[9] = reader.ReadString(StringType.Ascii, CharaNameLen).Remove(CharaNameLen - 1, 1);
				// The count of worn items follows these 4 skipped bytes.
				reader.Position += 4L;
				// Worn gear uses the same record layout as stored items, read by readEquipment.
				int EquippedCount = reader.ReadInt32();
				for (int k = 0; k < EquippedCount; k++)
				{
					chara.Equipped.Add(this.readEquipment(new equipment(), reader));
				}
				GlobalVariables.Character.Add(chara);
			}
		}

		protected void readBank(MainWindow main, Reader reader)
		{
			// Both lists that follow hold the same pair, a length-prefixed name and a single byte
			// value, and both are appended to the one Bank list.
			reader.Position += 144L;
			int SharedCount = reader.ReadInt32();
			int NameLength;
			for (int i = 0; i < SharedCount; i++)
			{
				bank entry = new bank();
				NameLength = reader.ReadInt32();
				entry.TypeName = reader.ReadString(StringType.Ascii, NameLength).Remove(NameLength - 1, 1);
				entry.Value = reader.ReadUInt8();
				GlobalVariables.Bank.Add(entry);
			}
			SharedCount = reader.ReadInt32();
			for (int j = 0; j < SharedCount; j++)
			{
				bank entry = new bank();
				NameLength = reader.ReadInt32();
				entry.TypeName = reader.ReadString(StringType.Ascii, NameLength).Remove(NameLength - 1, 1);
				entry.Value = reader.ReadUInt8();
				GlobalVariables.Bank.Add(entry);
			}
			// Read right after the second list ends.
			GlobalVariables.BankedMana = reader.ReadUInt32();
		}

		/// <summary> Reads the stored items </summary>
		protected void readItems(MainWindow main, Reader reader)
		{
			// Stored items come directly after BankedMana; each readEquipment call advances past
			// one full record.
			int itemCounts = reader.ReadInt32();
			for (int i = 0; i < itemCounts; i++)
			{
				GlobalVariables.Items.Add(this.readEquipment(new equipment(), reader));
			}
		}

		/// <summary> Reads the equipment/items </summary>
		protected equipment readEquipment(equipment equip, Reader reader)
		{
			// Hero Scales
			reader.Position += 5L;
			// Stat bytes are stored with a bias of 127, and the difference is cast back to byte.
			// For example, 130 gives 3, while 120 gives -7, which wraps to 249.
			equip.GenericDamageResistance = (byte)(reader.ReadUInt8() - 127);
			equip.FireDamageResistance = (byte)(reader.ReadUInt8() - 127);
			equip.LightningDamageResistance = (byte)(reader.ReadUInt8() - 127);
			equip.PoisonDamageResistance = (byte)(reader.ReadUInt8() - 127);
			reader.Position += 1L;
			equip.HeroHealth = (byte)(reader.ReadUInt8() - 127);
			equip.HeroSpeed = (byte)(reader.ReadUInt8() - 127);
			equip.HeroDamage = (byte)(reader.ReadUInt8() - 127);
			equip.HeroCastingRate = (byte)(reader.ReadUInt8() - 127);
			equip.HeroAbility1 = (byte)(reader.ReadUInt8() - 127);
			equip.HeroAbility2 = (byte)(reader.ReadUInt8() - 127);
			// Tower Scales
			equip.TowerHealth = (byte)(reader.ReadUInt8() - 127);
			equip.TowerBaseDamage = (byte)(reader.ReadUInt8() - 127);
			equip.TowerAreaOfEffect = (byte)(reader.ReadUInt8() - 127);
			equip.TowerAttackRate = (byte)(reader.ReadUInt8() - 127);
			// Base Weapon Stats
			equip.BaseDamage = reader.ReadInt32();
			equip.AdditionalProjectiles = (byte)(reader.ReadUInt8() - 127);
			equip.ProjectileSpeed = reader.ReadInt32();
			// Read without the bias, unlike the byte stats around it.
			equip.ElementalDamageType = reader.ReadUInt8();
			equip.ElementalDamage = reader.ReadInt32();
			equip.Size = reader.ReadSingle();
			equip.ATKSpeed = reader.ReadSingle();
			// Level and EXP are read raw; only the single-byte modifiers carry the bias.
			equip.CurrentLevel = reader.ReadUInt8();
			equip.EXP = reader.ReadInt32();
			// Ranged Weapon Stats
			equip.Range = (byte)(reader.ReadUInt8() - 127);
			equip.RangedDamage = reader.ReadInt32();
			equip.ClipSize = reader.ReadInt32();
			equip.ReloadSpeed = (byte)(reader.ReadUInt8() - 127);
			equip.KnockBackBonus = (byte)(reader.ReadUInt8() - 127);
			equip.ChargedSpeed = (byte)(reader.ReadUInt8() - 127);
			equip.ShotsPerSecond = (byte)(reader.ReadUInt8() - 127);
			// General Stats
			equip.PrimaryName = (byte)(reader.ReadUInt8() - 127);
			// SecondaryName, Quality and the two colour bytes are kept raw, without the 127 bias.
			equip.SecondaryName = reader.ReadUInt8();
			equip.Quality = reader.ReadUInt8();
			equip.Color = reader.ReadUInt8();
			equip.SecondaryColor = reader.ReadUInt8();
			// Serial is an Int64 read as-is, and 4 skipped bytes separate it from MaxLevel.
			equip.Serial = reader.ReadInt64();
			reader.Position += 4L;
			equip.MaxLevel = reader.ReadUInt8();
			// Unknowns
			reader.Position += 18L;
			// Only a byte equal to 1 counts as locked; any other value reads as unlocked.
			equip.Locked = reader.ReadInt8() == 1;
			reader.Position += 1L;
			// Colors
			equip.PrimaryColorRed = reader.ReadSingle();
			equip.PrimaryColorGreen = reader.ReadSingle();
			equip.PrimaryColorBlue = reader.ReadSingle();
			equip.PrimaryColorGlow = reader.ReadSingle();
			equip.SecondaryColorRed = reader.ReadSingle();
			equip.SecondaryColorGreen = reader.ReadSingle();
			equip.SecondaryColorBlue = reader.ReadSingle();
			equip.SecondaryColorGlow = reader.ReadSingle();
			// Strings
			int NameLength = reader.ReadInt32();
			equip.Name = reader.ReadString(StringType.Ascii, NameLength).Remove(NameLength - 1, 1);
			NameLength = reader.ReadInt32();
			equip.ForgedBy = reader.ReadString(StringType.Ascii, NameLength).Remove(NameLength - 1, 1);
			NameLength = reader.ReadInt32();
			// The description may be empty, so it is read only for a positive length. The other
			// strings here assume a length of at least 1 for Remove.
			if (NameLength > 0)
			{
				equip.Description = reader.ReadString(StringType.Ascii, NameLength).Remove(NameLength - 1, 1);
			}
			NameLength = reader.ReadInt32();
			equip.Type = reader.ReadString(StringType.Ascii, NameLength).Remove(NameLength - 1, 1);
			return equip;
		}
	}
}
