using System.Windows.Controls;

namespace EterniaCrystal.Controls
{
    /// <summary> The title bar: the title, open, save, about and close; dragging it moves the window </summary>
    public partial class Main_Menu : UserControl
    {
        public Main_Menu()
        {
            InitializeComponent();
        }
    }
}
