using System.ComponentModel;

namespace DpFileList_Generator.Model
{
    /// <summary>
    /// One archive of the list, shown with a check box.
    /// </summary>
    public class NewCBLI : INotifyPropertyChanged
    {
        private bool isChecked;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked))); }
        }
    }
}
