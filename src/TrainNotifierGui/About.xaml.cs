/*
 * About window that shows a version line beneath its XAML content.
 */
using System.Reflection;
using System.Windows;

namespace TrainNotifierGui
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
            // GetExecutingAssembly is the assembly holding this code, the GUI assembly.
            version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
