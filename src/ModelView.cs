/*
 * Holds what the main window binds to: the settings, the DLC list, the archive list and the
 * selected DLC. Replacing the archive list or the selection raises a change notice, so the
 * bindings refresh. Each of the three menu commands forwards to a method of one Handler built
 * around this view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using DpFileList_Generator.Model;

namespace DpFileList_Generator
{
    /// <summary>
    /// What the main window shows, and its menu's commands.
    /// </summary>
    public class ModelView : INotifyPropertyChanged
    {
        private List<NewCBLI> listAllCPKs;
        private CsvDlc selectedDlc;

        public event PropertyChangedEventHandler PropertyChanged;

        public ModelView(MySettings settings)
        {
            Settings = settings;
            Handler handler = new Handler(this);
            OpenCommand = new RelayCommand(handler.handleOpenDpFileListBin);
            ManageDLCsCommand = new RelayCommand(handler.handleManageDLCs);
            AboutCommand = new RelayCommand(handler.handleAbout);
        }

        public MySettings Settings { get; }
        /// <summary>
        /// This property raises no change notice. MainWindow sets it in the initializer, before the
        /// view model is bound.
        /// </summary>
        public List<CsvDlc> DlcCsvList { get; set; }
        public ICommand OpenCommand { get; }
        public ICommand ManageDLCsCommand { get; }
        public ICommand AboutCommand { get; }

        public List<NewCBLI> ListAllCPKs
        {
            get { return listAllCPKs; }
            // Only replacing the whole list notifies here. Ticking an item is announced by that
            // item's own event.
            set { listAllCPKs = value; Notify(nameof(ListAllCPKs)); }
        }

        public CsvDlc SelectedDlc
        {
            get { return selectedDlc; }
            set { selectedDlc = value; Notify(nameof(SelectedDlc)); }
        }

        private void Notify(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// A command that runs an action.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;

        /// <summary>
        /// The event never fires, since CanExecute always returns true and the commands stay
        /// enabled.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public RelayCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
