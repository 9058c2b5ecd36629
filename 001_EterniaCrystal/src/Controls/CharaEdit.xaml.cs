/*
 * Hosts the character editing panel and sets the numeric limits on its up-down boxes, including
 * those inside the HeroStats, TowerStats and AbilityStats child controls. Pressing the close
 * button raises CloseWindow so that the owning window can react.
 */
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
        /// <summary>
        /// Raised with the close button's sender and arguments; the host must subscribe before the
        /// button can be pressed.
        /// </summary>
        public event RoutedEventHandler CloseWindow;
        public CharaEdit()
        {
            // Must run first, because the named boxes used below are only created by it.
            InitializeComponent();
            // EXP and level cannot go below zero, unlike the stat boxes below, which accept
            // negative values down to int.MinValue.
            EXPUpDown.Maximum = int.MaxValue;
            EXPUpDown.Minimum = 0;
            LevelUpDown.Maximum = int.MaxValue;
            LevelUpDown.Minimum = 0;
            // Each stat box gets the full int range, so any value the boxes are given fits.
            HeroStats.HeroHealth.Maximum = int.MaxValue;
            HeroStats.HeroSpeed.Maximum = int.MaxValue;
            HeroStats.HeroDamage.Maximum = int.MaxValue;
            HeroStats.HeroAtkRate.Maximum = int.MaxValue;
            HeroStats.HeroHealth.Minimum = int.MinValue;
            HeroStats.HeroSpeed.Minimum = int.MinValue;
            HeroStats.HeroDamage.Minimum = int.MinValue;
            HeroStats.HeroAtkRate.Minimum = int.MinValue;
            TowerStats.TowerDamage.Maximum = int.MaxValue;
            TowerStats.TowerRange.Maximum = int.MaxValue;
            TowerStats.TowerRate.Maximum = int.MaxValue;
            TowerStats.TowerHealth.Maximum = int.MaxValue;
            TowerStats.TowerDamage.Minimum = int.MinValue;
            TowerStats.TowerRange.Minimum = int.MinValue;
            TowerStats.TowerRate.Minimum = int.MinValue;
            TowerStats.TowerHealth.Minimum = int.MinValue;
            AbilityStats.Ability1.Maximum = int.MaxValue;
            AbilityStats.Ability2.Maximum = int.MaxValue;
            AbilityStats.Ability1.Minimum = int.MinValue;
            AbilityStats.Ability2.Minimum = int.MinValue;
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Called without a null check, so it throws if no handler has been attached to
            // CloseWindow.
            CloseWindow(sender, e);
        }
    }
}
