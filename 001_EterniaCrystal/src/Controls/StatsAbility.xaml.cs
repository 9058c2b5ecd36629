using System.Windows.Controls;

namespace EterniaCrystal.Controls
{
    /// <summary> Shows the two ability stats of a hero or an item </summary>
    public partial class StatsAbility : UserControl
    {
        public StatsAbility()
        {
            InitializeComponent();
        }
    }
}
