/*
 * Builds the window's two starting lists: unticked archive items from a folder's files, and DLC
 * records from a comma-separated file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DpFileList_Generator.Model;

namespace DpFileList_Generator.Utils
{
    /// <summary>
    /// Reads the archive folder and dlc.csv (Name,ScriptHex,CpkHex).
    /// </summary>
    public static class Helper
    {
        public static List<NewCBLI> getAllCpkFiles(string extension, string directory)
        {
            return Directory.GetFiles(directory, "*." + extension).Select(file => new NewCBLI { Name = Path.GetFileName(file) }).ToList();
        }

        public static List<CsvDlc> ReadDlcCsv(string path)
        {
            // The header line is skipped. Any line that doesn't split into exactly three cells,
            // such as a blank one, is dropped.
            return File.ReadLines(path).Skip(1).Select(line => line.Split(',')).Where(cells => cells.Length == 3)
                .Select(cells => new CsvDlc { Name = cells[0], ScriptHex = cells[1], CpkHex = cells[2] }).ToList();
        }
    }
}
