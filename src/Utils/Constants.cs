using System;
using System.IO;

namespace DpFileList_Generator.Utils
{
    /// <summary>
    /// The program's files, and the size of a DpFileList.bin line and where its name starts.
    /// </summary>
    public static class Constants
    {
        public static readonly string PATH_SETTINGS_XML = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.xml");
        public static readonly string PATH_DLC_CSV = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dlc.csv");
        public const int LINE_LENGTH = 48;
        public const int NAME_OFFSET = 16;
    }
}
