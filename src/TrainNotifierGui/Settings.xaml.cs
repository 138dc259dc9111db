using System.Windows;

namespace TrainNotifierGui
{
    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public partial class Settings : Window
    {
        /// <summary>
        /// The code-behind only loads the dialog's XAML markup.
        /// </summary>
        public Settings()
        {
            InitializeComponent();
        }
    }
}
