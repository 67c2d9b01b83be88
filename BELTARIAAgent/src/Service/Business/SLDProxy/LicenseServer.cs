using System;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    ///  License Server connection
    /// </summary>
    [Serializable]    
    [XmlRoot("LicenseServer", Namespace = "RSP", IsNullable = false)]
    public class LicenseServer
    {
        /// <summary>
        /// License Server's unique identifier
        /// </summary>
        [XmlAttribute()]
        public int ID { get; set; }
        /// <summary>
        /// Hardware Key associated with License Server
        /// </summary>
        [XmlAttribute()]
        public string HardwareKey { get; set; }
    }
}
