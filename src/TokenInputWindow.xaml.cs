/*
 * Window where the user supplies an access token. One button opens the token page under the main
 * window's base URL, and another pastes clipboard text into the text box. Saving checks that the
 * token is non-empty and a valid JWT using the main window's token service. A valid token is
 * stored in the shared settings and written to XML, and the main window then shows its generate
 * button and hides its get-token button.
 */
using System.Windows;
using System.Windows.Controls;
using DpFileList_Generator.Utils;

namespace DpFileList_Generator
{
    /// <summary>
    /// Interaktionslogik für TokenInputWindow.xaml
    /// </summary>
    public partial class TokenInputWindow : Window
    {

        private readonly MainWindow mainWindow;

        public TokenInputWindow(MainWindow mainWindow)

        {
            this.mainWindow = mainWindow;
            InitializeComponent();
        }

        private void btnGetNewToken_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(mainWindow.BASE_URL + "/#get-new-token");
        }

        private void btnPasteFromClipboard_Click(object sender, RoutedEventArgs e)
        {
            tbToken.Text = Clipboard.GetText();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            string token = tbToken.Text;

            // An invalid token only shows the invalid label; nothing is stored and the window
            // stays open for another attempt.
            if (string.IsNullOrEmpty(token) || !mainWindow.TokenService.isJwtValid(token))
            {
                lblInvalid.Visibility = Visibility.Visible;
                lblValid.Visibility = Visibility.Hidden;
            }
            else
            {
                lblInvalid.Visibility = Visibility.Hidden;
                lblValid.Visibility = Visibility.Visible;
                mainWindow.btnGenerate.Visibility = Visibility.Visible;
                mainWindow.btnGetToken.Visibility = Visibility.Hidden;
                this.btnSave.Visibility = Visibility.Hidden;
                this.btnClose.Visibility = Visibility.Visible;
                mainWindow.MySettings.Token = token;
                // Persists the whole settings object along with the token.
                new XMLHandler().WriteXML(mainWindow.MySettings, Constants.PATH_SETTINGS_XML);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
