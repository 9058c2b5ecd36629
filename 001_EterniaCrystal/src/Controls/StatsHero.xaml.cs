using System.Windows;
using System.Windows.Controls;

namespace EterniaCrystal.Controls
{
    /// <summary> Shows the hero stats of the equipment </summary>
    public partial class StatsHero : UserControl
    {
        /// <summary> The class for the StatsHero.xaml </summary>
        public StatsHero()
        {
            // Must run first. It creates the named boxes and icons.
            InitializeComponent();
        }
    }
}
