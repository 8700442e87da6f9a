/*
 * Decodes the chosen DLC's hex into bytes, appends a fixed-size record for each ticked archive in
 * list order, and writes all of it with one call at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DpFileList_Generator.Model;
using DpFileList_Generator.Utils;

namespace DpFileList_Generator
{
    /// <summary>
    /// Writes DpFileList.bin: the selected DLC's two lines, then a line for each ticked archive.
    /// </summary>
    public class DpFileListGeneratorProgram
    {
        public void GenerateDpFile(CsvDlc dlc, List<NewCBLI> cpks, string path)
        {
            // With no DLC selected the hex is empty, so the file holds only archive records.
            string hex = dlc == null ? "" : dlc.ScriptHex + dlc.CpkHex;
            IEnumerable<byte> bytes = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16));
            foreach (NewCBLI cpk in cpks.Where(cpk => cpk.IsChecked))
            {
                // Each record is 48 zero bytes with the ASCII name copied from byte 16, leaving 32
                // bytes for the name.
                byte[] line = new byte[Constants.LINE_LENGTH];
                Encoding.ASCII.GetBytes(cpk.Name, 0, cpk.Name.Length, line, Constants.NAME_OFFSET);
                bytes = bytes.Concat(line);
            }
            File.WriteAllBytes(path, bytes.ToArray());
        }
    }
}
