using System.Windows;

namespace EterniaCrystal
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Nothing runs here beyond the base Application constructor.
        /// </summary>
        public App()
        {
        }
    }
}
