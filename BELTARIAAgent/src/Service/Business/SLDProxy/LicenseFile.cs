/*
 * Maps an XML element named LicenseFile in the "RSP" namespace for XmlSerializer. The ID comes
 * from an attribute, and SystemNumber comes from an element named SystemNo. Modules and
 * assignments are read from wrapper elements whose items are named LicenseModule and
 * LicenseAssignment.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    [Serializable]    
    [XmlRoot("LicenseFile", Namespace = "RSP", IsNullable = false)]
    public class LicenseFile
    {
        /// <summary>
        /// License file's unique identifier
        /// </summary>
        [XmlAttribute()]
        public int ID { get; set; }
        /// <summary>
        /// system number
        /// </summary>
        [XmlElement(ElementName="SystemNo")]
        public string SystemNumber { get; set; }
        /// <summary>
        /// installation identifier
        /// </summary>
        [XmlElement(IsNullable = false)]
        public string InstallationNumber { get; set; }
        /// <summary>
        /// Properties with no attribute map to child elements named after the property.
        /// </summary>
        public string Localization { get; set; }
        public string FileName { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// The expiration date stays raw text, so deserialization does no date parsing.
        /// </summary>
        public string ExpirationDate { get; set; }
        /// <summary>
        /// Holds a nested LicenseServer object, whose own fields are mapped as attributes.
        /// </summary>
        public LicenseServer LicenseServer { get; set; }
        /// <summary>
        /// data containers
        /// </summary>
        [XmlArrayItem(ElementName = "LicenseModule")]
        public List<LicenseModule> LicenseModules { get; set; }
        /// <summary>
        /// license distribution
        /// </summary>
        [XmlArrayItem(ElementName = "LicenseAssignment")]
        public List<LicenseAssignment> LicenseAssignments { get; set; }
    }
}
