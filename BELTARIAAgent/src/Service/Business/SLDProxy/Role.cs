using System;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    /// Role's information
    /// </summary>
    [Serializable]    
    [XmlRoot("Role", Namespace = "RSP", IsNullable = false)]
    public class Role
    {
        /// <summary>
        /// Role's unique identifier
        /// </summary>
        [XmlElement(IsNullable = false)]
        public int ID { get; set; }
    }
}
