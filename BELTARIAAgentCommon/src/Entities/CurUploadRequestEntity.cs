/*
 * Maps one row of the [CURUploadRequest] table to CurUploadRequestEntity and parses the XML
 * payloads that row and its task carry. After a load, OnLoad decrypts the stored EncryptionKey and
 * parses InformationText into a CurRequestInformation, and OnSaving encrypts the key again before
 * a save. Once Task is set, LoadStepInformation walks the task's steps and fills a database, file
 * or log step-information object from each matching step's Script XML. Each XML holder pairs a
 * Load or Parse method with a ToXml method, and the two must use the same element names. The
 * WebDAV password is encrypted inside the XML and plain in memory.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.ORMapping;
using System.Data;
using System.Linq;
using System.Xml;
using System.IO;
using BELTARIA.Agent.Common.Logging;
using ProtectedDataCryptographer = BELTARIA.Agent.Common.Utilities.Security.Cryptographer.ProtectedDataCryptographer;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Persisted upload request whose columns are mapped by attributes; properties marked
    /// NonPersist are filled in memory from the task, from InformationText, or from step scripts.
    /// </summary>
    [Serializable]
    [EntityMapping("[CURUploadRequest]")]
    public class CurUploadRequestEntity : DBEntity
    {
        /// <summary>
        /// -1 until a TaskID is assigned or loaded.
        /// </summary>
        private int taskID = -1;
        private CurUploadRequestStatus status = CurUploadRequestStatus.New;
        private int errorCode = 0;
        /// <summary>
        /// Plain text in memory after OnLoad; OnSaving overwrites this field with its encrypted
        /// form, so the field changes meaning across a save.
        /// </summary>
        private string encryptionKey = "";
        /// <summary>
        /// Raw CurRoot XML; Information holds its parsed form, and parsing happens only in OnLoad.
        /// </summary>
        private string informationText = "";

        /// <summary>
        /// Not persisted; it must be assigned through Task before LoadStepInformation,
        /// GetFolderName or Priority can use the task.
        /// </summary>
        private TaskEntity task = null;
        private List<CurContentEntity> contents = new List<CurContentEntity>();
        /// <summary>
        /// Created once with the entity and filled in place by OnLoad; no setter replaces it.
        /// </summary>
        private CurRequestInformation information = new CurRequestInformation();
        /// <summary>
        /// These three stay null until LoadStepInformation finds a step of the matching TechType.
        /// </summary>
        private CurDbUploadInformation databaseUploadInformation = null;
        private CurFileUploadInformation fileUploadInformation = null;
        private CurB1LogUploadInformation logUploadInformation = null;

        /// <summary>
        /// Stored in an Int32 column although the property is a bool.
        /// </summary>
        private bool ignoreTimeLimit = false;

        [PropertyMapping("[TaskID]", DbType.Int32)]
        public int TaskID
        {
            get { return taskID; }
            // UpdateProperty is given the backing field's name as a string, so the string has to
            // follow any rename of the field.
            set { UpdateProperty("taskID", value); }
        }
        [NonPersist]
        public TaskPriority Priority
        {
            // Falls back to Medium while no task is attached.
            get { return task == null ? TaskPriority.Medium : task.Priority; }
        }

        [PropertyMapping("[Status]", DbType.Int32)]
        public CurUploadRequestStatus Status
        {
            get { return status; }
            set { UpdateProperty("status", value); }
        }

        [PropertyMapping("[ErrorCode]", DbType.Int32)]
        public int ErrorCode
        {
            get { return errorCode; }
            set { UpdateProperty("errorCode", value); }
        }

        [PropertyMapping("[EncryptionKey]", DbType.String)]
        public string EncryptionKey
        {
            get { return encryptionKey; }
            set { UpdateProperty("encryptionKey", value); }
        }

        [PropertyMapping("[InformationText]", DbType.String)]
        public string InformationText
        {
            get { return informationText; }
            set { UpdateProperty("informationText", value); }
        }

        [NonPersist]
        public TaskEntity Task
        {
            get { return this.task; }
            set { this.task = value; }
        }

        [NonPersist]
        public List<CurContentEntity> Contents
        {
            get { return contents; }
            // Uses the generic UpdateProperty overload for the list; the getter hands out the live
            // list, so callers can change it without going through the setter.
            set { UpdateProperty<CurContentEntity>("contents", value); }
        }

        [NonPersist]
        public CurRequestInformation Information
        {
            get { return information; }
        }

        [NonPersist]
        public CurDbUploadInformation DatabaseUploadInformation
        {
            get { return databaseUploadInformation; }
            set { this.databaseUploadInformation = value; }
        }

        [NonPersist]
        public CurFileUploadInformation FileUploadInformation
        {
            get { return fileUploadInformation; }
            set { this.fileUploadInformation = value; }
        }

        [NonPersist]
        public CurB1LogUploadInformation LogUploadInformation
        {
            get { return logUploadInformation; }
            set { this.logUploadInformation = value; }
        }

        [PropertyMapping("[IgnoreTimeLimit]", DbType.Int32)]
        public bool IgnoreTimeLimit
        {
            get { return ignoreTimeLimit; }
            set { UpdateProperty("ignoreTimeLimit", value); }
        }

        /// <summary>
        /// Returns false only when there is no task or the task has no step list. Otherwise it
        /// returns true, even when no step matched, and any step-information object not found keeps
        /// its earlier value. If two steps share a TechType, the later one replaces the earlier,
        /// because a new object is created for each match.
        /// </summary>
        public bool LoadStepInformation()
        {
            if (task == null || task.Steps == null)
            {
                return false;
            }
            else
            {
                foreach (StepEntity step in task.Steps)
                {
                    // Only steps of type Other carry upload scripts; every other type is skipped.
                    if (step.Type != StepType.Other)
                        continue;
                    // TechType is compared with exact, case-sensitive string equality.
                    if (step.TechType == "CurDbUploadStep")
                    {
                        databaseUploadInformation = new CurDbUploadInformation();
                        // Load does not catch XML errors, so a malformed Script throws out of
                        // LoadStepInformation and leaves later steps unread.
                        databaseUploadInformation.Load(step.Script);
                    }
                    else if (step.TechType == "CurFileUploadStep")
                    {
                        fileUploadInformation = new CurFileUploadInformation();
                        fileUploadInformation.Load(step.Script);
                    }
                    else if (step.TechType == "CurB1LogUploadStep")
                    {
                        logUploadInformation = new CurB1LogUploadInformation();
                        logUploadInformation.Load(step.Script);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Builds the folder name as IncidentNumber@TaskGuid. For example, incident "4711" with
        /// task Guid "abc" gives "4711@abc". The result is an empty string when no task is
        /// attached.
        /// </summary>
        public string GetFolderName()
        {
            if (task == null || Information == null)
                return string.Empty;

            return string.Format("{0}@{1}", Information.IncidentNumber, task.Guid);
        }

        protected internal override void OnLoad()
        {
            // The key is decrypted first, so the two-argument Parse receives the plain key. With
            // no stored key, the one-argument Parse is used.
            if (!string.IsNullOrEmpty(encryptionKey))
            {
                this.encryptionKey = ProtectedDataCryptographer.Decrypt(this.encryptionKey);
                this.information.Parse(informationText, this.encryptionKey);
            }
            else
            {
                this.information.Parse(informationText);
            }
        }

        /// <summary>
        /// Encrypts in place; calling this twice without a reload in between would encrypt the
        /// already encrypted value.
        /// </summary>
        protected internal override void OnSaving()
        {
            if (!string.IsNullOrEmpty(encryptionKey))
                this.encryptionKey = ProtectedDataCryptographer.Encrypt(this.encryptionKey);
        }
    }

    /// <summary>
    /// Stores one SAP consultant information
    /// </summary>
    [Serializable]
    public class SAPConsultant
    {
        /// <summary>
        /// Load information
        /// </summary>
        public bool Load(string informationText)
        {
            // A malformed informationText is logged and gives false, leaving both fields
            // unchanged. When the XML parses but lacks EmployeeID or Email, that field keeps its
            // prior value and the method still returns true.
            XmlDocument document = new XmlDocument();

            try
            {
                document.LoadXml(informationText);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to load SAPConsultant information XML", e);
                return false;
            }

            XmlNode node = null;

            // The paths are rooted at SAPConsultant, which fits the OuterXml of a single
            // SAPConsultant node that CurRequestInformation.Parse passes in.
            node = document.SelectSingleNode("SAPConsultant/EmployeeID");
            if (node != null)
            {
                this.consultantID = node.InnerText.Trim();
            }

            node = document.SelectSingleNode("SAPConsultant/Email");
            if (node != null)
            {
                this.consultantEmail = node.InnerText.Trim();
            }

            return true;
        }

        /// <summary>
        /// Writes only the element and no XML declaration, so CurRequestInformation.ToXml can embed
        /// this output raw inside SAPConsultantList.
        /// </summary>
        public string ToXml()
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlTextWriter xw = new XmlTextWriter(sw))
                {
                    xw.WriteStartElement("SAPConsultant");
                    xw.WriteElementString("EmployeeID", this.consultantID);
                    xw.WriteElementString("Email", this.consultantEmail);
                    xw.WriteEndElement();
                    xw.Flush();
                    return sw.GetStringBuilder().ToString();
                }
            }
        }

        private String consultantID = null;
        public String ConsultantID
        {
            get { return this.consultantID; }
            set { this.consultantID = value; }
        }
        private String consultantEmail = null;
        public String ConsultantEmail
        {
            get { return this.consultantEmail; }
            set { this.consultantEmail = value; }
        }
    }

    /// <summary>
    /// Parsed form of an entity's InformationText: system and incident identifiers, consultant
    /// entries and WebDAV connection details, all rooted at a CurRoot element.
    /// </summary>
    [Serializable]
    public class CurRequestInformation
    {
        private string installationNumber = string.Empty;
        public string InstallationNumber
        {
            get { return this.installationNumber; }
            set { this.installationNumber = value; }
        }
        private string systemNumber = string.Empty;
        public string SystemNumber
        {
            get { return this.systemNumber; }
            set { this.systemNumber = value; }
        }

        private string hardwareKey = string.Empty;

        public string HardwareKey
        {
            get { return hardwareKey; }
            set { hardwareKey = value; }
        }

        private string incidentNumber = string.Empty;
        public string IncidentNumber
        {
            get { return this.incidentNumber; }
            set { this.incidentNumber = value; }
        }
        private string incidentUrl = string.Empty;
        public string IncidentUrl
        {
            get { return this.incidentUrl; }
            set { this.incidentUrl = value; }
        }
        private List<SAPConsultant> sapConsultantList = new List<SAPConsultant>();
        public List<SAPConsultant> SapConsultantList
        {
            get { return this.sapConsultantList; }
            set { this.sapConsultantList = value; }
        }

        private string webDavUri = string.Empty;
        /// <summary>
        /// CDATA string, URI for WebDAV server
        /// </summary>
        public string WebDavUri
        {
            get { return this.webDavUri; }
            set { this.webDavUri = value; }
        }
        private string webDavDirectory = string.Empty;
        /// <summary>
        /// CDATA string, Directory for WebDAV server
        /// </summary>
        public string WebDavDirectory
        {
            get { return this.webDavDirectory; }
            set { this.webDavDirectory = value; }
        }
        private string webDavUserName = string.Empty;
        /// <summary>
        /// UserName for WebDAV server
        /// </summary>
        public string WebDavUserName
        {
            get { return this.webDavUserName; }
            set { this.webDavUserName = value; }
        }
        /// <summary>
        /// Kept decrypted here; Parse decrypts it on read and ToXml encrypts it on write.
        /// </summary>
        private string webDavPassword = string.Empty;
        /// <summary>
        /// Password for WebDAV server
        /// </summary>
        public string WebDavPassword
        {
            get { return this.webDavPassword; }
            set { this.webDavPassword = value; }
        }

        private string webDavCertificateSerialNumber = string.Empty;
        /// <summary>
        /// Certificate serial number for the WebDAV server.
        /// </summary>
        public string WebDavCertificateSerialNumber
        {
            get { return this.webDavCertificateSerialNumber; }
            set { this.webDavCertificateSerialNumber = value; }
        }

        /// <summary>
        /// A malformed document is logged and returns false before any field changes. For a
        /// well-formed document, each value is trimmed, and an element that is missing leaves its
        /// field at its earlier value (empty string by default). The method returns true whether or
        /// not any element was found.
        /// </summary>
        public bool Parse(string informationText)
        {
            XmlDocument document = new XmlDocument();

            try
            {
                document.LoadXml(informationText);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to load CUR information XML", e);
                return false;
            }

            XmlNode node = null;

            // Lookups are by XPath name, so element order in the input does not matter.
            node = document.SelectSingleNode("CurRoot/SystemNumber");
            if (node != null)
            {
                SystemNumber = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/InstallationNumber");
            if (node != null)
            {
                InstallationNumber = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/HardwareKey");
            if (node != null)
            {
                HardwareKey = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/IncidentNumber");
            if (node != null)
            {
                IncidentNumber = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/IncidentUrl");
            if (node != null)
            {
                IncidentUrl = node.InnerText.Trim();
            }

            // Existing consultants are cleared before the matches are added, so the list reflects
            // only this document.
            XmlNodeList nodeList = document.SelectNodes("CurRoot/SAPConsultantList/SAPConsultant");
            if (nodeList != null)
            {
                this.sapConsultantList.Clear();

                foreach (XmlNode sapConsultantNode in nodeList)
                {
                    SAPConsultant sapConsultantItem = new SAPConsultant();
                    // Each consultant is reparsed from its own outer XML; the bool returned by
                    // Load is not checked.
                    sapConsultantItem.Load(sapConsultantNode.OuterXml);
                    this.sapConsultantList.Add(sapConsultantItem);
                }
            }

            node = document.SelectSingleNode("CurRoot/WebDav/Uri");
            if (node != null)
            {
                WebDavUri = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/WebDav/Directory");
            if (node != null)
            {
                WebDavDirectory = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/WebDav/UserName");
            if (node != null)
            {
                WebDavUserName = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/WebDav/Password");
            if (node != null)
            {
                // The stored password must be in the encrypted form that ToXml writes; it is
                // decrypted after trimming.
                WebDavPassword = ProtectedDataCryptographer.Decrypt(node.InnerText.Trim());
            }
            node = document.SelectSingleNode("CurRoot/WebDav/CertificateSerialNumber");
            if (node != null)
            {
                WebDavCertificateSerialNumber = node.InnerText.Trim();
            }

            return true;
        }

        /// <summary>
        /// Reads the same CurRoot paths as the one-argument Parse, taking CertificateSerialNumber
        /// before UserName and Password; the same rules apply to malformed input and missing
        /// elements.
        /// </summary>
        public bool Parse(string informationText, string key)
        {
            XmlDocument document = new XmlDocument();

            try
            {
                document.LoadXml(informationText);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to load CUR information XML", e);
                return false;
            }

            XmlNode node = null;

            node = document.SelectSingleNode("CurRoot/SystemNumber");
            if (node != null)
            {
                SystemNumber = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/InstallationNumber");
            if (node != null)
            {
                InstallationNumber = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/HardwareKey");
            if (node != null)
            {
                HardwareKey = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/IncidentNumber");
            if (node != null)
            {
                IncidentNumber = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/IncidentUrl");
            if (node != null)
            {
                IncidentUrl = node.InnerText.Trim();
            }

            XmlNodeList nodeList = document.SelectNodes("CurRoot/SAPConsultantList/SAPConsultant");
            if (nodeList != null)
            {
                this.sapConsultantList.Clear();

                foreach (XmlNode sapConsultantNode in nodeList)
                {
                    SAPConsultant sapConsultantItem = new SAPConsultant();
                    sapConsultantItem.Load(sapConsultantNode.OuterXml);
                    this.sapConsultantList.Add(sapConsultantItem);
                }
            }

            node = document.SelectSingleNode("CurRoot/WebDav/Uri");
            if (node != null)
            {
                WebDavUri = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/WebDav/Directory");
            if (node != null)
            {
                WebDavDirectory = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/WebDav/CertificateSerialNumber");
            if (node != null)
            {
                WebDavCertificateSerialNumber = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/WebDav/UserName");
            if (node != null)
            {
                WebDavUserName = node.InnerText.Trim();
            }
            node = document.SelectSingleNode("CurRoot/WebDav/Password");
            if (node != null)
            {
                WebDavPassword = ProtectedDataCryptographer.Decrypt(node.InnerText.Trim());
            }

            return true;
        }

        /// <summary>
        /// Produces the layout both Parse overloads read. The URL, WebDAV Uri and Directory go in
        /// CDATA sections, so characters such as &amp; or &lt; are kept as they are, and InnerText
        /// returns them unchanged when parsed.
        /// </summary>
        public string ToXml()
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlTextWriter xw = new XmlTextWriter(sw))
                {
                    xw.WriteStartElement("CurRoot");
                    xw.WriteElementString("SystemNumber", systemNumber);
                    xw.WriteElementString("InstallationNumber", installationNumber);
                    xw.WriteElementString("IncidentNumber", incidentNumber);
                    // Written through the property rather than the field; both return the same
                    // value.
                    xw.WriteElementString("HardwareKey", HardwareKey);
                    xw.WriteStartElement("IncidentUrl");
                    xw.WriteCData(incidentUrl);
                    xw.WriteEndElement();
                    xw.WriteStartElement("SAPConsultantList");

                    // WriteRaw inserts each consultant's XML without escaping, which relies on
                    // SAPConsultant.ToXml returning a well-formed element with no declaration.
                    foreach (SAPConsultant sapConsultantItem in this.sapConsultantList)
                        xw.WriteRaw(sapConsultantItem.ToXml());

                    xw.WriteEndElement();
                    xw.WriteStartElement("WebDav");
                    xw.WriteStartElement("Uri");
                    xw.WriteCData(webDavUri);
                    xw.WriteEndElement();
                    xw.WriteStartElement("Directory");
                    xw.WriteCData(webDavDirectory);
                    xw.WriteEndElement();
                    xw.WriteElementString("CertificateSerialNumber", webDavCertificateSerialNumber);
                    xw.WriteElementString("UserName", webDavUserName);
                    // Encrypted on every write, so the plain password never appears in the
                    // produced XML.
                    xw.WriteElementString("Password", ProtectedDataCryptographer.Encrypt(webDavPassword));
                    xw.WriteEndElement();
                    xw.WriteEndElement();
                    xw.Flush();
                    return sw.GetStringBuilder().ToString();
                }
            }
        }
    }

    /// <summary>
    /// Database list read from a CurDbUploadStep script, one name per element.
    /// </summary>
    [Serializable]
    public class CurDbUploadInformation : ICurStepInformation
    {
        private List<string> databaseNameList = new List<string>();

        public List<string> DatabaseNameList
        {
            get { return databaseNameList; }
            set { this.databaseNameList = value; }
        }

        public void Load(string xml)
        {
            XmlDocument document = new XmlDocument();
            // LoadXml throws on malformed input; there is no catch here, unlike
            // CurRequestInformation.Parse.
            document.LoadXml(xml);

            // The element name "Datatabase" is spelled the same way in ToXml; both have to change
            // together or saved lists would no longer load.
            XmlNodeList nodeList = document.SelectNodes("CurRoot/DatabaseList/Datatabase");

            // Cleared first, so loading again replaces the names instead of adding to them.
            this.databaseNameList.Clear();

            foreach (XmlNode node in nodeList)
            {
                this.databaseNameList.Add(node.InnerText.Trim());
            }
        }

        public string ToXml()
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlTextWriter xw = new XmlTextWriter(sw))
                {
                    xw.WriteStartElement("CurRoot");
                    xw.WriteStartElement("DatabaseList");

                    // Writes names in list order; an empty list gives an empty DatabaseList
                    // element.
                    foreach (var dbName in this.databaseNameList)
                    {
                        xw.WriteElementString("Datatabase", dbName);
                    }

                    xw.WriteEndElement();
                    xw.WriteEndElement();
                    xw.Flush();
                    return sw.GetStringBuilder().ToString();
                }
            }
        }
    }

    /// <summary>
    /// Description and file extension list read from a CurFileUploadStep script.
    /// </summary>
    [Serializable]
    public class CurFileUploadInformation : ICurStepInformation
    {
        private string description = string.Empty;
        private List<string> fileExtensionList = new List<string>();

        public string Description
        {
            get { return description; }
            set { this.description = value; }
        }

        public List<string> FileExtensionList
        {
            get { return fileExtensionList; }
            set { this.fileExtensionList = value; }
        }

        public void Load(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            XmlNode node = document.SelectSingleNode("CurRoot/Description");
            // A missing Description element keeps the current description.
            if (node != null) description = node.InnerText.Trim();

            XmlNodeList nodeList = document.SelectNodes("CurRoot/FileExtensionList/FileExtension");

            this.fileExtensionList.Clear();

            // Cleared before this loop, so the list holds only this script's extensions.
            foreach (XmlNode itemNode in nodeList)
            {
                this.fileExtensionList.Add(itemNode.InnerText.Trim());
            }
        }

        public string ToXml()
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlTextWriter xw = new XmlTextWriter(sw))
                {
                    xw.WriteStartElement("CurRoot");
                    xw.WriteElementString("Description", description);
                    xw.WriteStartElement("FileExtensionList");

                    foreach (var fileExtension in this.fileExtensionList)
                    {
                        xw.WriteStartElement("FileExtension");
                        // Extensions are written as CDATA; Load reads them back through InnerText,
                        // which returns the CDATA content.
                        xw.WriteCData(fileExtension);
                        xw.WriteEndElement();
                    }

                    xw.WriteEndElement();
                    xw.WriteEndElement();
                    xw.Flush();
                    return sw.GetStringBuilder().ToString();
                }
            }
        }
    }

    /// <summary>
    /// Date-range and PC-name filters read from a CurB1LogUploadStep script, each held as one
    /// Filter element with attributes.
    /// </summary>
    [Serializable]
    public class CurB1LogUploadInformation : ICurStepInformation
    {
        private List<B1LogFilter> filterList = new List<B1LogFilter>();

        public List<B1LogFilter> FilterList
        {
            // No setter; callers change the filters through the returned list.
            get { return this.filterList; }
        }

        public void Load(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);

            XmlNodeList nodeList = document.SelectNodes("CurRoot/FilterList/Filter");

            this.filterList.Clear();

            foreach (XmlNode itemNode in nodeList)
            {
                // Every Filter must have From, To and PCName attributes. A missing one returns
                // null from the indexer and throws when InnerText is read, and a date that
                // DateTime.Parse rejects throws as well.
                this.filterList.Add(new B1LogFilter(itemNode.Attributes["From"].InnerText, itemNode.Attributes["To"].InnerText, itemNode.Attributes["PCName"].InnerText));
            }
        }

        public string ToXml()
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlTextWriter xw = new XmlTextWriter(sw))
                {
                    xw.WriteStartElement("CurRoot");
                    xw.WriteStartElement("FilterList");

                    foreach (var filter in this.filterList)
                    {
                        xw.WriteStartElement("Filter");
                        // Dates are formatted by DateUtility.ToLocalInternalString; the text it
                        // produces must be something the string constructor of B1LogFilter can
                        // parse back.
                        xw.WriteAttributeString("From", Utilities.DateUtility.ToLocalInternalString(filter.From));
                        xw.WriteAttributeString("To", Utilities.DateUtility.ToLocalInternalString(filter.To));
                        xw.WriteAttributeString("PCName", filter.PcName);
                        xw.WriteEndElement();
                    }

                    xw.WriteEndElement();
                    xw.WriteEndElement();
                    xw.Flush();
                    return sw.GetStringBuilder().ToString();
                }
            }
        }
    }

    /// <summary>
    /// One log filter: a date range plus a PC name, built either from parsed text or from ready
    /// DateTime values.
    /// </summary>
    [Serializable]
    public class B1LogFilter
    {
        /// <summary>
        /// A From value equal to this marker parses as DateTime.MinValue. A To value equal to it
        /// gives DateTime.MaxValue, so "*" as an end date leaves the range open.
        /// </summary>
        public readonly string MatchAll = "*";

        /// <summary>
        /// Without an explicit value the range is open on both ends, from MinValue to MaxValue.
        /// </summary>
        private DateTime from = DateTime.MinValue;

        public DateTime From
        {
            get { return from; }
            set { this.from = value; }
        }

        private DateTime to = DateTime.MaxValue;

        public DateTime To
        {
            get { return to; }
            set { this.to = value; }
        }

        private string pcName = string.Empty;

        public string PcName
        {
            get { return pcName; }
            set { this.pcName = value; }
        }

        public B1LogFilter(string fromDate, string toDate, string pcName)
        {
            this.from = ParseDate(fromDate);
            // To is checked for the marker here because ParseDate would turn "*" into MinValue.
            // For example, ("*", "*", "PC1") gives MinValue to MaxValue, matching any date.
            this.to = toDate == this.MatchAll ? DateTime.MaxValue : ParseDate(toDate);
            this.pcName = pcName;
        }

        /// <summary>
        /// Values are stored as given, with no check that from is not after to.
        /// </summary>
        public B1LogFilter(DateTime from, DateTime to, string pcName)
        {
            this.from = from;
            this.to = to;
            this.pcName = pcName;
        }

        /// <summary>
        /// Returns MinValue for the marker and otherwise uses DateTime.Parse, which depends on the
        /// current culture and throws FormatException on unreadable text.
        /// </summary>
        private DateTime ParseDate(string date)
        {
            if (date == this.MatchAll)
                return DateTime.MinValue;

            return DateTime.Parse(date);
        }
    }

    /// <summary>
    /// Plain property holder for package details: service file name, system, installation and
    /// incident identifiers, name, Guid, category, priority, description and version. It has no
    /// parsing or persistence logic of its own.
    /// </summary>
    [Serializable]
    public class CustomizedSolutionPackageInformation
    {
        private String taskFileNameOnService = string.Empty;
        private String systemNumber = string.Empty;
        private String installationNumber = string.Empty;
        private String incidentNumber = string.Empty;
        private String incidentURL = string.Empty;
        private String name = string.Empty;
        private String guid = string.Empty;
        /// <summary>
        /// Defaults to SpecificHealthCheck and Medium until set; every string field starts empty
        /// rather than null.
        /// </summary>
        private TaskCategory category = TaskCategory.SpecificHealthCheck;
        private TaskPriority priority = TaskPriority.Medium;
        private String description = string.Empty;
        private string version = string.Empty;

        public string TaskFileNameOnService
        {
            get { return taskFileNameOnService; }
            set { this.taskFileNameOnService = value; }
        }

        public string SystemNumber
        {
            get { return systemNumber; }
            set { this.systemNumber = value; }
        }

        public string InstallationNumber
        {
            get { return installationNumber; }
            set { this.installationNumber = value; }
        }

        public string IncidentNumber
        {
            get { return incidentNumber; }
            set { this.incidentNumber = value; }
        }

        public string IncidentURL
        {
            get { return incidentURL; }
            set { this.incidentURL = value; }
        }

        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }

        public string Guid
        {
            get { return guid; }
            set { this.guid = value; }
        }

        public TaskCategory Category
        {
            get { return category; }
            set { this.category = value; }
        }

        public TaskPriority Priority
        {
            get { return priority; }
            set { this.priority = value; }
        }

        public string Description
        {
            get { return description; }
            set { this.description = value; }
        }

        public string Version
        {
            get { return version; }
            set { this.version = value; }
        }
    }
}
