using EterniaCrystal.Types;
using System.Windows;
using System.Windows.Controls;

namespace EterniaCrystal.Controls
{
    /// <summary> The bank: banked mana and the stored items, at the left of the item editor </summary>
    public partial class Bank : UserControl
    {
        public event RoutedEventHandler CloseWindow;

        /// <summary>
        /// Raised by each stored item's button; the sender's Tag is the item.
        /// </summary>
        public event RoutedEventHandler Item;

        public Bank()
        {
            InitializeComponent();
        }

        /// <summary> Lists the stored items, replacing an earlier list </summary>
        public void LoadBank()
        {
            ItemPanel.Children.Clear();
            foreach (equipment item in GlobalVariables.Items)
            {
                Button itemButton = new Button { Content = item.Name, Tag = item };
                itemButton.Click += ItemButton_Click;
                ItemPanel.Children.Add(itemButton);
            }
        }

        private void ItemButton_Click(object sender, RoutedEventArgs e)
        {
            Item(sender, e);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWindow(sender, e);
        }
    }
}
