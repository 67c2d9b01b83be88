using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    /// group of a user
    /// </summary>
    [Serializable]                
    [XmlRoot("Group", Namespace ="RSP", IsNullable = false)]    
    public class Group
    {
        /// <summary>
        /// group's unique identifier
        /// </summary>
        [XmlElement(IsNullable = false)]
        public int ID { get; set; }
        /// <summary>
        /// group's name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// group's members
        /// </summary>
        [XmlArrayItem(ElementName = "User")]
        public List<User> Users { get; set; }
    }
}
