using System.Windows;
using System.Windows.Controls;

namespace EterniaCrystal.Controls
{
    /// <summary> The inventory panel located at the left </summary>
    public partial class charaInventory : UserControl
    {
        /// <summary> Initializes the control </summary>
        public charaInventory()
        {
            InitializeComponent();
        }

        /// <summary> Resets the panel UI to the first inventory </summary>
        public void _Load()
        {
            // Hides all eleven slots and clears their Tags, so a hidden button keeps no item from an
            // earlier load.
            FourthItemButton.Visibility = Visibility.Hidden;
            FourthItemButton.Tag = null;
            ThirdItemButton.Visibility = Visibility.Hidden;
            ThirdItemButton.Tag = null;
            FirstItemButton.Visibility = Visibility.Hidden;
            FirstItemButton.Tag = null;
            FifthItemButton.Visibility = Visibility.Hidden;
            FifthItemButton.Tag = null;
            SecondItemButton.Visibility = Visibility.Hidden;
            SecondItemButton.Tag = null;
            SixthItemButton.Visibility = Visibility.Hidden;
            SixthItemButton.Tag = null;
            SeventhItemButton.Visibility = Visibility.Hidden;
            SeventhItemButton.Tag = null;
            EighthItemButton.Visibility = Visibility.Hidden;
            EighthItemButton.Tag = null;
            NinthItemButton.Visibility = Visibility.Hidden;
            NinthItemButton.Tag = null;
            TenthItemButton.Visibility = Visibility.Hidden;
            TenthItemButton.Tag = null;
            EleventhItemButton.Visibility = Visibility.Hidden;
            EleventhItemButton.Tag = null;
        }

        /// <summary>
        /// Raised for all eleven buttons. The sender tells which slot was clicked.
        /// </summary>
        public event RoutedEventHandler Item;

        /// <summary> Button click call </summary>
        private void ItemButton_Click(object sender, RoutedEventArgs e)
        {
            // A handler must be attached before any click, because with none Item is null and this
            // call throws.
            this.Item(sender, e);
        }
    }
}
