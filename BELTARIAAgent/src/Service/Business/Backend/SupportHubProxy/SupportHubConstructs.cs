/*
 * Defines the XML shapes exchanged with the SupportHub backend. Outer request wrappers in the
 * urn:supporthub.service.sap.com namespace hold a message header plus a list, get, remove or put
 * body, all shaped by XmlSerializer attributes. Every request body derives from
 * SupportHubRequestInt, which owns the header, and each wrapper forwards MessageHeader to its
 * inner body. Backend listings are instead read by hand: PostboxEntries scans a document for
 * PostboxEntries elements and keeps only the entries whose required fields parse.
 * DataAdditionalInfo implements IXmlSerializable itself to write and read a name/value dictionary
 * as repeated AdditionalInfoList elements.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Logging;
using System.Linq.Expressions;


namespace BELTARIA.Agent.Service.Business.Backend.SupportHubProxy
{
    // ************** SupportHub Structs ****************//
    [XmlRoot("MessageHeader", Namespace = "", IsNullable = false)]
    public class SupportHubMessageHeader
    {
        /// <summary>
        /// Each header gets a new 32-character hex ID (a GUID without hyphens) and the current UTC
        /// time. The three optional strings start null, and XmlSerializer leaves null string
        /// elements out of the XML unless they are set.
        /// </summary>
        public SupportHubMessageHeader()
        {
            ID = Guid.NewGuid().ToString().Replace("-", "");
            CreationDateTime = DateTime.UtcNow;
            ErrorCode = null;
            RecipientParty = null;
            CustomerPartyID = null;
        }
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("CreationDateTime")]
        public DateTime CreationDateTime { get; set; }

        [XmlElement("ErrorCode")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// The system number is serialized under the element name SenderParty.
        /// </summary>
        [XmlElement("SenderParty")]
        public string SystemNumber { get; set; }
        [XmlElement("RecipientParty")]
        public string RecipientParty { get; set; }

        [XmlElement("CustomerPartyID")]
        public string CustomerPartyID { get; set; }
    }

    [XmlRoot("SAPSupportHubDirectoryRequest", Namespace = "")]
    public class SupportHubDirRequestInternal
    {
        public SupportHubDirRequestInternal()
        {
            ApplicationID = "*"; // application ID; if '*', all applications are listed (the result set is filtered using FilterValues parameter)
            ApplicationVersion = "";
            ApplicationAction = ""; //Application Action can not be '*', so if left empty, it is ignored (interpretted as '*')
            FilterValues = "";
        }
        [XmlElement("ApplicationID")]
        public string ApplicationID { get; set; }

        [XmlElement("ApplicationVersion")]
        public string ApplicationVersion { get; set; }

        [XmlElement("ApplicationAction")]
        public string ApplicationAction { get; set; }

        [XmlElement("FilterValues")]
        public string FilterValues { get; set; }
    }

    /// <summary>
    /// Base for all request bodies. SystemNumber is not serialized on its own; it reads and writes
    /// the header's SenderParty value.
    /// </summary>
    public abstract class SupportHubRequestInt
    {
        [XmlElement("MessageHeader", IsNullable = false)]
        public SupportHubMessageHeader MessageHeader;
        /// <summary>
        /// Subclass constructors assign MessageHeader again after this runs, so the header actually
        /// serialized is the one created last, with its own ID and time.
        /// </summary>
        public SupportHubRequestInt()
        {
            MessageHeader = new SupportHubMessageHeader();
        }

        [XmlIgnore]
        public string SystemNumber { get => MessageHeader.SystemNumber; set => MessageHeader.SystemNumber = value; }
    }

    [XmlRoot("SAPSupportHubDirectory", Namespace = "", IsNullable = false)]
    public class SupportHubDirRequest : SupportHubRequestInt
    {
        [XmlElement("SAPSupportHubDirectoryRequest", IsNullable = false)]
        public SupportHubDirRequestInternal DirRequestInt;

        public SupportHubDirRequest()
        {
            MessageHeader = new SupportHubMessageHeader();
            DirRequestInt = new SupportHubDirRequestInternal();
        }

        /// <summary>
        /// ApplicationID and ApplicationAction pass straight through to the inner directory
        /// request.
        /// </summary>
        [XmlIgnore]
        public String ApplicationID
        {
            get { return DirRequestInt.ApplicationID; }
            set { DirRequestInt.ApplicationID = value; }
        }

        [XmlIgnore]
        public String ApplicationAction
        {
            get { return DirRequestInt.ApplicationAction; }
            set { DirRequestInt.ApplicationAction = value; }
        }

    }


    public class SupportHubGetRequestInt : SupportHubRequestInt
    {
        /// <summary>
        /// Serialized as one SAPSupportHubGetRequest element holding a PostboxEntries element per
        /// list item.
        /// </summary>
        [XmlArray("SAPSupportHubGetRequest")]
        [XmlArrayItem("PostboxEntries", IsNullable = true)]
        public List<PostboxEntry> PostboxEntries;
        /// <summary>
        /// The list starts with two blank entries from the parameterless PostboxEntry constructor,
        /// which are serialized as they are unless the caller replaces or removes them.
        /// </summary>
        public SupportHubGetRequestInt()
        {
            MessageHeader = new SupportHubMessageHeader();
            PostboxEntries = new List<PostboxEntry>();
            PostboxEntries.Add(new PostboxEntry());
            PostboxEntries.Add(new PostboxEntry());
        }
    }

    public class SupportHubRemoveRequestInt : SupportHubRequestInt
    {
        [XmlArray("SAPSupportHubRemoveRequest")]
        [XmlArrayItem("PostboxEntries", IsNullable = true)]
        public List<PostboxEntry> PostboxEntries;
        /// <summary>
        /// Same layout as the get body, under SAPSupportHubRemoveRequest, and it likewise starts
        /// with two blank entries.
        /// </summary>
        public SupportHubRemoveRequestInt()
        {
            MessageHeader = new SupportHubMessageHeader();
            PostboxEntries = new List<PostboxEntry>();
            PostboxEntries.Add(new PostboxEntry());
            PostboxEntries.Add(new PostboxEntry());
        }
    }

    public class SupportHubPutRequestInt : SupportHubRequestInt
    {
        /// <summary>
        /// An array marked with XmlElement is written as repeated SAPSupportHub elements with no
        /// wrapping element; a null array writes none.
        /// </summary>
        [XmlElement("SAPSupportHub")]
        public SupportHubData[] PutEntries;
        public SupportHubPutRequestInt()
        {
            MessageHeader = new SupportHubMessageHeader();
            PutEntries = null;
        }

        /// <summary>
        /// Returns null only when PutEntries is null. Otherwise it indexes directly, so an
        /// out-of-range idx or an item without a data package throws.
        /// </summary>
        public DataPackageAttachment Data(int idx)
        {
            return PutEntries == null ? null : PutEntries[idx].DataPckg.Data;
        }
    }

    /// <summary>
    /// One postbox message as listed by the backend; ObjectID carries the value exposed as
    /// TaskGUID.
    /// </summary>
    public class PostboxEntry
    {
        [XmlElement("PostboxGUID")]
        public string PostboxGUID;
        [XmlElement("NotificationID")]
        public string NotificationID;
        [XmlElement("ApplicationID")]
        public string ApplicationID;
        [XmlElement("ApplicationVersion")]
        public string ApplicationVersion;
        [XmlElement("ApplicationAction")]
        public string ApplicationAction;
        [XmlElement("ObjectID")]
        public string ObjectID;
        [XmlElement("RecipientPartyID")]
        public string RecipientPartyID;
        [XmlElement("GenerationDateTime")]
        public DateTime GenerationDateTime;
        [XmlElement("StatusCode")]
        public string StatusCode;
        [XmlElement("GenericDataFlag")]
        public string GenericDataFlag;
        [XmlElement("ReferenceID")]
        public string ReferenceID;

        /// <summary>
        /// IsGeneric compares against the member name that ToString gives, not its number. A
        /// GenericDataFlag of "true" or "TRUE" counts as generic, while "0" does not.
        /// </summary>
        private enum enGenericDataFlagVals
        {
            TRUE = 0,
            FALSE = 1
        }

        private const string UnassignFlagText = "delete";

        [XmlIgnore]
        bool isEmpty = false;

        /// <summary>
        /// True only for a non-empty entry whose ApplicationAction equals "delete" ignoring case. A
        /// null action yields false through the null-conditional comparison with true.
        /// </summary>
        public bool IsUnassignFlag()
        {
            if (
                !IsEmpty &&
                ApplicationAction?.Equals(UnassignFlagText, StringComparison.OrdinalIgnoreCase) == true)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Exact, case-sensitive comparison of ApplicationID with one fixed ID.
        /// </summary>
        public bool IsCUR()
        {
            return ApplicationID == "SHBRSPCURFROMTEC";
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get { return isEmpty; }
            // Setting true wipes the fields through Clean before raising the flag; setting false
            // leaves the fields as they are.
            set { if (value) Clean(); isEmpty = value; }
        }
        [XmlIgnore]
        public string TaskGUID { get { return ObjectID; } }
        /// <summary>
        /// A parameterless entry is marked empty, so it starts with every field cleared.
        /// </summary>
        public PostboxEntry() { IsEmpty = true; }
        public PostboxEntry(XmlNode entryXmlNode)
        {
            Load(entryXmlNode);
        }
        /// <summary>
        /// Clears the fields, then reads each child element by name. PostboxGUID, NotificationID,
        /// ApplicationID and ObjectID are required, and each missing one is appended to the failure
        /// text; for example, missing NotificationID and ObjectID gives "NotificationID, ObjectID,
        /// ". The other fields are optional. Any failure, including a null node or an exception
        /// while reading, marks the entry empty.
        /// </summary>
        private bool Load(XmlNode entryXmlNode)
        {
            bool allFieldParsedOK = false;
            if (entryXmlNode != null)
            {
                string failingFields = "";
                try
                {
                    Clean();
                    allFieldParsedOK = true;
                    XmlNode fieldNode = entryXmlNode.SelectSingleNode("./PostboxGUID");
                    if (fieldNode != null)
                    {
                        PostboxGUID = fieldNode.InnerText;
                    }
                    else { failingFields += "PostboxGUID, "; allFieldParsedOK = false; }

                    fieldNode = entryXmlNode.SelectSingleNode("./NotificationID");
                    if (fieldNode != null)
                    {
                        NotificationID = fieldNode.InnerText;
                    }
                    else { failingFields += "NotificationID, "; allFieldParsedOK = false; }

                    fieldNode = entryXmlNode.SelectSingleNode("./ApplicationID");
                    if (fieldNode != null)
                    {
                        ApplicationID = fieldNode.InnerText;
                    }
                    else { failingFields += "ApplicationID, "; allFieldParsedOK = false; }

                    fieldNode = entryXmlNode.SelectSingleNode("./ObjectID");
                    if (fieldNode != null)
                    {
                        ObjectID = fieldNode.InnerText;
                    }
                    else
                    {
                        // ApplicationID and NotificationID are read before ObjectID, so this
                        // message can already name them.
                        LogManager.Logger.Error(string.Format("ObjectID is missing in postbox entry (Notif. ID: {0}/{1})", ApplicationID, NotificationID));
                        failingFields += "ObjectID, "; allFieldParsedOK = false;
                    }

                    fieldNode = entryXmlNode.SelectSingleNode("./ApplicationVersion");
                    if (fieldNode != null) ApplicationVersion = fieldNode.InnerText;

                    fieldNode = entryXmlNode.SelectSingleNode("./ApplicationAction");
                    if (fieldNode != null) ApplicationAction = fieldNode.InnerText;

                    fieldNode = entryXmlNode.SelectSingleNode("./StatusCode");
                    if (fieldNode != null) StatusCode = fieldNode.InnerText;

                    fieldNode = entryXmlNode.SelectSingleNode("./GenerationDateTime");
                    // DateTime.Parse uses the current culture and throws on an unreadable value;
                    // the catch below turns that into a failed parse.
                    if (fieldNode != null) GenerationDateTime = DateTime.Parse(fieldNode.InnerText);

                    fieldNode = entryXmlNode.SelectSingleNode("./GenericDataFlag");
                    if (fieldNode != null) GenericDataFlag = fieldNode.InnerText;

                    fieldNode = entryXmlNode.SelectSingleNode("./ReferenceID");
                    if (fieldNode != null) ReferenceID = fieldNode.InnerText;
                }
                catch (Exception) { allFieldParsedOK = false; }

                if (!allFieldParsedOK)
                {
                    // Logged before IsEmpty is set, because marking the entry empty clears
                    // NotificationID.
                    LogManager.Logger.Error(string.Format("Failed to parse postbox entry with Notification ID '{0}'. Failing fields: {1}", NotificationID, failingFields));
                }
            }
            IsEmpty = !allFieldParsedOK;
            return allFieldParsedOK;
        }
        public bool IsGeneric()
        {
            return string.Equals(GenericDataFlag, enGenericDataFlagVals.TRUE.ToString(), StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Resets every field except ObjectID, so TaskGUID keeps its value when an entry is marked
        /// empty.
        /// </summary>
        private void Clean()
        {
            PostboxGUID = null;
            NotificationID = null;
            ApplicationID = null;
            ApplicationVersion = null;
            ApplicationAction = null;
            GenerationDateTime = DateTime.MinValue;
            StatusCode = null;
            ReferenceID = null;

            GenericDataFlag = null;
        }
    }

    public class PostboxEntries : System.Collections.Generic.List<PostboxEntry>
    {
        public PostboxEntries()
        {
        }

        public PostboxEntries(XmlDocument doc)
        {
            Fill(doc);
        }

        /// <summary>
        /// Collects every PostboxEntries element anywhere in the document and adds only those that
        /// parse. It appends without clearing, and returns false if any entry was skipped. The
        /// count check compares against the whole list: with three nodes, one failing, on an empty
        /// list it logs "parsed 2 out of 3". On a list that already held items, the totals can
        /// differ even when all entries parse.
        /// </summary>
        public bool Fill(XmlDocument doc)
        {
            bool allEntriesParsed = true;
            XmlNodeList nodes = doc.SelectNodes(".//PostboxEntries");
            foreach (XmlNode entryNode in nodes)
            {
                PostboxEntry entry = new PostboxEntry(entryNode);
                if (entry.IsEmpty)
                {
                    allEntriesParsed = false;
                    continue;
                }
                Add(entry);
            }
            if (nodes.Count != Count)
            {
                LogManager.Logger.Error($"Could not parse all postbox entries; parsed {Count} out of {nodes.Count} entries.");
            }
            return allEntriesParsed;
        }

        /// <summary>
        /// XML that fails to load is logged and yields false, with nothing added.
        /// </summary>
        public bool Fill(string xmlresp)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlresp);
                return Fill(doc);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Unhandled exception during parsing of PostboxEntries", ex);
            }
            return false;
        }
    }

    /// <summary>
    /// Root element in the service namespace; the inner directory element is written with an empty
    /// namespace.
    /// </summary>
    [XmlRoot("MT_SHB_LIST_REQUEST", Namespace = "urn:supporthub.service.sap.com")]
    public class SupportHubListRequest
    {
        public SupportHubListRequest()
        {
            DirRequest = new SupportHubDirRequest();
        }

        [XmlElement("SAPSupportHubDirectory", Namespace = "", IsNullable = false)]
        public SupportHubDirRequest DirRequest;
        /// <summary>
        /// Not serialized here: this forwards to the inner body's header, which is serialized as
        /// part of that body.
        /// </summary>
        [XmlIgnore]
        public SupportHubMessageHeader MessageHeader
        {
            get { return DirRequest.MessageHeader; }
            set { DirRequest.MessageHeader = value; }
        }
    }


    /// <summary>
    /// Same pattern as the list wrapper: a namespaced root, an inner body element with an empty
    /// namespace, and the header forwarded to that body.
    /// </summary>
    [XmlRoot("MT_SHB_GET_REQUEST", Namespace = "urn:supporthub.service.sap.com")]
    public class SupportHubGetRequest
    {
        public SupportHubGetRequest()
        {
            GetRequest = new SupportHubGetRequestInt();
        }

        [XmlElement("SAPSupportHubGetNotification", Namespace = "", IsNullable = false)]
        public SupportHubGetRequestInt GetRequest;

        [XmlIgnore]
        public SupportHubMessageHeader MessageHeader
        {
            get { return GetRequest.MessageHeader; }
            set { GetRequest.MessageHeader = value; }
        }
    }

    [XmlRoot("MT_SHB_REMOVE_REQUEST", Namespace = "urn:supporthub.service.sap.com")]
    public class SupportHubRemoveRequest
    {
        public SupportHubRemoveRequest()
        {
            RemoveRequest = new SupportHubRemoveRequestInt();
        }

        [XmlElement("SAPSupportHubRemoveNotification", Namespace = "", IsNullable = false)]
        public SupportHubRemoveRequestInt RemoveRequest;


        [XmlIgnore]
        public SupportHubMessageHeader MessageHeader
        {
            get { return RemoveRequest.MessageHeader; }
            set { RemoveRequest.MessageHeader = value; }
        }
    }


    [XmlRoot("MT_SHB_PUT_EXTERNAL", Namespace = "urn:supporthub.service.sap.com")]
    public class SupportHubPutRequest
    {
        public SupportHubPutRequest()
        {
            PutRequest = new SupportHubPutRequestInt();
        }

        [XmlElement("SAPSupportHubNotification", Namespace = "", IsNullable = false)]
        public SupportHubPutRequestInt PutRequest;


        [XmlIgnore]
        public SupportHubMessageHeader MessageHeader
        {
            get { return PutRequest.MessageHeader; }
            set { PutRequest.MessageHeader = value; }
        }
    }

    /// <summary>
    /// Because the class implements IXmlSerializable, XmlSerializer calls WriteXml and ReadXml, so
    /// those methods, not the field attributes, define the XML format.
    /// </summary>
    [XmlRoot("AdditionalInfo")]
    public class DataAdditionalInfo : IXmlSerializable
    {
        public DataAdditionalInfo()
        {
            AdditionalInfoList = new Dictionary<string, string>();
        }

        [XmlElement("SenderParty")]
        public string SenderParty;

        [XmlElement("UserID")]
        public string UserID;

        public Dictionary<string, string> AdditionalInfoList;

        #region IXmlSerializable Members

        /// <summary>
        /// Writes SenderParty and UserID, then one AdditionalInfoList element per dictionary pair
        /// holding AddInfoListName and AddInfoListValue. The enclosing AdditionalInfo element is
        /// written by the serializer.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("SenderParty", SenderParty);
            writer.WriteElementString("UserID", UserID);
            if (AdditionalInfoList != null)
            {
                foreach (KeyValuePair<string, string> item in AdditionalInfoList)
                {
                    writer.WriteStartElement("AdditionalInfoList");
                    writer.WriteElementString("AddInfoListName", item.Key);
                    writer.WriteElementString("AddInfoListValue", item.Value);
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// ReadOuterXml consumes the whole current element, wrapper included, and the text is
        /// reparsed so Load can use XPath. Errors are swallowed without a log; a root not named
        /// AdditionalInfo hands Load a null node, which it reports as failure.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            try
            {
                AdditionalInfoList = new Dictionary<string, string>();
                string additionalInfoNode = reader.ReadOuterXml();
                // bad approach but faster to write
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(additionalInfoNode);
                XmlNode rootNode = doc.SelectSingleNode("./AdditionalInfo");
                Load(rootNode);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// SenderParty and UserID are optional and become null when absent. An AdditionalInfoList
        /// item without a name is skipped, and a missing value is stored as null. Any exception
        /// gives false. For example, with a duplicate name "x", Dictionary.Add throws on the second
        /// "x": items before it stay loaded and later ones are not read.
        /// </summary>
        public bool Load(XmlNode rootNode)
        {
            // clean the items
            Clean();
            bool loadOk = false;

            try
            {
                XmlNode node = rootNode.SelectSingleNode("./SenderParty");
                if (node == null)
                {
                    // sender party is optional
                    SenderParty = null;
                }
                else { SenderParty = node.InnerText; }
                node = rootNode.SelectSingleNode("./UserID");
                if (node == null)
                {
                    UserID = null;
                }
                else { UserID = node.InnerText; }
                XmlNodeList AdditionalInfoListArray = rootNode.SelectNodes("./AdditionalInfoList");
                foreach (XmlNode infoListNode in AdditionalInfoListArray)
                {
                    node = infoListNode.SelectSingleNode("./AddInfoListName");
                    if (node == null)
                    {
                        // info List without Name ?!
                        continue;
                    }
                    else
                    {
                        string name = node.InnerText;
                        node = infoListNode.SelectSingleNode("./AddInfoListValue");

                        string value;
                        if (node == null)
                        {
                            value = null;
                        }
                        else { value = node.InnerText; }
                        AdditionalInfoList.Add(name, value);
                    }
                }
                loadOk = true;
            }
            catch (Exception)
            {
            }
            return loadOk;
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Assigns a new dictionary instead of clearing the old one, so a reference taken earlier
        /// keeps its items.
        /// </summary>
        public void Clean()
        {
            SenderParty = null;
            UserID = null;
            AdditionalInfoList = new Dictionary<string, string>();
        }
    }
}
