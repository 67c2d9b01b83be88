/*
 * Describes one part of a package, both as a mapped database row and as an XML Package element.
 * Mapped properties send their writes through UpdateProperty, while Valid and Delete are plain
 * in-memory flags. LoadFromXml(string) parses the text and hands the document to
 * LoadFromXml(XmlNode), which copies only Version, FastKey, FileName, Description and TotalSize.
 * ToXml writes those same values plus fixed empty elements, so its output can be read back by
 * LoadFromXml(string). ErrorCode is stored as one string and split on demand into a number and a
 * message.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.ORMapping;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable()]
    [EntityMapping("[PackagePart]")]
    public class PackagePartEntity
        : DBEntity
    {
        #region Private fields
        private int packageID = 0;
        private int step = 0;
        private int part = 0;
        /// <summary>
        /// String fields start empty rather than null, so ErrorMsg and ToXml see "" until a value
        /// is assigned.
        /// </summary>
        private string fastKey = "";
        private string fileKey = "";
        private string fileName = "";
        private string version = "";
        /// <summary>
        /// This field backs StepName; there is no separate Name property.
        /// </summary>
        private string name = "";
        private string description = "";
        private long totalSize = 0;
        private long downloadSize = 0;
        /// <summary>
        /// This is set when the entity is constructed, so a part that is never loaded or assigned
        /// carries its creation time.
        /// </summary>
        private DateTime downloadDate = DateTime.Now;
        private PackagePartStatus partStatus = PackagePartStatus.WaitforApprove;
        private string fileURL = "";
        /// <summary>
        /// This holds either a bare code or "code,message" text, which ErrorCodeInt and ErrorMsg
        /// split apart.
        /// </summary>
        private string errorCode = "";
        private bool valid = false;
        private bool delete = false;
        #endregion Private fields

        #region Properties
        /// <summary>
        /// ID of the package
        /// </summary>
        [PropertyMapping("[PackageID]", DbType.Int32)]
        public int PackageID
        {
            get { return packageID; }
            set { UpdateProperty<int>("packageID", value); }
        }

        /// <summary>
        /// Step of the package
        /// </summary>
        [PropertyMapping("[Step]", DbType.Int32)]
        public int Step
        {
            get { return step; }
            set { UpdateProperty<int>("step", value); }
        }

        /// <summary>
        /// Part of the package
        /// </summary>
        [PropertyMapping("[Part]", DbType.Int32)]
        public int Part
        {
            get { return part; }
            set { UpdateProperty<int>("part", value); }
        }

        /// <summary>
        /// Fastkey of the package
        /// </summary>
        [PropertyMapping("[FastKey]", DbType.String)]
        public string FastKey
        {
            get { return fastKey; }
            set { UpdateProperty<string>("fastKey", value); }
        }

        /// <summary>
        /// Filekey
        /// </summary>
        [PropertyMapping("[FileKey]", DbType.String)]
        public string FileKey
        {
            get { return fileKey; }
            set { UpdateProperty<string>("fileKey", value); }
        }


        /// <summary>
        /// Filename of the deliverable
        /// </summary>
        [PropertyMapping("[FileName]", DbType.String)]
        public string FileName
        {
            get { return fileName; }
            set { UpdateProperty<string>("fileName", value); }
        }

        /// <summary>
        /// Version of the package
        /// </summary>
        [PropertyMapping("[Version]", DbType.String)]
        public string Version
        {
            get { return version; }
            set { UpdateProperty<string>("version", value); }
        }

        /// <summary>
        /// Name of the step
        /// </summary>
        [PropertyMapping("[StepName]", DbType.String)]
        public string StepName
        {
            get { return name; }
            set { UpdateProperty<string>("name", value); }
        }

        /// <summary>
        /// Description of the package
        /// </summary>
        [PropertyMapping("[Description]", DbType.String)]
        public string Description
        {
            get { return description; }
            set { UpdateProperty<string>("description", value); }
        }

        /// <summary>
        /// Size of the package
        /// </summary>
        [PropertyMapping("[TotalSize]", DbType.Int64)]
        public long TotalSize
        {
            get { return totalSize; }
            set { UpdateProperty<long>("totalSize", value); }
        }

        /// <summary>
        /// Download size of chunked file download
        /// </summary>
        [PropertyMapping("[DownloadSize]", DbType.Int64)]
        public long DownloadSize
        {
            get { return downloadSize; }
            set { UpdateProperty<long>("downloadSize", value); }
        }

        /// <summary>
        /// Time of download
        /// </summary>
        [PropertyMapping("[DownloadDate]", DbType.DateTime)]
        public DateTime DownloadDate
        {
            get { return downloadDate; }

            set { UpdateProperty<DateTime>("downloadDate", value); }
        }

        /// <summary>
        /// Status of the package
        /// </summary>
        [PropertyMapping("[PartStatus]", DbType.Int32)]
        public PackagePartStatus PartStatus
        {
            get { return partStatus; }
            set { UpdateProperty<PackagePartStatus>("partStatus", value); }
        }

        /// <summary>
        /// URL of the Download
        /// </summary>
        [PropertyMapping("[FileURL]", DbType.String)]
        public string FileURL
        {
            get { return fileURL; }
            set { UpdateProperty<string>("fileURL", value); }
        }

        /// <summary>
        /// Error Code if an error occures
        /// </summary>
        [PropertyMapping("[ErrorCode]", DbType.String)]
        public string ErrorCode
        {
            get { return errorCode; }
            set { UpdateProperty<string>("errorCode", value); }
        }

        /// <summary>
        /// Error Code in Int
        /// </summary>
        [NonPersist]
        public int ErrorCodeInt
        {
            get
            {
                if (string.IsNullOrEmpty(errorCode))
                {
                    return 0;
                }
                else
                {
                    int code;
                    // The comma must come after at least one character. "404,Not found" gives 404,
                    // and "abc,x" gives 0. With a leading comma, as in ",x", the whole text goes
                    // to the bare-code branch, fails to parse and gives 0.
                    if (errorCode.IndexOf(",") > 0)
                    {
                        // Text that is not a number or is outside the int range gives 0.
                        return int.TryParse((errorCode.Split(','))[0], out code) ? code : 0;
                    }
                    else
                    {
                        // A bare code such as "17" gives 17, while text such as "timeout" gives 0.
                        return int.TryParse(errorCode, out code) ? code : 0;
                    }
                }
            }
        }

        /// <summary>
        /// Error Message in string
        /// </summary>
        [NonPersist]
        public string ErrorMsg
        {
            get
            {
                if (string.IsNullOrEmpty(errorCode))
                {
                    return "";
                }
                else
                {
                    // This repeats the ErrorCodeInt test, so both properties agree on whether the
                    // text has a code part.
                    if (errorCode.IndexOf(",") > 0)
                    {
                        // Only the text between the first and second comma is returned: "5,Disk
                        // full,retry" gives "Disk full", and "5," gives an empty string.
                        return (errorCode.Split(','))[1];
                    }
                    else
                    {
                        // Without a separating comma the whole text is the message, so "timeout"
                        // gives "timeout" and a bare code "17" also comes back as "17".
                        return errorCode;
                    }
                }
            }
        }

        /// <summary>
        /// Validation
        /// </summary>
        [NonPersist]
        public bool Valid
        {
            // Valid and Delete write their fields directly instead of through UpdateProperty, and
            // NonPersist keeps them out of the column mapping.
            get { return valid; }
            set { valid = value; }
        }

        /// <summary>
        /// Delete
        /// </summary>
        [NonPersist]
        public bool Delete
        {
            get { return delete; }
            set { delete = value; }
        }

        #endregion Properties

        /// <summary>
        /// A parse failure is logged and swallowed before any field is touched, so a bad string
        /// leaves the entity unchanged and the caller sees no exception.
        /// </summary>
        public void LoadFromXml(string xml)
        {
            XmlDocument doc = new XmlDocument();

            try
            {
                doc.LoadXml(xml);
                LoadFromXml(doc);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to load Package XML", ex);
            }
        }

        /// <summary>
        /// The paths are relative to xmlNode, so it must be the parent of the Package element, such
        /// as the XmlDocument built by the string overload; passing the Package element itself
        /// matches nothing. Each absent element leaves its field as it was.
        /// </summary>
        public override void LoadFromXml(XmlNode xmlNode)
        {
            XmlNode value = null;

            // Version and Description are written straight to their fields, while FastKey and
            // FileName go through their setters and so through UpdateProperty.
            value = xmlNode.SelectSingleNode("Package/Version");
            if (value != null)
                version = value.InnerText.Trim();

            value = xmlNode.SelectSingleNode("Package/FastKey");
            if (value != null)
                FastKey = value.InnerText.Trim();

            value = xmlNode.SelectSingleNode("Package/FileName");
            if (value != null)
                FileName = value.InnerText.Trim();

            value = xmlNode.SelectSingleNode("Package/Description");
            if (value != null)
                description = value.InnerText.Trim();

            value = xmlNode.SelectSingleNode("Package/TotalSize");
            long size;
            // Non-numeric or out-of-range text keeps the previous TotalSize; "2048" sets it to
            // 2048.
            if (value != null && long.TryParse(value.InnerText.Trim(), out size))
                totalSize = size;

        }

        /// <summary>
        /// WriteStartDocument is never called, so no XML declaration is written and the result is a
        /// single Package element. Its elements other than Version, FastKey, FileName, Description
        /// and TotalSize are always written empty.
        /// </summary>
        public override StringBuilder ToXml()
        {
            using (StringWriter fStringWriter = new StringWriter())
            {
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(fStringWriter))
                {
                    xmlTextWriter.WriteStartElement("Package");
                    xmlTextWriter.WriteElementString("Component", "");
                    xmlTextWriter.WriteElementString("Version", Version);
                    xmlTextWriter.WriteElementString("VersionNumber", "");
                    xmlTextWriter.WriteElementString("FastKey", FastKey);
                    xmlTextWriter.WriteElementString("FileName", FileName);
                    xmlTextWriter.WriteElementString("Description", Description);
                    xmlTextWriter.WriteElementString("SAPNote", "");
                    xmlTextWriter.WriteElementString("SAPNoteURL", "");
                    xmlTextWriter.WriteElementString("PackageType", "");
                    xmlTextWriter.WriteElementString("PackageCategory", "");
                    // TotalSize is written as a decimal string, which the TryParse in LoadFromXml
                    // reads back.
                    xmlTextWriter.WriteElementString("TotalSize", TotalSize.ToString());
                    xmlTextWriter.WriteElementString("Manifest", "");
                    xmlTextWriter.WriteElementString("CommandLine", "");
                    xmlTextWriter.WriteEndElement();
                    // Flush pushes the buffered element into the StringWriter before its builder
                    // is returned.
                    xmlTextWriter.Flush();
                }
                return fStringWriter.GetStringBuilder();
            }
        }

        /// <summary>
        /// Compare two packageparts
        /// </summary>
        /// <param name="otherPackagePart">The other package</param>
        public bool Compare(PackagePartEntity otherPackagePart)
        {
            // Two parts match when FastKey and FileName are equal by ordinal string comparison.
            // Version, Step, sizes and status are ignored, and a null argument never matches.
            if (otherPackagePart == null)
                return false;

            if (FastKey != otherPackagePart.FastKey ||
                FileName != otherPackagePart.FileName)
                return false;

            return true;
        }
    }
}
