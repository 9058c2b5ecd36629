using CustomControlLibrary;
using EterniaCrystal.Types;
using System.Windows;
using System.Windows.Controls;

namespace EterniaCrystal.Controls
{
    /// <summary>
    /// Lógica interna para CharaEdit.xaml
    /// </summary>
    public partial class CharaEdit : UserControl
    {
        public event RoutedEventHandler CloseWindow;
        public CharaEdit()
        {
            InitializeComponent();
            // Health and level cannot go below zero, unlike the stat boxes below, which accept
            // negative values down to int.MinValue.
            HealthUpDown.Maximum = int.MaxValue;
            HealthUpDown.Minimum = 0;
            LevelUpDown.Maximum = int.MaxValue;
            LevelUpDown.Minimum = 0;
            HeroStats.HealthBox.Maximum = int.MaxValue;
            HeroStats.SpeedBox.Maximum = int.MaxValue;
            HeroStats.DamageBox.Maximum = int.MaxValue;
            HeroStats.CastRateBox.Maximum = int.MaxValue;
            HeroStats.HealthBox.Minimum = int.MinValue;
            HeroStats.SpeedBox.Minimum = int.MinValue;
            HeroStats.DamageBox.Minimum = int.MinValue;
            HeroStats.CastRateBox.Minimum = int.MinValue;
            TowerStats.DamageUpDown.Maximum = int.MaxValue;
            TowerStats.RangeUpDown.Maximum = int.MaxValue;
            TowerStats.AttackSpeedUpDown.Maximum = int.MaxValue;
            TowerStats.HealthUpDown.Maximum = int.MaxValue;
            TowerStats.DamageUpDown.Minimum = int.MinValue;
            TowerStats.RangeUpDown.Minimum = int.MinValue;
            TowerStats.AttackSpeedUpDown.Minimum = int.MinValue;
            TowerStats.HealthUpDown.Minimum = int.MinValue;
            AbilityStats.numab1.Maximum = int.MaxValue;
            AbilityStats.numab2.Maximum = int.MaxValue;
            AbilityStats.numab1.Minimum = int.MinValue;
            AbilityStats.numab2.Minimum = int.MinValue;
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // A CloseWindow handler must be attached before this runs; raising an event that has
            // no subscribers throws NullReferenceException.
            CloseWindow(sender, e);
        }
    }
}
