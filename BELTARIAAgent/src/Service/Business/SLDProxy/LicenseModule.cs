using System;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    ///  data container
    /// </summary>
    [Serializable]   
    [XmlRoot("LicenseModule", Namespace = "RSP", IsNullable = false)]
    public class LicenseModule
    {
        /// <summary>
        /// data container's unique identifier
        /// </summary>
        [XmlAttribute()]
        public String ID { get; set; }
        /// <summary>
        /// installation identifier
        /// </summary>
        [XmlAttribute()]
        public String InstallationNumber { get; set; }
        /// <summary>
        /// data container's name
        /// </summary>
        [XmlAttribute()]
        public String Description { get; set; }
        /// <summary>
        /// data container's type
        /// </summary>
        [XmlAttribute()]
        public String Type { get; set; }
        /// <summary>
        /// container's total size
        /// </summary>
        [XmlAttribute()]
        public Nullable<int> Total { get; set; }
        /// <summary>
        /// container's total allocated size
        /// </summary>
        [XmlAttribute()]
        public Nullable<int> TotalQuota { get; set; }
        /// <summary>
        /// container's free space
        /// </summary>
        [XmlAttribute()]
        public Nullable<int> Available { get; set; }
        /// <summary>
        /// Whether container is out of date
        /// </summary>
        [XmlAttribute()]
        public string IsExpired { get; set; }
        /// <summary>
        /// container's start date
        /// </summary>
        [XmlAttribute()]
        public string StartDate { get; set; }
        /// <summary>
        /// container's expiration date
        /// </summary>
        [XmlAttribute()]
        public string ExpirationDate { get; set; }
    }
}
