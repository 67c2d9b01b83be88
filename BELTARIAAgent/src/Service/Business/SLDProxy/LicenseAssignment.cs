using System;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    /// data container's distribution
    /// </summary>
    [Serializable]    
    [XmlRoot("LicenseAssignment", Namespace = "RSP", IsNullable = false)]
    public class LicenseAssignment
    {
        /// <summary>
        /// data container's unique identifier
        /// </summary>
        [XmlAttribute()]
        public int ID { get; set; }
        /// <summary>
        ///  data container's type
        /// </summary>
        [XmlAttribute()]
        public string ModuleType { get; set; }
        /// <summary>
        /// the related SBO user
        /// </summary>
        [XmlAttribute()]
        public string SBOUsername { get; set; }
    }
}
