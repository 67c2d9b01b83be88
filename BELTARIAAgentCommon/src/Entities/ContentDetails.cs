/*
 * Turns the details of an upload content into a small XML string and back. AbstractContentDetails
 * writes the root element and lets each subclass add its attributes. Create picks
 * DbContentDetails, B1LogContentDetails or FileContentDetails from the content type and loads the
 * XML into it. Database and B1 log details share WriteConnection and ReadConnection for an
 * optional DbConnection child. Subclass setters raise IsModified, and loading clears it.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Details of one upload content, kept as XML in CurContentEntity.ExtProperties. The root
    /// element carries the fields as attributes; a database connection goes into a DbConnection
    /// child with its password encrypted.
    /// </summary>
    [Serializable]
    public abstract class AbstractContentDetails : IContentDetails
    {
        /// <summary>
        /// Subclass property setters set this flag and LoadFromXml clears it. ToXml leaves it as it
        /// is.
        /// </summary>
        private bool isModified = false;

        public bool IsModified
        {
            get { return isModified; }
            protected set { isModified = value; }
        }

        public abstract string GetContentName();

        protected abstract string RootName { get; }
        protected abstract void WriteAttributes(XmlWriter writer);
        protected abstract void ReadAttributes(XmlElement root, bool passwordEncrypted);

        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            // With the declaration omitted, the result is a bare element such as
            // <FileContentDetails Type="..." />.
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement(RootName);
                WriteAttributes(writer);
                writer.WriteEndElement();
            }
            return sb.ToString();
        }

        public void LoadFromXml(string xml)
        {
            // This overload assumes the XML holds an encrypted password.
            LoadFromXml(xml, true);
        }

        /// <summary>
        /// passwordEncrypted is false for XML written before passwords were encrypted.
        /// </summary>
        public void LoadFromXml(string xml, bool passwordEncrypted)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml throws on malformed XML before any field is touched, so the object keeps its
            // previous values.
            doc.LoadXml(xml);
            // ReadAttributes assigns fields directly rather than through the setters, and
            // isModified is cleared afterwards, so a freshly loaded object counts as unmodified.
            ReadAttributes(doc.DocumentElement, passwordEncrypted);
            isModified = false;
        }

        /// <summary>
        /// Builds the details object that matches the content type from its XML.
        /// </summary>
        public static AbstractContentDetails Create(CurContentType type, string xml)
        {
            AbstractContentDetails details;
            // Database and DatabaseHANA share one details class. Any other type, including enum
            // values added later, falls back to FileContentDetails.
            switch (type)
            {
                case CurContentType.Database:
                case CurContentType.DatabaseHANA:
                    details = new DbContentDetails();
                    break;
                case CurContentType.B1Log:
                    details = new B1LogContentDetails();
                    break;
                default:
                    details = new FileContentDetails();
                    break;
            }
            // Null or empty XML yields a details object with default fields.
            if (!string.IsNullOrEmpty(xml))
                details.LoadFromXml(xml);
            return details;
        }

        protected static void WriteConnection(XmlWriter writer, DbConnectionConfig config)
        {
            // With no connection, no child element is written, and ReadConnection then returns
            // null, so null survives a round trip.
            if (config == null) return;
            writer.WriteStartElement("DbConnection");
            writer.WriteAttributeString("Type", config.Type.ToString());
            writer.WriteAttributeString("Server", config.Server ?? string.Empty);
            writer.WriteAttributeString("UseTrustedConnection", config.UseTrustedConnection.ToString());
            writer.WriteAttributeString("UserName", config.UserName ?? string.Empty);
            // An empty password is stored empty rather than encrypted, and ReadConnection checks
            // the same condition to skip decryption.
            writer.WriteAttributeString("Password", string.IsNullOrEmpty(config.Password) ? string.Empty : ProtectedDataCryptographer.Encrypt(config.Password));
            writer.WriteAttributeString("Instance", config.HanaInstance ?? string.Empty);
            writer.WriteAttributeString("Tenant", config.Tenant ?? string.Empty);
            writer.WriteAttributeString("SslHostName", config.SslHostName ?? string.Empty);
            writer.WriteAttributeString("TlsEnabled", config.TlsEnabled.ToString());
            writer.WriteEndElement();
        }

        protected static DbConnectionConfig ReadConnection(XmlElement root, bool passwordEncrypted)
        {
            // SelectSingleNode looks only at direct children of the root named DbConnection.
            XmlElement node = root.SelectSingleNode("DbConnection") as XmlElement;
            if (node == null) return null;
            DbConnectionConfig config = new DbConnectionConfig();
            DbServerType type;
            // An unparseable Type leaves config.Type at whatever DbConnectionConfig starts with.
            if (Enum.TryParse(node.GetAttribute("Type"), out type)) config.Type = type;
            // GetAttribute returns an empty string for a missing attribute, so absent text fields
            // load as empty, never null.
            config.Server = node.GetAttribute("Server");
            bool flag;
            if (bool.TryParse(node.GetAttribute("UseTrustedConnection"), out flag)) config.UseTrustedConnection = flag;
            config.UserName = node.GetAttribute("UserName");
            string password = node.GetAttribute("Password");
            // XML in the old format (passwordEncrypted false) keeps the attribute text as it
            // stands.
            config.Password = passwordEncrypted && !string.IsNullOrEmpty(password) ? ProtectedDataCryptographer.Decrypt(password) : password;
            config.HanaInstance = node.GetAttribute("Instance");
            config.Tenant = node.GetAttribute("Tenant");
            config.SslHostName = node.GetAttribute("SslHostName");
            if (bool.TryParse(node.GetAttribute("TlsEnabled"), out flag)) config.TlsEnabled = flag;
            return config;
        }
    }

    [Serializable]
    public class DbContentDetails : AbstractContentDetails
    {
        private string companyName;
        private string databaseName;
        private DbConnectionConfig dbConnectionConfig;
        private string serverVersion;
        private string version;

        public string CompanyName { get { return companyName; } set { companyName = value; IsModified = true; } }
        public string DatabaseName { get { return databaseName; } set { databaseName = value; IsModified = true; } }
        public DbConnectionConfig DbConnectionConfig { get { return dbConnectionConfig; } set { dbConnectionConfig = value; IsModified = true; } }
        public string ServerVersion { get { return serverVersion; } set { serverVersion = value; IsModified = true; } }
        public string Version { get { return version; } set { version = value; IsModified = true; } }

        public override string GetContentName()
        {
            return databaseName;
        }

        protected override string RootName { get { return "DbContentDetails"; } }

        protected override void WriteAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString("CompanyName", companyName ?? string.Empty);
            writer.WriteAttributeString("DatabaseName", databaseName ?? string.Empty);
            writer.WriteAttributeString("ServerVersion", serverVersion ?? string.Empty);
            writer.WriteAttributeString("Version", version ?? string.Empty);
            WriteConnection(writer, dbConnectionConfig);
        }

        protected override void ReadAttributes(XmlElement root, bool passwordEncrypted)
        {
            companyName = root.GetAttribute("CompanyName");
            databaseName = root.GetAttribute("DatabaseName");
            serverVersion = root.GetAttribute("ServerVersion");
            version = root.GetAttribute("Version");
            dbConnectionConfig = ReadConnection(root, passwordEncrypted);
        }
    }

    [Serializable]
    public class B1LogContentDetails : AbstractContentDetails
    {
        private string commonDbName;
        private DateTime createTime;
        private DbConnectionConfig dbConnectionConfig;
        private int logID;
        private string pcName;

        public string CommonDbName { get { return commonDbName; } set { commonDbName = value; IsModified = true; } }
        public DateTime CreateTime { get { return createTime; } set { createTime = value; IsModified = true; } }
        public DbConnectionConfig DbConnectionConfig { get { return dbConnectionConfig; } set { dbConnectionConfig = value; IsModified = true; } }
        public int LogID { get { return logID; } set { logID = value; IsModified = true; } }
        public string PcName { get { return pcName; } set { pcName = value; IsModified = true; } }

        public override string GetContentName()
        {
            return commonDbName;
        }

        protected override string RootName { get { return "B1LogContentDetails"; } }

        protected override void WriteAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString("CommonDbName", commonDbName ?? string.Empty);
            // The invariant sortable pattern has no time-zone offset, and ReadAttributes parses it
            // back with the invariant culture.
            writer.WriteAttributeString("CreateTime", createTime.ToString("s", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("LogID", logID.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("PcName", pcName ?? string.Empty);
            WriteConnection(writer, dbConnectionConfig);
        }

        protected override void ReadAttributes(XmlElement root, bool passwordEncrypted)
        {
            commonDbName = root.GetAttribute("CommonDbName");
            // On a parse failure TryParse sets createTime to DateTime.MinValue. Likewise logID
            // becomes 0 on the next line.
            DateTime.TryParse(root.GetAttribute("CreateTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out createTime);
            int.TryParse(root.GetAttribute("LogID"), out logID);
            pcName = root.GetAttribute("PcName");
            dbConnectionConfig = ReadConnection(root, passwordEncrypted);
        }
    }

    [Serializable]
    public class FileContentDetails : AbstractContentDetails
    {
        private FileContentLocationType type;

        public FileContentLocationType Type { get { return type; } set { type = value; IsModified = true; } }

        public override string GetContentName()
        {
            // The location type's enum name serves as the content name.
            return type.ToString();
        }

        protected override string RootName { get { return "FileContentDetails"; } }

        protected override void WriteAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString("Type", type.ToString());
        }

        protected override void ReadAttributes(XmlElement root, bool passwordEncrypted)
        {
            // A missing or unknown Type leaves type at the enum's zero value, because TryParse
            // sets its out argument to default on failure.
            Enum.TryParse(root.GetAttribute("Type"), out type);
        }
    }
}
