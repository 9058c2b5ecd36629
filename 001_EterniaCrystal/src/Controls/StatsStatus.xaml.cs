using System.Windows.Controls;

namespace EterniaCrystal.Controls
{
    /// <summary> Shows the damage resistances of an item </summary>
    public partial class StatsStatus : UserControl
    {
        public StatsStatus()
        {
            InitializeComponent();
        }
    }
}
