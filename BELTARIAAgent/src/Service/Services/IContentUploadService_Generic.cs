/*
 * Exposes upload-content operations over WCF as HTTP endpoints. WebGet operations answer GET
 * requests and WebInvoke ones default to POST, with query arguments bound by name through each
 * UriTemplate. Most operations reply in JSON, but SetDatabaseItem sets no format and returns
 * nothing. Every operation can report an RSPFault_Generic as a typed fault.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using BELTARIA.Agent.Service.Services.DataContracts_Generic;

namespace BELTARIA.Agent.Service.Services
{
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface IContentUploadService_Generic
    {
        [OperationContract]
        [WebGet(UriTemplate = "/VerifyEncryptionKeyWithGuid?guid={guid}&key={key}", 
            ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(RSPFault_Generic))]
        DatabaseItem[] VerifyEncryptionKeyWithGuid(string guid, string key);

        /// <summary>
        /// The Stream parameter receives the raw request body, so key must come from the query
        /// string, because a streamed body cannot be shared with other body parameters.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/ImportUploadItem?key={key}", ResponseFormat = WebMessageFormat.Json )]
        [FaultContract(typeof(RSPFault_Generic))]
        ContentUploadItem ImportUploadItem(Stream stream, string key);

        [OperationContract]
        [WebGet(UriTemplate = "/GetAllUploadItems", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(RSPFault_Generic))]
        ContentUploadItem[] GetAllUploadItems();

        [OperationContract]
        [WebGet(UriTemplate = "/StartUpload?guid={guid}", 
            ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(RSPFault_Generic))]
        void StartUpload(string guid);

        [OperationContract]
        [WebGet(UriTemplate = "/PauseUpload?guid={guid}", 
            ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(RSPFault_Generic))]
        void PauseUpload(string guid);


        [OperationContract]
        [WebGet(UriTemplate = "/RejectUpload?guid={guid}", 
            ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(RSPFault_Generic))]
        void RejectUpload(string guid);

        /// <summary>
        /// Unlike the GET lookups this one uses WebInvoke, so its input arrives as a body stream
        /// while key stays in the query.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAvailableDatabaseItem?key={key}", 
            ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(RSPFault_Generic))]
        DatabaseItem[] GetAvailableDatabaseItem(Stream stream, string key);

        /// <summary>
        /// guid and key bind from the query, which leaves databases as the deserialized request
        /// body.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SetDatabaseItem?guid={guid}&key={key}" )]
        [FaultContract(typeof(RSPFault_Generic))]
        void SetDatabaseItem(string guid, string key, DatabaseItem databases);
    }
}
