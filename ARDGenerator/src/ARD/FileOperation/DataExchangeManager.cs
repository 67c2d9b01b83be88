namespace ARDGenerator.ARD.FileOperation
{
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using ARDGenerator.ARDTemplate;

    /// <summary>
    /// Writes and reads .ard files: the AddOnRegData XML of an AddOnRegDataTag.
    /// </summary>
    public class DataExchangeManager
    {
        private static readonly DataExchangeManager instance = new DataExchangeManager();

        private readonly XmlSerializer serializer = new XmlSerializer(typeof(AddOnRegDataTag));

        public static DataExchangeManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Replaces the file if it exists. Throws if the folder does not exist.
        /// </summary>
        public void SaveToXml(AddOnRegDataTag tag, string filePath)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(filePath, settings))
            {
                serializer.Serialize(writer, tag);
            }
        }

        public AddOnRegDataTag LoadFromXml(string filePath)
        {
            using (FileStream stream = File.OpenRead(filePath))
            {
                return (AddOnRegDataTag)serializer.Deserialize(stream);
            }
        }
    }
}
