using System;
using System.IO;
using RenneTix.CONPackage;
using RenneTix.IOPackage;
using EterniaCrystal.Types;

namespace EterniaCrystal
{
	/// <summary>
	/// Writes the edited values back into the decompressed save, then compresses it and puts it back
	/// into the package. The walk and skips mirror ReadFile; bytes the editor cannot change are
	/// skipped, so they stay as they are.
	/// </summary>
	public class WriteFile
	{
		/// <summary> Writes an extracted file into TempPath, creating the folder </summary>
		public void SaveData(string name, byte[] data)
		{
			Directory.CreateDirectory(GlobalVariables.TempPath);
			File.WriteAllBytes(GlobalVariables.TempPath + name, data);
		}

		public void saveFile(MainWindow main)
		{
			string DecompressedLocalFile = GlobalVariables.TempPath + GlobalVariables.DecompressedFile;
			string CompressedLocalFile = GlobalVariables.TempPath + GlobalVariables.CompressedFile;
			RWStream stream = new RWStream(DecompressedLocalFile, true);
			stream.Position = 153L;
			// The four header strings are not edited.
			for (int i = 0; i < 4; i++)
			{
				this.skipString(stream);
			}
			this.writeCharacter(stream);
			this.writeBank(stream);
			this.writeItems(stream);
			stream.Close();
			main.RunExternalTool("Compressing", DecompressedLocalFile, CompressedLocalFile);
			Initialize packageInit = new Initialize(GlobalVariables.FilePath);
			packageInit.Inject(GlobalVariables.CompressedFile, File.ReadAllBytes(CompressedLocalFile));
			packageInit.Close();
		}

		/// <summary> Moves past a 4-byte length and that many bytes </summary>
		protected void skipString(RWStream stream)
		{
			int NameLength = stream.ReadInt32();
			stream.Position += NameLength;
		}

		protected void writeCharacter(RWStream stream)
		{
			int LockShow = stream.ReadInt32();
			stream.Position += (LockShow > 0) ? 33L : 29L;
			int HeroCount = stream.ReadInt32();
			for (int j = 0; j < HeroCount; j++)
			{
				characters chara = GlobalVariables.Character[j];
				stream.Position += 1L;
				stream.WriteInt32(chara.Health);
				stream.WriteInt32(chara.Speed);
				stream.WriteInt32(chara.Damage);
				stream.WriteInt32(chara.CastRate);
				stream.WriteInt32(chara.Ability1);
				stream.WriteInt32(chara.Ability2);
				stream.WriteInt32(chara.TowerHealth);
				stream.WriteInt32(chara.TowerATKSpeed);
				stream.WriteInt32(chara.TowerDamage);
				stream.WriteInt32(chara.TowerRange);
				stream.WriteInt32(chara.Level);
				stream.WriteInt32(chara.EXP);
				stream.Position += 20L;
				stream.WriteSingle(chara.PrimaryColorRed);
				stream.WriteSingle(chara.PrimaryColorGreen);
				stream.WriteSingle(chara.PrimaryColorBlue);
				stream.WriteSingle(chara.PrimaryColorGlow);
				stream.WriteSingle(chara.SecondaryColorRed);
				stream.WriteSingle(chara.SecondaryColorGreen);
				stream.WriteSingle(chara.SecondaryColorBlue);
				stream.WriteSingle(chara.SecondaryColorGlow);
				stream.WriteSingle(chara.TertiaryColorRed);
				stream.WriteSingle(chara.TertiaryColorGreen);
				stream.WriteSingle(chara.TertiaryColorBlue);
				stream.WriteSingle(chara.TertiaryColorGlow);
				stream.Position += 3L;
				// Name, type and the ten skills.
				for (int i = 0; i < 12; i++)
				{
					this.skipString(stream);
				}
				stream.Position += 4L;
				int EquippedCount = stream.ReadInt32();
				for (int k = 0; k < EquippedCount; k++)
				{
					this.writeEquipment(chara.Equipped[k], stream);
				}
			}
		}

		protected void writeBank(RWStream stream)
		{
			stream.Position += 144L;
			// Two shared lists of a name and one byte each, not edited.
			for (int list = 0; list < 2; list++)
			{
				int SharedCount = stream.ReadInt32();
				for (int i = 0; i < SharedCount; i++)
				{
					this.skipString(stream);
					stream.Position += 1L;
				}
			}
			stream.WriteUInt32(GlobalVariables.BankedMana);
		}

		protected void writeItems(RWStream stream)
		{
			int itemCounts = stream.ReadInt32();
			for (int i = 0; i < itemCounts; i++)
			{
				this.writeEquipment(GlobalVariables.Items[i], stream);
			}
		}

		/// <summary> Writes one item where ReadFile.readEquipment read it, the 127 offsets restored </summary>
		protected void writeEquipment(equipment equip, RWStream stream)
		{
			// Hero Scales
			stream.Position += 5L;
			stream.WriteUInt8((byte)(equip.GenericDamageResistance + 127));
			stream.WriteUInt8((byte)(equip.FireDamageResistance + 127));
			stream.WriteUInt8((byte)(equip.LightningDamageResistance + 127));
			stream.WriteUInt8((byte)(equip.PoisonDamageResistance + 127));
			stream.Position += 1L;
			stream.WriteUInt8((byte)(equip.HeroHealth + 127));
			stream.WriteUInt8((byte)(equip.HeroSpeed + 127));
			stream.WriteUInt8((byte)(equip.HeroDamage + 127));
			stream.WriteUInt8((byte)(equip.HeroCastingRate + 127));
			stream.WriteUInt8((byte)(equip.HeroAbility1 + 127));
			stream.WriteUInt8((byte)(equip.HeroAbility2 + 127));
			// Tower Scales
			stream.WriteUInt8((byte)(equip.TowerHealth + 127));
			stream.WriteUInt8((byte)(equip.TowerBaseDamage + 127));
			stream.WriteUInt8((byte)(equip.TowerAreaOfEffect + 127));
			stream.WriteUInt8((byte)(equip.TowerAttackRate + 127));
			// Base Weapon Stats
			stream.WriteInt32(equip.BaseDamage);
			stream.WriteUInt8((byte)(equip.AdditionalProjectiles + 127));
			stream.WriteInt32(equip.ProjectileSpeed);
			stream.WriteUInt8(equip.ElementalDamageType);
			stream.WriteInt32(equip.ElementalDamage);
			stream.WriteSingle(equip.Size);
			stream.WriteSingle(equip.ATKSpeed);
			// Current level and EXP are not edited.
			stream.Position += 5L;
			// Ranged Weapon Stats
			stream.WriteUInt8((byte)(equip.Range + 127));
			stream.WriteInt32(equip.RangedDamage);
			stream.WriteInt32(equip.ClipSize);
			stream.WriteUInt8((byte)(equip.ReloadSpeed + 127));
			stream.WriteUInt8((byte)(equip.KnockBackBonus + 127));
			stream.WriteUInt8((byte)(equip.ChargedSpeed + 127));
			stream.WriteUInt8((byte)(equip.ShotsPerSecond + 127));
			// General Stats
			stream.WriteUInt8((byte)(equip.PrimaryName + 127));
			stream.WriteUInt8(equip.SecondaryName);
			stream.WriteUInt8(equip.Quality);
			// The two color bytes are not edited.
			stream.Position += 2L;
			stream.WriteInt64(equip.Serial);
			// 4 bytes, max level, 18 unknowns, the locked byte and one more: none edited.
			stream.Position += 25L;
			// Colors
			stream.WriteSingle(equip.PrimaryColorRed);
			stream.WriteSingle(equip.PrimaryColorGreen);
			stream.WriteSingle(equip.PrimaryColorBlue);
			stream.WriteSingle(equip.PrimaryColorGlow);
			stream.WriteSingle(equip.SecondaryColorRed);
			stream.WriteSingle(equip.SecondaryColorGreen);
			stream.WriteSingle(equip.SecondaryColorBlue);
			stream.WriteSingle(equip.SecondaryColorGlow);
			// Name, forged by, description (its length may be 0) and type.
			for (int i = 0; i < 4; i++)
			{
				this.skipString(stream);
			}
		}
	}
}
