/*
 * Saves and loads MySettings through one XmlSerializer per handler, so a file written by WriteXML
 * reads back into the same property values.
 */
using System.IO;
using System.Xml.Serialization;
using DpFileList_Generator.Model;

namespace DpFileList_Generator.Utils
{
    /// <summary>
    /// Writes and reads the settings as XML.
    /// </summary>
    public class XMLHandler
    {
        private readonly XmlSerializer serializer = new XmlSerializer(typeof(MySettings));

        public void WriteXML(MySettings settings, string path)
        {
            // The writer replaces an existing file, and the using blocks close the file even when
            // serializing throws.
            using (StreamWriter writer = new StreamWriter(path))
            {
                serializer.Serialize(writer, settings);
            }
        }

        public MySettings ReadXML(string path)
        {
            using (StreamReader reader = new StreamReader(path))
            {
                return (MySettings)serializer.Deserialize(reader);
            }
        }
    }
}
