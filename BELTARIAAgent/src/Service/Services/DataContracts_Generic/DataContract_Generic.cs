/*
 * Defines data contracts for a content upload, the database it belongs to, and an error result,
 * exchanged through DataContractSerializer. Each upload item carries one nested DatabaseItem,
 * serialized as a child element.
 */
using System;
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Services.DataContracts_Generic
{
    /// <summary>
    /// The contract namespace is part of each serialized element name, so sender and receiver must
    /// use the same value or members read back as missing.
    /// </summary>
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public class ContentUploadItem
    {
        [DataMember]
        public string GUID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string IncidentNo { get; set; }
        [DataMember]
        public string IncidentURL { get; set; }
        [DataMember]
        public string Status { get; set; }
        /// <summary>
        /// Progress and Size travel as text, so any numeric parsing is left to the consumer.
        /// </summary>
        [DataMember]
        public string Progress { get; set; }
        [DataMember]
        public string Size { get; set; }
        [DataMember]
        public DatabaseItem Database { get; set; }
    }

    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public class DatabaseItem
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Address { get; set; }
        [DataMember]
        public string TenantName { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string ServiceUnitName { get; set; }
        /// <summary>
        /// If the element is absent from incoming data, this keeps its default of false.
        /// </summary>
        [DataMember]
        public bool IsDefault { get; set; }
        [DataMember]
        public string Version { get; set; }
    }

    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public class RSPFault_Generic
    {
        [DataMember]
        public int ErrorCode { get; set; }
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// DataContractSerializer does not run constructors when deserializing, so this only
        /// applies when code builds a fault directly.
        /// </summary>
        public RSPFault_Generic(int errorCode, string message)
        {
            ErrorCode = errorCode;
            Message = message;
        }
    }
}
