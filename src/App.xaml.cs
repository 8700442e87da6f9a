using System.Windows;

namespace DpFileList_Generator
{
    /// <summary>
    /// Interaktionslogik für App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
