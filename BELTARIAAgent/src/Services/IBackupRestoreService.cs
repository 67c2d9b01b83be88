/*
 * Declares WCF operations for backup history queries and per-entity backup strategies, and every
 * operation can return an RSPFault as a typed fault. History is filtered by server, database name
 * and dates. Strategies cover companies, the common database, the RSP database, instances and
 * connections, and most of these kinds have both an Update and a Run operation.
 */
using System.Collections.Generic;
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services.Faults;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
	public interface IBackupRestoreService
	{
        /// <summary>
        /// The params modifier only eases C# callers, since on the wire dateList is a plain string
        /// array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        long GetBackupHistoryCountByServerDatabaseDate(string server, string dbName, bool allDate, params string[] dateList);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<string> GetAllServers();

        /// <summary>
        /// This takes the same trailing server, dbName, allDate and dateList filter as the count
        /// operation, so paging callers pass matching values to both, while pageSize, pageIndex,
        /// sortColumn and ascending select the page and its order.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<BackupStatisticEntity> GetPagedBackupHistoriesByServerDatabaseDate(
            int pageSize,
            int pageIndex,
            string sortColumn,
            bool ascending,
            string server,
            string dbName,
            bool allDate,
            params string[] dateList);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<string> GetAllDbNames(string server);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool UpdateCompanyDBBackupStrategy(CompanyEntity dbBackupEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool UpdateCommonDBBackupStrategy(B1CommonDBEntity dbBackupEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool UpdateRSPDBBackupStrategy(RSPInfoEntity dbBackupEntity);

        /// <summary>
        /// Instance and connection strategies share the B1ConnectionEntity argument type, but only
        /// the instance form has a Run counterpart.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool UpdateInstanceBackupStrategy(B1ConnectionEntity dbBackupEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool UpdateConnectionBackupStrategy(B1ConnectionEntity dbBackupEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool RunCompanyBackupStrategy(CompanyEntity dbBackupEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool RunB1CommonDBBackupStrategy(B1CommonDBEntity dbBackupEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool RunRSPDBBackupStrategy(RSPInfoEntity dbBackupEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool RunInstanceBackupStrategy(B1ConnectionEntity dbBackupEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        int GetRSPSLDInterfaceVersion();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string CheckHANABackupAvailability(B1ConnectionEntity dbConnection);
    }
}
