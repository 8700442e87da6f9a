namespace DpFileList_Generator.Model
{
    /// <summary>
    /// One DLC of dlc.csv and the hex of its script and cpk lines in DpFileList.bin.
    /// </summary>
    public class CsvDlc
    {
        public string Name { get; set; }

        public string ScriptHex { get; set; }

        public string CpkHex { get; set; }
    }
}
