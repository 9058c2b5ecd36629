using System.Windows.Controls;

namespace EterniaCrystal.Controls
{
    /// <summary> Shows one color: red, green, blue and glow, each from 0 to 1 </summary>
    public partial class Color : UserControl
    {
        public Color()
        {
            InitializeComponent();
        }
    }
}
