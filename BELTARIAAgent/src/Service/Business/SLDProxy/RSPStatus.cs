using System;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    ///  RSP'a last backup status
    /// </summary>
    [Serializable]
    [XmlRoot("RSPStatus", Namespace = "RSP", IsNullable = false)]
    public class RSPStatus
    {
        /// <summary>
        /// database's name
        /// </summary>
        [XmlElement()]
        public string SchemaName { get; set; }
        /// <summary>
        /// detailed description
        /// </summary>
        [XmlElement()]
        public string ResultInfo { get; set; }
        /// <summary>
        ///  result code of the last backup data distribution process
        /// </summary>
        [XmlElement()]
        public string LastStatus { get; set; }
        /// <summary>
        ///  backup GUID
        /// </summary>
        [XmlElement()]
        public string GUID { get; set; }
        /// <summary>
        ///  last full backup
        /// </summary>
        [XmlElement()]
        public string LastSuccessfulBackupStartDate { get; set; }
        /// <summary>
        /// last copy of data
        /// </summary>
        [XmlElement()]
        public string LastOperationStartDate { get; set; }
        /// <summary>
        /// backup folder
        /// </summary>
        [XmlElement()]
        public string BackupFolder { get; set; }
        /// <summary>
        /// result code
        /// </summary>
        [XmlElement()]
        public string ResultCode { get; set; }
        /// <summary>
        /// RSP service's network location
        /// </summary>
        [XmlElement()]
        public string BackupServiceAddress { get; set; }
    }
}
