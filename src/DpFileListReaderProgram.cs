/*
 * Splits DpFileList.bin into 48-byte lines of hex digits, then drops or finds lines matching a
 * DLC's script or cpk hex and reads each line's name. RemoveLines edits the list from
 * ReadDpFileAsHex in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DpFileList_Generator.Model;
using DpFileList_Generator.Utils;

namespace DpFileList_Generator
{
    /// <summary>
    /// Reads DpFileList.bin as lines of hex, a byte as two upper-case digits.
    /// </summary>
    public class DpFileListReaderProgram
    {
        public List<List<string>> ReadDpFileAsHex(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            // Integer division drops a short tail: 100 bytes give two lines, and the last 4 bytes
            // are ignored.
            return Enumerable.Range(0, bytes.Length / Constants.LINE_LENGTH).Select(i => new ArraySegment<byte>(bytes, i * Constants.LINE_LENGTH,
                Constants.LINE_LENGTH).Select(b => b.ToString("X2")).ToList()).ToList();
        }

        public void RemoveLines(List<CsvDlc> dlcs, List<List<string>> cpkList)
        {
            cpkList.RemoveAll(line => dlcs.Exists(dlc => IsDlcLine(dlc, line)));
        }

        /// <summary>
        /// The last DLC of the list that has a line in cpkList, or null.
        /// </summary>
        public CsvDlc GetLatestDlc(List<CsvDlc> dlcs, List<List<string>> cpkList)
        {
            return dlcs.LastOrDefault(dlc => cpkList.Exists(line => IsDlcLine(dlc, line)));
        }

        public List<string> HexToString(List<List<string>> cpkList)
        {
            // A name runs from byte 16 up to the first zero byte or the line's end.
            return cpkList.Select(line => new string(line.Skip(Constants.NAME_OFFSET)
                .Select(hex => (char)Convert.ToByte(hex, 16)).TakeWhile(c => c != '\0').ToArray())).ToList();
        }

        private static bool IsDlcLine(CsvDlc dlc, List<string> line)
        {
            string hex = string.Concat(line);
            // A match needs the whole 96-digit line, in upper case, to equal the DLC's hex.
            return hex == dlc.ScriptHex || hex == dlc.CpkHex;
        }
    }
}
