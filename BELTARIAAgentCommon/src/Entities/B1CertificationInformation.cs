/*
 * Holds one certificate's descriptive fields and its raw bytes, and converts them to and from a
 * flat XML fragment. ToXml writes a root element with one child per field, turning nulls into
 * empty text and the bytes into Base64. Load parses such a fragment, finds each child by name
 * under the root, and decodes the Base64 back into bytes. A round trip therefore turns null
 * strings into empty strings, while empty or missing content comes back as null bytes.
 */
using System;
using System.Xml;
using System.Text;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A company certificate carried in a certification step's script: one element per field,
    /// the certificate itself Base64 encoded in BytesContent.
    /// </summary>
    [Serializable]
    public class B1CertificationInformation
    {
        private const string RootName = "B1Certification";

        // The fields are the wire form (the console's proxy reads them by these names).
        private string fileName;
        private string systemNumber;
        private string installationNumber;
        private string certificateNumber;
        private string issuedBy;
        private string issuedTo;
        private string validFrom;
        private string expiresOn;
        private string purposes;
        private byte[] bytesContent;

        public string FileName { get { return fileName; } set { fileName = value; } }
        public string SystemNumber { get { return systemNumber; } set { systemNumber = value; } }
        public string InstallationNumber { get { return installationNumber; } set { installationNumber = value; } }
        public string CertificateNumber { get { return certificateNumber; } set { certificateNumber = value; } }
        public string IssuedBy { get { return issuedBy; } set { issuedBy = value; } }
        public string IssuedTo { get { return issuedTo; } set { issuedTo = value; } }
        public string ValidFrom { get { return validFrom; } set { validFrom = value; } }
        public string ExpiresOn { get { return expiresOn; } set { expiresOn = value; } }
        public string Purposes { get { return purposes; } set { purposes = value; } }
        public byte[] BytesContent { get { return bytesContent; } set { bytesContent = value; } }

        /// <summary>
        /// Recomputed from BytesContent on every read. It is null when there are no bytes, so ToXml
        /// writes an empty element and Load turns that back into null.
        /// </summary>
        public string Base64Content
        {
            get { return BytesContent == null ? null : Convert.ToBase64String(BytesContent); }
        }

        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            // The XML declaration is left out so the result is a bare element. The using block
            // must close before sb is read, because disposing the writer flushes its buffered
            // output into the builder.
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement(RootName);
                writer.WriteElementString("FileName", FileName ?? string.Empty);
                writer.WriteElementString("SystemNumber", SystemNumber ?? string.Empty);
                writer.WriteElementString("InstallationNumber", InstallationNumber ?? string.Empty);
                writer.WriteElementString("CertificateNumber", CertificateNumber ?? string.Empty);
                writer.WriteElementString("IssuedBy", IssuedBy ?? string.Empty);
                writer.WriteElementString("IssuedTo", IssuedTo ?? string.Empty);
                writer.WriteElementString("ValidFrom", ValidFrom ?? string.Empty);
                writer.WriteElementString("ExpiresOn", ExpiresOn ?? string.Empty);
                writer.WriteElementString("Purposes", Purposes ?? string.Empty);
                writer.WriteElementString("BytesContent", Base64Content ?? string.Empty);
                writer.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>
        /// The root must be the certificate element. Children are matched by name, without a
        /// namespace and in any order. Malformed XML makes LoadXml throw, and BytesContent text
        /// that is not valid Base64 makes FromBase64String throw after the string fields have
        /// already been assigned.
        /// </summary>
        public void Load(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNode root = doc.DocumentElement;
            FileName = Read(root, "FileName");
            SystemNumber = Read(root, "SystemNumber");
            InstallationNumber = Read(root, "InstallationNumber");
            CertificateNumber = Read(root, "CertificateNumber");
            IssuedBy = Read(root, "IssuedBy");
            IssuedTo = Read(root, "IssuedTo");
            ValidFrom = Read(root, "ValidFrom");
            ExpiresOn = Read(root, "ExpiresOn");
            Purposes = Read(root, "Purposes");
            string content = Read(root, "BytesContent");
            BytesContent = string.IsNullOrEmpty(content) ? null : Convert.FromBase64String(content);
        }

        /// <summary>
        /// Returns null for a missing child and the child's text, possibly empty, for a present
        /// one. Only the first match counts.
        /// </summary>
        private static string Read(XmlNode root, string name)
        {
            XmlNode node = root.SelectSingleNode(name);
            return node == null ? null : node.InnerText;
        }
    }
}
