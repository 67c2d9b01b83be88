/*
 * Maps one package to the [Package] table through attribute mappings on a DBEntity base, and
 * converts it to and from a Package XML element. Persisted setters pass the backing field's name
 * to base.UpdateProperty instead of writing the field, while LoadFromXml assigns most fields
 * directly and goes through the setters only for FastKey, FileName and BaseVersionsText. The
 * base-version list is stored as XML text in BaseVersionsText and reparsed into BaseVersion
 * objects whenever that text is set, and ToXml writes the list back out. HasAllPartsDownloaded,
 * GetTotalDownloadedSize and SetDownloadedToCompleted treat a package with exactly one part as
 * unsplit and use the package's own values, otherwise they work over PackageParts. Extension
 * methods group related PackageStatus values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using BELTARIA.Agent.Common.ORMapping;
using System.Data;
using System.IO;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    [EntityMapping("[Package]")]
    public class PackageEntity : DBEntity
    {
        private string taskGUID = "";
        [PropertyMapping("[TaskGUID]", DbType.String)]
        public string TaskGUID
        {
            get { return taskGUID; }
            // Persisted setters hand the new value and the backing field's name to
            // base.UpdateProperty rather than assigning the field; the getter reads the field.
            set { base.UpdateProperty<string>("taskGUID", value); }
        }

        private string fastKey = "";
        [PropertyMapping("[FastKey]", DbType.String)]
        public string FastKey
        {
            get { return fastKey; }
            set { base.UpdateProperty<string>("fastKey", value); }
        }

        private string fileKey = "";
        [PropertyMapping("[FileKey]", DbType.String)]
        public string FileKey
        {
            get { return fileKey; }
            set { base.UpdateProperty<string>("fileKey", value); }
        }

        private string fileName = "";
        [PropertyMapping("[FileName]", DbType.String)]
        public string FileName
        {
            get { return fileName; }
            set { base.UpdateProperty<string>("fileName", value); }
        }

        private string version = "";
        [PropertyMapping("[Version]", DbType.String)]
        public string Version
        {
            get { return version; }
            set { base.UpdateProperty<string>("version", value); }
        }
        
        private string versionNumber = "";
        [PropertyMapping("[VersionNumber]", DbType.String)]
        public string VersionNumber
        {
            get { return versionNumber; }
            set { base.UpdateProperty<string>("versionNumber", value); }
        }

        private string component = "";
        [PropertyMapping("[Component]", DbType.String)]
        public string Component
        {
            get { return component; }
            set { base.UpdateProperty<string>("component", value); }
        }

        private string description = "";
        [PropertyMapping("[Description]", DbType.String)]
        public string Description
        {
            get { return description; }
            set { base.UpdateProperty<string>("description", value); }
        }

        private string sapNote = "";
        [PropertyMapping("[SAPNote]", DbType.String)]
        public string SAPNote
        {
            get { return sapNote; }
            set { base.UpdateProperty<string>("sapNote", value); }
        }

        private string sapNoteURL = "";
        [PropertyMapping("[SAPNoteURL]", DbType.String)]
        public string SAPNoteURL
        {
            get { return sapNoteURL; }
            set { base.UpdateProperty<string>("sapNoteURL", value); }
        }

        private long totalSize = 0;
        [PropertyMapping("[TotalSize]", DbType.Int64)]
        public long TotalSize
        {
            get { return totalSize; }
            set { base.UpdateProperty<long>("totalSize", value); }
        }

        private long downloadSize = 0;
        [PropertyMapping("[DownloadSize]", DbType.Int64)]
        public long DownloadSize
        {
            get { return downloadSize; }
            set { base.UpdateProperty<long>("downloadSize", value); }
        }

        /// <summary>
        /// Defaults to the local time at which the entity is constructed, not to the time of any
        /// download.
        /// </summary>
        private DateTime downloadDate = DateTime.Now;
        [PropertyMapping("[DownloadDate]", DbType.DateTime)]
        public DateTime DownloadDate
        {
            get { return downloadDate; }
            set { base.UpdateProperty<DateTime>("downloadDate", value); }
        }

        /// <summary>
        /// A new entity starts as a support package in the RSP category, waiting for approval, with
        /// High priority and MANUAL upgrade mode.
        /// </summary>
        private PackageType packageType = PackageType.SupportPackage;
        [PropertyMapping("[PackageType]", DbType.Int32)]
        public PackageType PackageType
        {
            get { return packageType; }
            set { base.UpdateProperty<PackageType>("packageType", value); }
        }

        private PackageCategory packageCategory = PackageCategory.RSP;
        [PropertyMapping("[PackageCategory]", DbType.Int32)]
        public PackageCategory PackageCategory
        {
            get { return packageCategory; }
            set { base.UpdateProperty<PackageCategory>("packageCategory", value); }
        }

        private PackageStatus packageStatus = PackageStatus.WaitforApprove;
        [PropertyMapping("[PackageStatus]", DbType.Int32)]
        public PackageStatus PackageStatus
        {
            get { return packageStatus; }
            set { base.UpdateProperty<PackageStatus>("packageStatus", value); }
        }

        private TaskPriority priority = TaskPriority.High;
        [PropertyMapping("[Priority]", DbType.Int32)]
        public TaskPriority Priority
        {
            get { return priority; }
            set { base.UpdateProperty<TaskPriority>("priority", value); }
        }

        private string fileURL = "";
        [PropertyMapping("[FileURL]", DbType.String)]
        public string FileURL
        {
            get { return fileURL; }
            set { base.UpdateProperty<string>("fileURL", value); }
        }

        private UpgradeMode upgradeMode = UpgradeMode.MANUAL;
        [PropertyMapping("[UpgradeMode]", DbType.Int32)]
        public UpgradeMode UpgradeMode
        {
            get { return upgradeMode; }
            set { base.UpdateProperty<UpgradeMode>("upgradeMode", value); }
        }

        private string upgradeNote = "";
        [PropertyMapping("[UpgradeNote]", DbType.String)]
        public string UpgradeNote
        {
            get { return upgradeNote; }
            set { base.UpdateProperty<string>("upgradeNote", value); }
        }

        private string errorCode = "";
        [PropertyMapping("[ErrorCode]", DbType.String)]
        public string ErrorCode
        {
            get { return errorCode; }
            set { base.UpdateProperty<string>("errorCode", value); }
        }

        private string manifest = "";
        [PropertyMapping("[Manifest]", DbType.String)]
        public string Manifest
        {
            get { return manifest; }
            set { base.UpdateProperty<string>("manifest", value); }
        }

        private string commandLine = "";
        [PropertyMapping("[CommandLine]", DbType.String)]
        public string CommandLine
        {
            get { return commandLine; }
            set { base.UpdateProperty<string>("commandLine", value); }
        }

        /// <summary>
        /// Setting BaseVersions directly does not update this text, so after such a change the two
        /// can disagree.
        /// </summary>
        private string baseVersionsText = "";
        [PropertyMapping("[BaseVersions]", DbType.String)]
        public string BaseVersionsText
        {
            get { return baseVersionsText; }
            set
            {
                base.UpdateProperty<string>("baseVersionsText", value);
                // The XML is reparsed on every set; empty or unparsable text yields an empty or
                // partial list instead of an exception, because ParseBaseVersions logs and
                // swallows errors.
                baseVersions = ParseBaseVersions(value);
            }
        }

        private bool isGeneric = false;
        [PropertyMapping("[IsGeneric]", DbType.Int32)]
        public bool IsGeneric
        {
            get { return isGeneric; }
            set
            {
                base.UpdateProperty<bool>("isGeneric", value);
            }
        }
        /// <summary>
        /// Leading numeric code from ErrorCode, which has the form "code" or "code,message". For
        /// example, "12,Disk full" gives 12. An empty value, text that isn't a number or a value
        /// outside the int range gives 0.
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
                    // A comma at index 0 is treated as having no comma, so the whole string is
                    // parsed.
                    int code;
                    if (errorCode.IndexOf(",") > 0)
                    {
                        return int.TryParse(errorCode.Split(new char[] { ',' })[0], out code) ? code : 0;
                    }
                    else
                    {
                        return int.TryParse(errorCode, out code) ? code : 0;
                    }
                }
            }
        }
        /// <summary>
        /// Text after the first comma of ErrorCode, e.g. "12,Disk full" gives "Disk full"; only the
        /// second comma-separated piece is returned, so "12,a,b" gives "a". With no comma, or a
        /// comma at index 0, the whole ErrorCode comes back, and an empty code gives "".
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
                    if (errorCode.IndexOf(",") > 0)
                    {
                        return errorCode.Split(new char[] { ',' })[1];
                    }
                    else
                    {
                        return errorCode;
                    }
                }
            }
        }
        /// <summary>
        /// Runtime-only flag: not persisted and neither read nor written by the XML methods.
        /// </summary>
        private bool valid = false;
        [NonPersist]
        public bool Valid
        {
            get { return valid; }
            set { valid = value; }
        }

        private bool ignoreTimeLimit = false;
        [PropertyMapping("[IgnoreTimeLimit]", DbType.Int32)]
        public bool IgnoreTimeLimit
        {
            get { return ignoreTimeLimit; }
            set
            {
                base.UpdateProperty<bool>("ignoreTimeLimit", value);
            }
        }

        /// <summary>
        /// Parsed form of BaseVersionsText; ToXml writes from this list, so entries added here
        /// appear in the XML but not in BaseVersionsText.
        /// </summary>
        private List<BaseVersion> baseVersions = new List<BaseVersion>();
        [NonPersist]
        public List<BaseVersion> BaseVersions
        {
            get { return baseVersions; }
            set { baseVersions = value; }
        }

        private List<PackagePartEntity> packageParts = new List<PackagePartEntity>();
        [NonPersist]
        public List<PackagePartEntity> PackageParts
        {
            get { return packageParts; }
            // Unlike the single-value setters, this passes the list to an UpdateProperty overload
            // taking an IList; the getter returns the live list, which the part helpers below
            // index and change in place.
            set { base.UpdateProperty<PackagePartEntity>("packageParts", (IList<PackagePartEntity>)value); }
        }

        /// <summary>
        /// Not persisted; when either package has it set, Compare skips the file name and part
        /// checks.
        /// </summary>
        private bool isSupportPackage = false;
        [NonPersist]
        public bool IsSupportPackage
        {
            get { return isSupportPackage; }
            set { isSupportPackage = value; }
        }

        public PackageEntity()
        {
        }

        /// <summary>
        /// Any exception, from malformed XML or from an unknown enum name in LoadFromXml(XmlNode),
        /// is logged and swallowed, so members read before the failure stay set and the rest keep
        /// their previous values.
        /// </summary>
        public void LoadFromXml(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xml);
                this.LoadFromXml(xmlDoc);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to load Package XML", e);
            }
        }

        /// <summary>
        /// Paths start with Package/, so xmlNode must be the parent of the Package element, such as
        /// the XmlDocument built above, not the Package element itself. A missing element leaves
        /// that member unchanged.
        /// </summary>
        public override void LoadFromXml(XmlNode xmlNode)
        {
            XmlNode temp = null;
            temp = xmlNode.SelectSingleNode("Package/Component");
            if (temp != null)
                this.component = temp.InnerText.Trim();
            temp = xmlNode.SelectSingleNode("Package/Version");
            if (temp != null)
                this.version = temp.InnerText.Trim();
            temp = xmlNode.SelectSingleNode("Package/VersionNumber");
            if (temp != null)
                this.versionNumber = temp.InnerText.Trim();
            temp = xmlNode.SelectSingleNode("Package/FastKey");
            if (temp != null)
                this.FastKey = temp.InnerText.Trim();
            temp = xmlNode.SelectSingleNode("Package/FileName");
            if (temp != null)
                this.FileName = temp.InnerText.Trim();
            temp = xmlNode.SelectSingleNode("Package/Description");
            if (temp != null)
                this.description = temp.InnerText.Trim();
            temp = xmlNode.SelectSingleNode("Package/SAPNote");
            if (temp != null)
                this.sapNote = temp.InnerText.Trim();
            temp = xmlNode.SelectSingleNode("Package/SAPNoteURL");
            if (temp != null)
                this.sapNoteURL = temp.InnerText.Trim();
            // Enum.Parse is case-sensitive here and throws on an unknown name; the names ToXml
            // writes with ToString parse back.
            temp = xmlNode.SelectSingleNode("Package/PackageType");
            if (temp != null)
                this.packageType = (PackageType)(Enum.Parse(typeof(PackageType), temp.InnerText.Trim()));
            temp = xmlNode.SelectSingleNode("Package/PackageCategory");
            if (temp != null)
                this.packageCategory = (PackageCategory)(Enum.Parse(typeof(PackageCategory), temp.InnerText.Trim()));
            temp = xmlNode.SelectSingleNode("Package/TotalSize");
            // TryParse leaves TotalSize unchanged when the text is not a valid long; this local
            // shadows the field of the same name.
            long totalSize = 0;
            if (temp != null && long.TryParse(temp.InnerText.Trim(), out totalSize))
                this.totalSize = totalSize;
            temp = xmlNode.SelectSingleNode("Package/Manifest");
            if (temp != null)
                this.manifest = temp.InnerText.Trim();
            temp = xmlNode.SelectSingleNode("Package/CommandLine");
            if (temp != null)
                this.commandLine = temp.InnerText.Trim();
            // OuterXml keeps the BaseVersions element itself, which ParseBaseVersions then reads
            // as its document element.
            temp = xmlNode.SelectSingleNode("Package/BaseVersions");
            if (temp != null)
                this.BaseVersionsText = temp.OuterXml;
        }

        /// <summary>
        /// Writes a Package element with no XML declaration, matching the Package/... paths
        /// LoadFromXml reads. TaskGUID, FileKey, DownloadSize, DownloadDate, PackageStatus,
        /// Priority, FileURL, UpgradeMode, UpgradeNote, ErrorCode and the two bool flags are not
        /// written.
        /// </summary>
        public override StringBuilder ToXml()
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlTextWriter writer = new XmlTextWriter(sw))
                {
                    writer.WriteStartElement("Package");

                    writer.WriteElementString("Component", this.Component);
                    writer.WriteElementString("Version", this.Version);
                    writer.WriteElementString("VersionNumber", this.VersionNumber);
                    writer.WriteElementString("FastKey", this.FastKey);
                    writer.WriteElementString("FileName", this.FileName);
                    writer.WriteElementString("Description", this.Description);
                    writer.WriteElementString("SAPNote", this.SAPNote);
                    writer.WriteElementString("SAPNoteURL", this.SAPNoteURL);
                    writer.WriteElementString("PackageType", this.PackageType.ToString());
                    writer.WriteElementString("PackageCategory", this.PackageCategory.ToString());
                    writer.WriteElementString("TotalSize", this.TotalSize.ToString());
                    writer.WriteElementString("Manifest", this.Manifest);
                    writer.WriteElementString("CommandLine", this.CommandLine);

                    // BaseVersions comes from the list, not from BaseVersionsText, and is omitted
                    // when the list is empty; each entry becomes a Version element with number and
                    // mode attributes and the note as CDATA, the shape ParseBaseVersions reads
                    // back.
                    if (baseVersions.Count > 0)
                    {
                        writer.WriteStartElement("BaseVersions");
                        foreach (BaseVersion baseVersion in baseVersions)
                        {
                            writer.WriteStartElement("Version");
                            writer.WriteAttributeString("number", baseVersion.Number);
                            writer.WriteAttributeString("mode", baseVersion.Mode.ToString());
                            writer.WriteCData(baseVersion.Note);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    writer.Flush();
                }

                return sw.GetStringBuilder();
            }
        }

        /// <summary>
        /// Expects one root element whose children each carry number and mode attributes, e.g.
        /// &lt;BaseVersions&gt;&lt;Version number="7.02"
        /// mode="MANUAL"&gt;note&lt;/Version&gt;&lt;/BaseVersions&gt;. A missing attribute, a child
        /// with no attributes such as a comment, or an unknown mode name throws inside the try; the
        /// error is logged and the entries parsed so far are returned.
        /// </summary>
        private List<BaseVersion> ParseBaseVersions(string value)
        {
            List<BaseVersion> bvList = new List<BaseVersion>();
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(value);

                    foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                    {
                        BaseVersion bv = new BaseVersion();
                        bv.Number = node.Attributes["number"].Value;
                        bv.Mode = (UpgradeMode)(Enum.Parse(typeof(UpgradeMode), node.Attributes["mode"].Value));
                        // InnerText yields the CDATA contents that ToXml writes, trimmed here.
                        bv.Note = node.InnerText.Trim();

                        bvList.Add(bv);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to parse package base versions", e);
            }
            return bvList;
        }

        /// <summary>
        /// Null or exactly one part counts as downloaded without looking at the part; zero parts
        /// also give true because the loop never runs. Otherwise every part must be Downloaded,
        /// e.g. three parts with one Paused give false.
        /// </summary>
        public bool HasAllPartsDownloaded()
        {
            if (PackageParts == null || PackageParts.Count == 1)
                return true;
            else
            {
                bool result = true;
                foreach (PackagePartEntity part in PackageParts)
                {
                    result &= part.PartStatus == PackagePartStatus.Downloaded;
                }
                return result;
            }
        }

        /// <summary>
        /// Null or a single part returns the package's own DownloadSize; otherwise the parts'
        /// DownloadSize values are summed, e.g. 100 and 250 give 350, and zero parts give 0.
        /// </summary>
        public long GetTotalDownloadedSize()
        {
            if (PackageParts == null || PackageParts.Count == 1)
                return this.DownloadSize;
            else
            {
                long total = 0;
                foreach (PackagePartEntity part in PackageParts)
                {
                    total += part.DownloadSize;
                }
                return total;
            }
        }

        /// <summary>
        /// Unlike the helpers around it, a single part is summed too; with no parts the total is
        /// left alone. TotalSize is assigned only when the sum differs, e.g. parts of 400 and 600
        /// set it to 1000 unless it already holds 1000.
        /// </summary>
        public void UpdateTotalSize()
        {
            if (PackageParts == null || PackageParts.Count == 0)
                return;

            long totalsize = 0;
            foreach (PackagePartEntity part in PackageParts)
            {
                totalsize += part.TotalSize;
            }

            if (totalsize != this.TotalSize)
                this.TotalSize = totalsize;
        }

        /// <summary>
        /// An index outside 0..Count-1 is ignored silently; a valid one updates that part and then
        /// re-sums the package TotalSize.
        /// </summary>
        public void SetPackagePartSize(int part, long newSize)
        {
            if (PackageParts != null && part >= 0 && part < PackageParts.Count)
            {
                PackageParts[part].TotalSize = newSize;
                UpdateTotalSize();
            }
        }

        /// <summary>
        /// Changes only the part, leaving the package's own PackageStatus as it was; an
        /// out-of-range index is ignored.
        /// </summary>
        public void SetPackagePartStatus(int part, PackagePartStatus newStatus)
        {
            if (PackageParts != null && part >= 0 && part < PackageParts.Count)
            {
                PackageParts[part].PartStatus = newStatus;
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored, as in the setters above; the package's own ErrorCode
        /// is not changed.
        /// </summary>
        public void SetPackagePartErrorCode(int part, string errCode)
        {
            if (PackageParts != null && part >= 0 && part < PackageParts.Count)
            {
                PackageParts[part].ErrorCode = errCode;
            }
        }

        /// <summary>
        /// Maps each part status to the package status of the same name; any value not listed falls
        /// through to Invalid. It reads no entity state.
        /// </summary>
        public PackageStatus ConvertPackagePartStatus(PackagePartStatus partStatus)
        {
            PackageStatus status = PackageStatus.Invalid;

            switch (partStatus)
            {
                case PackagePartStatus.Approved:
                    status = PackageStatus.Approved;
                    break;
                case PackagePartStatus.Downloaded:
                    status = PackageStatus.Downloaded;
                    break;
                case PackagePartStatus.Downloading:
                    status = PackageStatus.Downloading;
                    break;
                case PackagePartStatus.Failed:
                    status = PackageStatus.Failed;
                    break;
                case PackagePartStatus.Invalid:
                    status = PackageStatus.Invalid;
                    break;
                case PackagePartStatus.Paused:
                    status = PackageStatus.Paused;
                    break;
                case PackagePartStatus.Rejected:
                    status = PackageStatus.Rejected;
                    break;
                case PackagePartStatus.Suspended:
                    status = PackageStatus.Suspended;
                    break;
                case PackagePartStatus.WaitforApprove:
                    status = PackageStatus.WaitforApprove;
                    break;
                default:
                    break;
            }

            return status;
        }

        /// <summary>
        /// With null or one part nothing happens; otherwise each part's DownloadSize is set to its
        /// TotalSize, while the package's own DownloadSize is not touched.
        /// </summary>
        public void SetDownloadedToCompleted()
        {
            if (PackageParts == null || PackageParts.Count == 1)
                return;

            foreach (PackagePartEntity part in PackageParts)
            {
                part.DownloadSize = part.TotalSize;
            }
        }

        /// <summary>
        /// Returns false for null or when FastKey, SAPNote or SAPNoteURL differ (ordinal string
        /// equality). If either side is a support package, those three fields decide and the result
        /// is true. Otherwise null and empty file names count as equal, the part counts must match,
        /// and parts are compared pairwise by position with PackagePartEntity.Compare.
        /// </summary>
        public bool Compare(PackageEntity otherPackage)
        {
            if (otherPackage == null) return false;

            if (this.FastKey != otherPackage.FastKey || this.SAPNote != otherPackage.SAPNote || this.SAPNoteURL != otherPackage.SAPNoteURL)
                return false;

            if (this.IsSupportPackage || otherPackage.IsSupportPackage)
                return true;

            if (((this.FileName ?? string.Empty) != (otherPackage.FileName ?? string.Empty)))
                return false;

            if (this.PackageParts.Count != otherPackage.PackageParts.Count)
                return false;

            int index = 0;
            foreach (PackagePartEntity part in this.PackageParts)
            {
                if (!part.Compare(otherPackage.PackageParts[index]))
                    return false;

                index++;
            }

            return true;
        }

        /// <summary>
        /// Merges by position: each new part at an index the current list also has takes the old
        /// part's ID and replaces it; old parts past the new count stay in the list flagged Delete;
        /// extra new parts are appended with their own IDs. E.g. 3 old and 2 new: slots 0 and 1
        /// replaced, slot 2 flagged. The list changes in place, not through the PackageParts
        /// setter.
        /// </summary>
        public void UpdateParts(List<PackagePartEntity> newParts)
        {
            int index = 0;
            index = 0;
            for (; index < PackageParts.Count; index++)
            {
                if (index < newParts.Count)
                {
                    newParts[index].ID = PackageParts[index].ID;
                    PackageParts[index] = newParts[index];
                }
                else
                {
                    PackageParts[index].Delete = true;
                }
            }

            // index now equals the old part count, so appending happens only when newParts is
            // longer than the old list.
            for (int i = index; i < newParts.Count; i++)
            {
                PackageParts.Add(newParts[i]);
            }
        }
    }

    /// <summary>
    /// Waiting covers WaitforApprove and WaitforApproveNotified; approved covers Approved plus the
    /// waiting and downloading stages of upgrade and pretest packages.
    /// </summary>
    public static class PackageExtensionMethods
    {
        public static bool IsWaitForApprove(this PackageStatus status)
        {
            return (status == PackageStatus.WaitforApprove) || (status == PackageStatus.WaitforApproveNotified);
        }

        public static bool IsApproved(this PackageStatus status)
        {
            PackageStatus[] approvedStatus = new PackageStatus[] { PackageStatus.Approved, PackageStatus.WaitForDownloadingUpgradePackage, PackageStatus.DownloadingUpgradePackage, 
                PackageStatus.WaitForDownloadingPretestPackage, PackageStatus.DownloadingPretestPackage };
            return approvedStatus.Contains(status);
        }
    }
}
