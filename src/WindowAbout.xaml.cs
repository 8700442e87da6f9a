/*
 * Code-behind for the About window; it only loads the content defined in XAML.
 */
using System.Windows;

namespace DpFileList_Generator
{
    /// <summary>
    /// Interaktionslogik für WindowAbout.xaml
    /// </summary>
    public partial class WindowAbout : Window
    {
        public WindowAbout()
        {
            InitializeComponent();
        }
    }
}
