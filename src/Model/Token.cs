using System;

namespace DpFileList_Generator.Model
{
    /// <summary>
    /// class token for json parsing
    /// </summary>
    public class Token
    {
        public string token { get; set; }

        public int counter { get; set; }

        public Boolean isValid { get; set; }

    }

}
