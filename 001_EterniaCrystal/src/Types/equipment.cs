namespace EterniaCrystal.Types
{
    /// <summary>
    /// Data for one item, worn by a hero or stored. Bank and charaInventory store each instance in a
    /// button's Tag.
    /// </summary>
    public class equipment
    {
        public byte GenericDamageResistance { get; set; }
        public byte FireDamageResistance { get; set; }
        public byte LightningDamageResistance { get; set; }
        public byte PoisonDamageResistance { get; set; }
        public byte HeroHealth { get; set; }
        public byte HeroSpeed { get; set; }
        public byte HeroDamage { get; set; }
        public byte HeroCastingRate { get; set; }
        public byte HeroAbility1 { get; set; }
        public byte HeroAbility2 { get; set; }
        public byte TowerHealth { get; set; }
        public byte TowerBaseDamage { get; set; }
        public byte TowerAreaOfEffect { get; set; }
        public byte TowerAttackRate { get; set; }
        public int BaseDamage { get; set; }
        public byte AdditionalProjectiles { get; set; }
        public int ProjectileSpeed { get; set; }
        public byte ElementalDamageType { get; set; }
        public int ElementalDamage { get; set; }
        public float Size { get; set; }
        public float ATKSpeed { get; set; }
        public byte CurrentLevel { get; set; }
        public int EXP { get; set; }
        public byte Range { get; set; }
        public int RangedDamage { get; set; }
        public int ClipSize { get; set; }
        public byte ReloadSpeed { get; set; }
        public byte KnockBackBonus { get; set; }
        public byte ChargedSpeed { get; set; }
        public byte ShotsPerSecond { get; set; }
        public byte PrimaryName { get; set; }
        public byte SecondaryName { get; set; }
        public byte Quality { get; set; }
        public byte Color { get; set; }
        public byte SecondaryColor { get; set; }
        public long Serial { get; set; }
        public byte MaxLevel { get; set; }
        public bool Locked { get; set; }
        public float PrimaryColorRed { get; set; }
        public float PrimaryColorGreen { get; set; }
        public float PrimaryColorBlue { get; set; }
        public float PrimaryColorGlow { get; set; }
        public float SecondaryColorRed { get; set; }
        public float SecondaryColorGreen { get; set; }
        public float SecondaryColorBlue { get; set; }
        public float SecondaryColorGlow { get; set; }
        public string Name { get; set; }
        public string ForgedBy { get; set; }

        /// <summary>
        /// Stays null when the save holds an empty description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// MainWindow picks the item's slot and icon by the words it contains, e.g. "Helmet".
        /// </summary>
        public string Type { get; set; }
    }
}
