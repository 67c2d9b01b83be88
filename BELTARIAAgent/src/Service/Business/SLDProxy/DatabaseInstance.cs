using System;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    /// A database server instance registered in the landscape server, with the B1 shared folder
    /// of its installation.
    /// </summary>
    [Serializable]
    [XmlRoot("DatabaseInstance", Namespace = "RSP", IsNullable = false)]
    public class DatabaseInstance
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Server { get; set; }
        public string Type { get; set; }
        public string InstanceName { get; set; }
        public string Tenant { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool TLSEnabled { get; set; }
        public string SslHostName { get; set; }
        public string B1ShrPath { get; set; }
        public string B1ShrUser { get; set; }
        public string B1ShrPwd { get; set; }
        public string Version { get; set; }
    }
}
