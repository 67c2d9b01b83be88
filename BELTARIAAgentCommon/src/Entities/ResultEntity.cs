/*
 * Describes one row of the [Result] table: attributes map each property to a column, and every
 * setter hands its value to the base class's UpdateProperty or UpdateSensitiveProperty along with
 * the backing field's name. XmlContent holds the result document. GeneralRating reads a rating
 * from that document on first access and caches it until XmlContent is assigned again. ToFileName
 * turns the name and creation time into an .xml file name.
 */
namespace BELTARIA.Agent.Common.Entities
{
    using BELTARIA.Agent.Common.ORMapping;
    using BELTARIA.Agent.Common.Utilities;
    using System;
    using System.Data;
    using System.IO;
    using System.Xml;

    [Serializable, EntityMapping("[Result]")]
    public class ResultEntity : DBEntity
    {
        private int taskID = 0;
        private int comapanyID = 0;
        private string name = null;
        private string dbName = null;
        /// <summary>
        /// CreateTime defaults to the moment the entity is constructed, and ExecuteStatus defaults
        /// to Failed until it is set.
        /// </summary>
        private DateTime createTime = DateTime.Now;
        private ResultStatus status = ResultStatus.New;
        private int version = 0;
        private ExecutionStatus executionStatus = ExecutionStatus.Failed;
        private string description = null;
        private bool changed = false;
        /// <summary>
        /// Binary serialization does not carry xmlContent or generalRating, so a deserialized copy
        /// has a null document and an empty rating cache.
        /// </summary>
        [NonSerialized]
        private string xmlContent = null;
        private UploadChannelStatus uploadSAPStatus = UploadChannelStatus.None;
        private UploadChannelStatus uploadPartnerStatus = UploadChannelStatus.None;
        [NonSerialized]
        private string generalRating = null;

        [PropertyMapping("[TaskID]", DbType.Int32)]
        public int TaskID
        {
            get { return taskID; }
            // Each setter passes the private field's name as a string, so renaming a field means
            // changing the matching string in its setter.
            set { this.UpdateProperty("taskID", value); }
        }

        [PropertyMapping("[CompanyID]", DbType.Int32), NullValue(0)]
        public int CompanyID
        {
            get { return comapanyID; }
            set { this.UpdateProperty("comapanyID", value); }
        }

        [PropertyMapping("[Name]", DbType.String)]
        public string Name
        {
            get { return name; }
            set { this.UpdateProperty("name", value); }
        }

        [PropertyMapping("[DbName]", DbType.String)]
        public string DbName
        {
            get { return dbName; }
            set { this.UpdateProperty("dbName", value); }
        }

        [PropertyMapping("[CreateTime]", DbType.DateTime)]
        public DateTime CreateTime
        {
            get { return createTime; }
            set { this.UpdateProperty("createTime", value); }
        }

        [PropertyMapping("[Status]", DbType.Int32)]
        public ResultStatus Status
        {
            get { return status; }
            set { this.UpdateProperty("status", value); }
        }

        [PropertyMapping("[Version]", DbType.Int32)]
        public int Version
        {
            get { return version; }
            set { this.UpdateProperty("version", value); }
        }

        [PropertyMapping("[ExecuteStatus]", DbType.Int32)]
        public ExecutionStatus ExecuteStatus
        {
            get { return executionStatus; }
            set { this.UpdateProperty("executionStatus", value); }
        }

        [PropertyMapping("[Description]", DbType.String)]
        public string Description
        {
            get { return description; }
            set { this.UpdateProperty("description", value); }
        }

        /// <summary>
        /// Changed is a bool, but it is mapped to an Int32 column.
        /// </summary>
        [PropertyMapping("[Changed]", DbType.Int32)]
        public bool Changed
        {
            get { return changed; }
            set { this.UpdateProperty("changed", value); }
        }

        [PropertyMapping("[XmlContent]", DbType.String)]
        public string XmlContent
        {
            get { return xmlContent; }
            set {
                // The cache is set to null last, after both updates, so the next GeneralRating
                // read parses the new document.
                this.UpdateSensitiveProperty("xmlContent", value);
                this.UpdateSensitiveProperty("generalRating", value);
                generalRating = null;
            }
        }

        [PropertyMapping("[UploadSAPStatus]", DbType.Int32)]
        public UploadChannelStatus UploadSAPStatus
        {
            get { return uploadSAPStatus; }
            // A NoChange value is ignored and the stored status stays as it was, so callers can
            // pass NoChange to mean "leave it". The partner status below follows the same rule.
            set { if (value != UploadChannelStatus.NoChange) this.UpdateProperty("uploadSAPStatus", value); }
        }

        [PropertyMapping("[UploadPartnerStatus]", DbType.Int32)]
        public UploadChannelStatus UploadPartnerStatus
        {
            get { return uploadPartnerStatus; }
            set { if (value != UploadChannelStatus.NoChange) this.UpdateProperty("uploadPartnerStatus", value); }
        }

        public string ToFileName()
        {
            char[] invalidFileChars = Path.GetInvalidFileNameChars();
            // For example, Name " Daily:Run " becomes "Daily:Run_" plus the high-precision time;
            // on a platform where ':' is invalid it ends as "Daily%Run_….xml". A null Name throws
            // at Trim.
            string name = string.Format("{0}_{1}", Name.Trim(), DateUtility.ToHighPrecisionString(CreateTime));
            for (int i = 0; i < invalidFileChars.Length; i++)
            {
                // Each character from GetInvalidFileNameChars is replaced with '%', one character at a
                // time.
                name = name.Replace(invalidFileChars[i], '%');
            }

            return string.Format("{0}.xml", name);
        }

        [NonPersist]
        public string GeneralRating
        {
            get
            {
                if (generalRating == null)
                {
                    // The cache is set to empty before parsing starts. A null document, a missing
                    // attribute or a parse exception therefore leaves an empty string that is not
                    // retried until XmlContent is set again.
                    generalRating = string.Empty;
                    if (XmlContent != null)
                    {
                        try
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            XmlDocumentHelper.LoadXmlContent(xmlDoc, XmlContent);

                            // The rating is the Rating attribute of the Overview element under the
                            // root Task element; any other document shape gives an empty rating.
                            XmlNode generalRatingNode = xmlDoc.SelectSingleNode("/Task/Overview/@Rating");
                            if (generalRatingNode != null)
                            {
                                generalRating = generalRatingNode.Value;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return generalRating;
            }
        }
    }
}
