/*
 * Dialog for editing the automatic-update options held by the main window. The constructor loads
 * the current enabled flag and interval into the checkbox and combobox. The button handler writes
 * the chosen values back into the main window's settings object, saves that object as XML and
 * closes the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DpFileList_Generator.Utils;


namespace DpFileList_Generator
{
    /// <summary>
    /// Interaktionslogik für Settings.xaml
    /// </summary>
    public partial class Settings : Window
    {

        private readonly MainWindow mainWindow;

        private Model.MySettings settings;

        public Settings(MainWindow mainWindow)
        {

            this.mainWindow = mainWindow;
            this.settings = mainWindow.MySettings;

            InitializeComponent();


            checkboxAutomaticUpdates.IsChecked = settings.AutomaticUpdatesEnabled;

            comboboxIntervall.Items.Add("every week");
            comboboxIntervall.Items.Add("every 2 weeks");
            // The stored interval is selected only if it equals one of the two strings added
            // above; any other value leaves the combobox with no selection.
            comboboxIntervall.SelectedValue = settings.AutomaticUpdatesIntervall;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            saveSettings();
        }

        private void saveSettings()
        {
            mainWindow.MySettings.AutomaticUpdatesEnabled = Convert.ToBoolean(checkboxAutomaticUpdates.IsChecked);
            mainWindow.MySettings.AutomaticUpdatesIntervall = Convert.ToString(comboboxIntervall.SelectedValue);
            new XMLHandler().WriteXML(mainWindow.MySettings, Constants.PATH_SETTINGS_XML);
            this.Close();
        }
    }
}
