using System.Windows.Controls;

namespace EterniaCrystal.Controls
{
    /// <summary> Shows the tower stats of a hero or an item </summary>
    public partial class StatsTower : UserControl
    {
        public StatsTower()
        {
            InitializeComponent();
        }
    }
}
