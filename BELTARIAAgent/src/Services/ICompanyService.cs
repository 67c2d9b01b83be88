/*
 * Declares WCF operations over companies, database connections and task assignments, each able to
 * return an RSPFault as a typed fault. Company operations read, save, refresh and flag companies.
 * Connection operations detect, refresh, update, save and delete instance connections. Task
 * operations link tasks to companies, and they reset or query that linking at task, agent and
 * company level.
 */
using System.Collections.Generic;
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services.Faults;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface ICompanyService
	{
        /// <summary>
        /// This returns nothing, so any negative outcome can only reach the caller as a fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void CheckCompanyExistence(CompanyEntity company);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<CompanyEntity> GetAllCompanies();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<CompanyEntity> GetAllSelectedCompanies();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        CompanyEntity GetCompanyByID(int companyID);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void RefreshCompanies();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SaveCompany(CompanyEntity companyEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SaveCompanies(IEnumerable<CompanyEntity> companies);

        /// <summary>
        /// Unlike SaveCompany, this returns a bool and takes only an id and the new status.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool SaveCompanyStatus(int companyId, CompanyStatus status);

        //Connection Management
        #region Connection Management

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        B1ConnectionEntity DetectB1InstancesByB1Connection(DbServerType dbServerType, string address, string instanceName, bool useSecureConnection, string userName, string password, string tenant, string sslHostname);

        /// <summary>
        /// This takes the same arguments as DetectB1InstancesByB1Connection, plus a leading
        /// connectionID.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        B1ConnectionEntity DetectExistB1Instances(int connectionID, DbServerType dbServerType, string address, string instanceName, bool useSecureConnection, string userName, string password, string tenant, string sslHostname);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool DeleteB1Instances(int b1ConnectionID);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<B1ConnectionEntity> RefreshAllB1Instances();

        /// <summary>
        /// Unlike SaveConnection, this takes the connection fields one by one, plus monitorStatus,
        /// a map from integer keys to flags.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void UpdateConnection(int connectionID, string address, string instanceName, bool trusted, string userName, string password, IDictionary<int, bool> monitorStatus);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SaveConnection(B1ConnectionEntity connection);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<B1ConnectionEntity> GetAllB1Connections();

        /// <summary>
        /// SetCorruptionFlag is keyed by company and flag entity, while the reset overload without
        /// a company is keyed only by a healing task guid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool SetCorruptionFlag(CompanyEntity company, CorruptionFlagEntity cfEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ResetCorruptionFlag(string healingTaskGuid);

        /// <summary>
        /// WCF forbids two operations with one name, so this overload gets its own wire name, and
        /// clients see ResetCorruptionFlagForSpecialCompany rather than ResetCorruptionFlag.
        /// </summary>
        [OperationContract(Name="ResetCorruptionFlagForSpecialCompany")]
        [FaultContract(typeof(RSPFault))]
        bool ResetCorruptionFlag(CompanyEntity company, string healingTaskGuid);

        /// <summary>
        /// SaveTaskXCompany and DeleteTaskXCompany take the whole relation entity and report
        /// success as a bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool SaveTaskXCompany(TaskXCompanyEntity relation);
        
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void ResetTaskLevelX(TaskEntity task);
        
        /// <summary>
        /// This takes no argument, unlike the task and company resets beside it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void ResetAgentLevelX();
        
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void ResetCompanyLevelX(CompanyEntity company);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool IsTaskAssigned(TaskEntity task);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool IsTaskAssignedToAgent(TaskEntity task);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool IsTaskAssignedToCompany(TaskEntity task, CompanyEntity company);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool IsTaskValidForCompany(TaskEntity task, CompanyEntity company);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<TaskXCompanyEntity> GetAllTaskXCompanyList();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool DeleteTaskXCompany(TaskXCompanyEntity relation);

        /// <summary>
        /// This checks a backup path against one company and answers with a bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ValidateBackupPath(string backupPath, CompanyEntity company);

        #endregion
    }
}
