/*
 * Holds one hero's saved data: name, type, skills, combat and tower stats, progression, three
 * color sets, and equipped items.
 */
using System;
using System.Collections.Generic;

namespace EterniaCrystal.Types
{
    public class characters
    {
        public string Name { get; set; }

        /// <summary>
        /// SelectChara splits this on '.' and uses the second segment, minus "Character", to choose
        /// a button template.
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Starts as ten null slots, not an empty array.
        /// </summary>
        public string[] Skills { get; set; } = new string[10];
        public int Health { get; set; }
        public int Speed { get; set; }
        public int Damage { get; set; }
        public int CastRate { get; set; }
        public int Ability1 { get; set; }
        public int Ability2 { get; set; }
        public int TowerHealth { get; set; }
        public int TowerATKSpeed { get; set; }
        public int TowerDamage { get; set; }
        public int TowerRange { get; set; }
        public int Level { get; set; }
        public int EXP { get; set; }
        /// <summary>
        /// Each color set has red, green, blue and glow channels stored as floats.
        /// </summary>
        public float PrimaryColorRed { get; set; }
        public float PrimaryColorGreen { get; set; }
        public float PrimaryColorBlue { get; set; }
        public float PrimaryColorGlow { get; set; }
        public float SecondaryColorRed { get; set; }
        public float SecondaryColorGreen { get; set; }
        public float SecondaryColorBlue { get; set; }
        public float SecondaryColorGlow { get; set; }
        public float TertiaryColorRed { get; set; }
        public float TertiaryColorGreen { get; set; }
        public float TertiaryColorBlue { get; set; }
        public float TertiaryColorGlow { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new instance never has a null Equipped.
        /// </summary>
        public List<equipment> Equipped { get; set; } = new List<equipment>();
    }
}
