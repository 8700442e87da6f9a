namespace DpFileList_Generator.Model
{
    /// <summary>
    /// The user's settings, kept in settings.xml.
    /// </summary>
    public class MySettings
    {
        public string DpFileListBinPath { get; set; }

        public string CpkDirectory { get; set; }

        public bool AutomaticUpdatesEnabled { get; set; }

        public string AutomaticUpdatesIntervall { get; set; }

        public string Token { get; set; }
    }
}
