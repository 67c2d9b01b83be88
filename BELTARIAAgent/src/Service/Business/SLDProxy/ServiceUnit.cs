/*
 * Maps an XML element named ServiceUnit in the "RSP" namespace, holding an ID and a name.
 */
using System;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    /// data service unit
    /// </summary>
    [Serializable]   
    [XmlRoot("ServiceUnit", Namespace = "RSP", IsNullable = false)]
    public class ServiceUnit
    {
        public int ID { get; set; }
        /// <summary>
        ///  data service  
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Read as a nested child element, with its mapping taken from the CommonDatabase type.
        /// </summary>
        public CommonDatabase CommonDatabase { get; set; }
    }
}
