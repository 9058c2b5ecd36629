using System.Windows;
using System.Windows.Controls;

namespace EterniaCrystal.Controls
{
    /// <summary> Edits one item; ActionButton shows its icon </summary>
    public partial class EditInventory : UserControl
    {
        public event RoutedEventHandler CloseWindow;

        public EditInventory()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWindow(sender, e);
        }
    }
}
