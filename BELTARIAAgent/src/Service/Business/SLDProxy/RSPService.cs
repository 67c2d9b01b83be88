using System;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    /// connection with RSP Agent
    /// </summary>
    [Serializable]    
    [XmlRoot("RSPService", Namespace = "RSP", IsNullable = false)]
    public class RSPService
    {
        /// <summary>
        /// RSP service' unique identifier
        /// </summary>
        [XmlAttribute()]
        public int ID { get; set; }
        /// <summary>
        /// RSP Service URI
        /// </summary>
        [XmlAttribute()]
        public string RSPAccessURL { get; set; }
    }
}
