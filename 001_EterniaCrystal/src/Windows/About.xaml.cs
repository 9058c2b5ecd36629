using System;
using System.Windows;

namespace EterniaCrystal
{
    /// <summary>
    /// The editor's name and version and what RenneTix says of itself. Its button only hides it, so
    /// it can be shown again; MainWindow closes it on exit.
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
            InfoText.Text = string.Join(Environment.NewLine,
                Properties.Resources.app_name + " v" + GlobalVariables.VER, "",
                RenneTix.About.Description, "", RenneTix.About.Legal, "",
                RenneTix.About.Programmer, "", RenneTix.About.Release);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }
    }
}
