/*
 * Model for XmlSerializer of a task list: a root SAPTasks element with list-level attributes and
 * one Task child per PMRSAPTaskInfo. DeserializeFromXml and SerializeToXml convert between XML
 * text and this object graph. The hash attribute is not stored. It is recomputed on every
 * serialization by XOR-ing the tasks' hashes, so a value read from XML is discarded. Each task
 * keeps its document as base64 text, encoded by SetDocument and decoded by GetDocument.
 */
using BELTARIA.Agent.Common.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace BELTARIA.Agent.Common.WebDav
{
    /// <summary>
    /// xmlからオブジェクトにします。
    /// </summary>
    [XmlRoot("SAPTasks")]
    public class SAPTasksList
    {
        /// <summary>
        /// Each Task child becomes one entry. The constructor starts the list empty, so hashing
        /// works before any task is added.
        /// </summary>
        [XmlElement("Task")]
        public List<PMRSAPTaskInfo> Tasks;

        [XmlAttribute("CustomerName")]
        public string CustomerName;
        [XmlAttribute("SystemNumber")]
        public string SystemNumber;
        [XmlAttribute("InstallationNumber")]
        public string InstallationNumber;
        /// <summary>
        /// The XML attribute name differs from the field name, so files use
        /// LastSuccessfullRetrieval.
        /// </summary>
        [XmlAttribute("LastSuccessfullRetrieval")]
        public string LastSuccessfullBackendRetrieval;
        [XmlAttribute("TimeStamp")]
        public string TimeStamp;

        public SAPTasksList()
        {
            Tasks = new List<PMRSAPTaskInfo>();
        }

        /// <summary>
        /// XmlSerializer writes only public properties that have a setter. The empty setter keeps
        /// Hash in the output while ignoring the value read back.
        /// </summary>
        [XmlAttribute("hash")]
        public string Hash
        {
            get
            {
                return GetHashCode().ToString();
            }

            set
            {

            }
        }

        public DateTime GetTimeStamp()
        {
            return DateUtility.ParseCompact(TimeStamp);
        }

        /// <summary>
        /// Hashes every task with XOR, so order does not matter and an empty list gives 0. Two
        /// tasks with equal hashes cancel out, since h ^ h = 0.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            foreach (PMRSAPTaskInfo item in Tasks)
            {
                hashCode ^= item.GetHashCode();
            }
            return hashCode;
        }

        public static SAPTasksList DeserializeFromXml(string xmlStr)
        {
            // Malformed XML or an unexpected root element makes Deserialize throw
            // InvalidOperationException.
            XmlSerializer xs = new XmlSerializer(typeof(SAPTasksList));
            using (StringReader sr = new StringReader(xmlStr))
            {
                object result = xs.Deserialize(sr);
                return (SAPTasksList)result;
            }
        }

        public string SerializeToXml(bool omitXmlDeclaration = false)
        {
            return Utility.SerializeToXml(this, omitXmlDeclaration);
        }
    }

    [XmlRoot("Task")]
    public class PMRSAPTaskInfo
    {
        [XmlAttribute("TaskID")]
        public string TaskID;
        [XmlAttribute("Name")]
        public string Name;
        [XmlAttribute("Version")]
        public string Version;
        [XmlAttribute("Description")]
        public string Description;
        [XmlAttribute("Document")]
        public string Document;//BASE64
        /// <summary>
        /// DEV,QA,PROD
        /// PRODの部分はEmpty値でもOK.
        /// </summary>
        [XmlAttribute("Priority")]
        public string Priority;
        [XmlAttribute("Category")]
        public string Category;
        [XmlAttribute("Status")]
        public string Status;
        [XmlAttribute("ExecutionMode")]
        public string ExecutionMode;
        [XmlAttribute("Exclusive")]
        public string Exclusive;
        [XmlAttribute("RelatedNotes")]
        public string RelatedNotes;
        /// <summary>
        /// Is1toALL and Flags are integer attributes, so non-numeric text in either one fails
        /// deserialization of the whole list.
        /// </summary>
        [XmlAttribute("Is1toALL")]
        public int Is1toALL;
        [XmlAttribute("LastChangeDate")]
        public string LastChangeDate;
        [XmlAttribute("Flags")]
        public int Flags;

        public PMRSAPTaskInfo()
        {

        }
        public void SetDocument(string doc)
        {
            // Encodes with the extension ToBytes, while GetDocument decodes with UTF-8, so the two
            // only round-trip when ToBytes produces UTF-8.
            Document = Convert.ToBase64String(BELTARIA.Agent.Common.Extensions.String.ToBytes(doc));
        }

        public string GetDocument()
        {
            try
            {
                // Text that is not valid base64 is returned as stored. A null Document makes
                // FromBase64String throw, so it also comes back as null.
                return Encoding.UTF8.GetString(Convert.FromBase64String(Document));
            }
            catch (System.Exception)
            {
                return Document;
            }
        }

        public override int GetHashCode()
        {
            // A null TaskID, Name, Version or LastChangeDate is hashed as an empty string.
            // The string hashes are not stable across processes, so the resulting Hash is too.
            return (TaskID ?? string.Empty).GetHashCode() ^ (Name ?? string.Empty).GetHashCode() ^ (Version ?? string.Empty).GetHashCode() ^ (LastChangeDate ?? string.Empty).GetHashCode();
        }
    }
}
