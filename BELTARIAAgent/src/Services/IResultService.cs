/*
 * Declares the request-reply WCF contract that clients use to read, render, count, confirm,
 * reject, delete and upload task results. Every operation declares RSPFault as its fault contract,
 * so a service-side error can reach the client as a typed fault instead of a generic communication
 * error. Results are addressed by ID, by task and status, by task GUID, or as whole ResultEntity
 * objects. Status changes go through ConfirmResultByID, RejectResultByID and the
 * UpdateResultStatus pair.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Services.Faults;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface IResultService
    {
        #region Public methods

        /// <summary>
        /// Params only lets in-process callers list statuses inline; over WCF it arrives as a plain
        /// array, and the implementation decides what an empty array means.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool ConfirmAllResults(params ResultStatus[] resultStatusList);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool ConfirmResultByID(int resultID);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        void DeleteResult(ResultEntity resultEntity);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        ResultEntity GetLastResultByStatus(int taskID, ResultStatus status);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        ResultEntity GetLatestFixingRecord(int taskID, string companyDbName, int taskVersion);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        StringBuilder GetResultByPath(ResultEntity result);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        long GetResultCountByStatus(ResultStatus status);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        string GetResultHtml(ResultEntity result);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        string GetResultFileContent(string filePath);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        string GetMultipleResultsHtml(ResultEntity[] results);

        /// <summary>
        /// WCF needs operation names that are unique within a contract, so this overload of
        /// GetResultHtml is exposed as GetResultHtmlByApplicant. Renaming either one breaks
        /// existing clients.
        /// </summary>
        [OperationContract(Name = "GetResultHtmlByApplicant")]
        [FaultContract(typeof (RSPFault))]
        string GetResultHtml(ResultEntity result, string applicant);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        ResultEntity GetResultByID(int resultID);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        List<ResultEntity> GetResultsByTaskGuid(string taskGuid);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        List<ResultEntity> GetResultsByStatus(params ResultStatus[] statusList);

        /// <summary>
        /// Returns one page of the results filtered by statusList and ordered by sortColumn and
        /// ascending. The column name is a free string, and whether pageIndex starts at zero or one
        /// is left to the implementation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        List<ResultEntity> GetPagedResultsByStatus(int pageSize, int pageIndex, string sortColumn, bool ascending,
                                                   params ResultStatus[] statusList);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool RejectResultByID(int ID);

        /// <summary>
        /// Takes any number of IDs in one call and returns a single UploadResultReport rather than
        /// a bool per ID.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        UploadResultReport UploadResultByID(params int[] ID);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool UpdateResultStatus(ResultEntity result, ResultStatus newStatus);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool UpdateResultStatusByID(int resultID, ResultStatus newStatus);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        string GetDatabaseAddress(ResultEntity resultEntity);
        
        #endregion
    }
}
