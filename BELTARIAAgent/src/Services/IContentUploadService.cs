/*
 * Declares a duplex WCF service contract for managing upload requests held as
 * CurUploadRequestEntity objects. Through it a client reads requests by id, guid or status, parses
 * and imports new ones, and moves them through approval, start, pause, resume, rejection and
 * deletion. It also reads B1LOG data from a common database. Most state-changing operations
 * identify a request by its guid string and report success as a bool. Every operation except
 * SaveRequest declares RSPFault as its typed fault.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Services.Faults;
using System.Collections.Generic;
using System.ServiceModel;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// CallbackContract makes the contract duplex, so a client must supply an
    /// IContentUploadCallBackService implementation over a binding that supports callbacks. The
    /// ServiceKnownType list registers the three content detail types for every operation, so the
    /// serializer accepts them wherever the declared types do not name them.
    /// </summary>
    [ServiceContract(Namespace = SchemaNamespace.Uri, CallbackContract = typeof(IContentUploadCallBackService))]
    [ServiceKnownType(typeof(DbContentDetails)), ServiceKnownType(typeof(FileContentDetails)), ServiceKnownType(typeof(B1LogContentDetails))]
    public interface IContentUploadService
    {
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ApproveRequest(string requestGuid);

        /// <summary>
        /// Unlike the other state changes, deletion takes the whole request entity rather than its
        /// guid, so the caller sends a serialized CurUploadRequestEntity.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool DeleteRequest(CurUploadRequestEntity request);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<CurUploadRequestEntity> GetAllRequests();

        /// <summary>
        /// Get PC(resource) Names from B1LOG table in the given commonDB( the DB that B1LOG located in)
        /// </summary>
        /// <param name="commonDB"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<string> GetAllPcNamesFromB1LogTable(B1CommonDBEntity commonDB);

        /// <summary>
        /// Get B1LOG entries by given PcName, from(start time), to(end time), commonDB( the DB that B1LOG located in)
        /// </summary>
        /// <param name="commonDB"></param>
        /// <param name="pcName"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<B1LogItemMemoryEntity> GetB1LogItems(B1CommonDBEntity commonDB, string pcName, System.DateTime from, System.DateTime to);

        /// <summary>
        /// This is the only lookup by integer id; GetRequestByGuid is the guid-based counterpart.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        CurUploadRequestEntity GetRequestByID(int requestID);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string GetRequestContentFolder(string requestGuid);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<CurUploadRequestEntity> GetInProcessRequests();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        CurUploadRequestEntity GetRequestByGuid(string requestGuid);

        /// <summary>
        /// The status argument is a CurUploadRequestStatus value, the same type that
        /// UpdateRequestStatus takes to set a status.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<CurUploadRequestEntity> GetRequestsByStatus(CurUploadRequestStatus status);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ImportCurRequest(CurUploadRequestEntity request);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool TimeLimitIgnored(string requestGuid);

        /// <summary>
        /// parse Load action
        /// </summary>
        /// <param name="taskFilePath"></param>
        /// <param name="requestFileName"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        CurUploadRequestEntity ParseRequest(string taskFilePath, string requestFileName);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool PauseRequest(string requestGuid);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void RefreshRequests();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool RejectRequest(string requestGuid);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ResumeRequest(string requestGuid);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ResumeAllRequest();

        /// <summary>
        /// SaveRequest declares no RSPFault fault contract, so unlike every other operation here,
        /// the contract gives clients no typed fault for it.
        /// </summary>
        [OperationContract]
        bool SaveRequest(CurUploadRequestEntity request);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool StartRequest(string requestGuid);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool UpdateRequestStatus(string requestGuid, CurUploadRequestStatus status);
    }
}
