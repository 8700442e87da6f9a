/*
 * Builds the main window's state at start. Settings come from settings.xml when it exists and are
 * defaults otherwise. The view model gets the DLCs from dlc.csv and the archives in the configured
 * folder. The generate button replaces the token button only when a stored token is confirmed by
 * the token server. The token and settings dialogs receive this window so they can reach its
 * settings and token service.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows;
using DpFileList_Generator.Model;
using DpFileList_Generator.Utils;

namespace DpFileList_Generator
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public readonly string BASE_URL = ConfigurationManager.AppSettings["BaseUrl"];
        private readonly ModelView modelView;

        public MainWindow()
        {
            InitializeComponent();
            MySettings = File.Exists(Constants.PATH_SETTINGS_XML) ? new XMLHandler().ReadXML(Constants.PATH_SETTINGS_XML) : new MySettings();
            TokenService = new TokenService(BASE_URL);
            // Both lists are set in the object initializer, before the view model becomes the data
            // context. A missing archive folder gives an empty list.
            DataContext = modelView = new ModelView(MySettings)
            {
                DlcCsvList = Helper.ReadDlcCsv(Constants.PATH_DLC_CSV),
                ListAllCPKs = Directory.Exists(MySettings.CpkDirectory) ? Helper.getAllCpkFiles("cpk", MySettings.CpkDirectory) : new List<NewCBLI>()
            };
            // An empty token skips the network check, which otherwise holds up the constructor
            // while it runs.
            if (!string.IsNullOrEmpty(MySettings.Token) && TokenService.isJwtValid(MySettings.Token))
            {
                btnGenerate.Visibility = Visibility.Visible;
                btnGetToken.Visibility = Visibility.Hidden;
            }
        }

        public MySettings MySettings { get; }
        public TokenService TokenService { get; }

        private void btnGetToken_Click(object sender, RoutedEventArgs e)
        {
            new TokenInputWindow(this) { Owner = this }.ShowDialog();
        }

        private void menuSettings_Click(object sender, RoutedEventArgs e)
        {
            new Settings(this) { Owner = this }.ShowDialog();
        }

        private void btnGenerate_Click(object sender, RoutedEventArgs e)
        {
            new DpFileListGeneratorProgram().GenerateDpFile(modelView.SelectedDlc, modelView.ListAllCPKs, MySettings.DpFileListBinPath);
            MessageBox.Show(MySettings.DpFileListBinPath + " is written.");
        }
    }
}
