/*
 * Declares the database operations used by the business layer. These cover availability and
 * existence checks, session listing, recovery-mode control, and server and company metadata. They
 * also cover full, differential and transaction log backups, restores, backup history, DBCC
 * checks, and a name-value system property store. Many operations take a caller-supplied
 * DataAccesser. Results are mostly bool success flags, with paths, names or per-item results
 * handed back through out and ref parameters.
 */
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Services.DataContracts;
using SeldeRex.Entities;
using System.Collections.Generic;
using System.Data.Common;

namespace BELTARIA.Agent.Service.Business.Data
{
	interface IDatabaseManager
	{
		bool DatabaseAvailable(CompanyEntity company);

		bool CompanyDatabaseExists(B1ConnectionEntity connectionInfo, string dbName);

		IList<DatabaseMemoryEntity> GetAllDatabases(B1ConnectionEntity entity);
		/// <summary>
		/// Sessions can be listed through two overloads, one keyed by a company and one by a
		/// DbContentDetails.
		/// </summary>
		IList<DbSessionMemoryEntity> GetConnections(CompanyEntity company);
		IList<DbSessionMemoryEntity> GetConnections(DbContentDetails dbContentDetails);

		DatabaseRecoveryMode GetDatabaseRecoveryMode(CompanyEntity company);
		bool SetDatabaseRecoveryMode(CompanyEntity company, DatabaseRecoveryMode recoveryMode);

		string GetDatabaseType(B1ConnectionEntity entity);

		string GetDefaultBackupPath(B1ConnectionEntity entity);

		/// <summary>
		/// The server version can be read either from connection details or from an existing
		/// DataAccesser.
		/// </summary>
		string GetServerVersion(B1ConnectionEntity entity);
		string GetServerVersion(DataAccesser dao);

		bool PingRSPDBServer();
		/// <summary>
		/// Instance, tenant and SSL host name default to empty strings, so callers may omit them.
		/// The same defaults recur in TestConnection, LoadAllB1Connections and CheckDatabaseExist.
		/// </summary>
		bool RSPDatabaseExists(string server, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "");
		bool RSPDatabaseExists();
		/// <summary>
		/// This returns an int rather than a bool, so an outcome can carry more than pass or fail.
		/// </summary>
		int TestConnection(DbServerType dbServerType, string server, bool useSecureConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "");
		bool ValiditySysAdmin(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName);
		AddOnInfoList GetInstalledAddOns(CompanyEntity company);
		CustomerInfo GetCustomerInfo(CompanyEntity company);
		DbBackupInfoList GetDbBackupStatistic(CompanyEntity company);
		SolutionPackageEntity GetSolutionPackageEntities(CompanyEntity company);
		string GetB1CompanyVersion(CompanyEntity company);
		System.DateTime GetB1ServerDateTime(CompanyEntity company);

		List<CompanyHistoryEntity> GetCompanyHistory(CompanyEntity company);

		/// <summary>
		/// Each of these three backup kinds returns its success flag and hands back a backup path
		/// through an out parameter, which is assigned on every normal return.
		/// </summary>
		bool FullBackup(DataAccesser dao, CompanyEntity company, out string backupPath);
		bool DifferentialBackup(DataAccesser dao, CompanyEntity company, out string backupPath);
		bool TransactionLogBackup(DataAccesser dao, CompanyEntity company, out string backupPath);
		bool BackupTransactionLogWithNoRecovery(DataAccesser dao, CompanyEntity company);
		/// <summary>
		/// backupName is passed by ref, so the method can both read the caller's name and overwrite
		/// it. The two overloads differ in whether the connection comes as a B1ConnectionEntity or
		/// as separate credentials plus DbContentDetails.
		/// </summary>
		bool BackupDatabase(DataAccesser dao, string databaseName, ref string backupName, B1ConnectionEntity b1ConnectionEntity);
		bool BackupDatabase(DataAccesser dao, string databaseName, ref string backupName, string userName, string password, DbContentDetails dbContentDetails);
		bool DataBaseBackup(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupType backupType, BackupStatisticEntity backupStatisticEntity);

		bool RestoreDatabase(DataAccesser dao, string databaseName, BackupInfo backupInfo, bool isLastBackup);

		/// <summary>
		/// The full backup list takes only a database name, while the differential and transaction
		/// log lists also take a lastBackupSetID.
		/// </summary>
		IList<BackupInfo> GetFullBackupInfoList(DataAccesser dao, string databaseName);
		IList<BackupInfo> GetDifferentialBackupInfoList(DataAccesser dao, string databaseName, int lastBackupSetID);
		IList<BackupInfo> GetTransactionLogsInfoList(DataAccesser dao, string databaseName, int lastBackupSetID);

		string GetDatabaseRestoreScript(string databaseName, BackupInfo backupInfo, bool lastRestoreStatement);

		string GetCompanyLawset(CompanyEntity company);

		bool SaveCertificate(CompanyEntity company, string certificateContent);
		string GetCertificateContent(CompanyEntity company);

		IList<B1ConnectionEntity> LoadAllB1Connections(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string databaseInstance = "", string databaseTenant = "", string sslHostName = "");

		/// <summary>
		/// Because xmlResults is out, it is assigned on every normal return, holding
		/// BackupResultInfo values keyed by string next to the overall bool.
		/// </summary>
		bool PerforeDBCC(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStats, out Dictionary<string, BackupResultInfo> xmlResults);

		bool ValidityDatabase(DataAccesser dao, string userName, string password, string drive, string uncPath, string backFilePath);
		bool BackupB1Files(DBBackupEntity dbBackupEntity, IList<Tasks.BackupFileStatusInfo> backupFileStatusInfos);

        /// <summary>
        /// One overload works from loose connection details with optional instance, tenant and SSL
        /// host name, and the other reuses an existing DbConnectionStringBuilder.
        /// </summary>
        bool CheckDatabaseExist(string server, string databaseName, bool useTrustedConnection, string userName, string password, string databaseInstance = "", string databaseTenant = "", string sslHostName = "");
        bool CheckDatabaseExist(DbConnectionStringBuilder connectionStringBuilder, string databaseName);
		bool IsUserHasTrustedPermission(string sqlServer, bool isTrusted,
			string userName, string password, string verifyUserName);

		/// <summary>
		/// Get system property value by name
		/// </summary>
		string GetSystemProperty(string name);

		/// <summary>
		/// Set system property value by name.
		/// </summary>
		/// <param name="name">Property name</param>
		/// <param name="value">Property value</param>
		/// <param name="forceInsert">Insert a new property record!</param>
		bool SetSystemProperty(string name, string value, bool forceInsert);

		/// <summary>
		/// Delete system property by name
		/// </summary>
		bool DeleteSystemProperty(string name);
	}
}
