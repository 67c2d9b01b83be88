/*
 * Declares WCF get and set operations for the agent's configuration sections, each able to return
 * an RSPFault. Thirteen sections come in pairs, where the getter returns a section object and the
 * matching setter takes the whole object and returns nothing. GetDownloadFolderSize is the one
 * getter with no setter, and it returns an int.
 */
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using SeldeRex.Entities;
using BELTARIA.Agent.Services.Faults;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface IConfigurationService
	{
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        GeneralConfig GetGeneralConfig();

        /// <summary>
        /// The setters accept only a whole config object with no per-field arguments, so a caller
        /// changing one value reads the section, edits it and sends the full object back.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetGeneralConfig(GeneralConfig config);
        
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        B1ServerConfig GetB1ServerConfig();
        
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetB1ServerConfig(B1ServerConfig config);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        DatabaseBackupConfig GetDatabaseBackupConfig();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetDatabaseBackupConfig(DatabaseBackupConfig config);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        ApprovalConfig GetApprovalConfig();
        
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetApprovalConfig(ApprovalConfig config);
        
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        LastRecordConfig GetLastRecordConfig();
        
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetLastRecordConfig(LastRecordConfig config);

        /// <summary>
        /// Method and type names differ here, because the DatabaseConnection pair carries a
        /// DbConnectionConfig.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        DbConnectionConfig GetDatabaseConnectionConfig();
        
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetDatabaseConnectionConfig(DbConnectionConfig config);

        /// <summary>
        /// Likewise, the Companies pair carries a B1CompanyConfig.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        B1CompanyConfig GetCompaniesConfig();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetCompaniesConfig(B1CompanyConfig config);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        ChannelConfig GetChannelConfig();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetChannelConfig(ChannelConfig config);

        /// <summary>
        /// The download section has both a config pair and the folder size query below.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        DownloadConfig GetDownloadConfig();

        /// <summary>
        /// The contract gives no unit for this int.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        int GetDownloadFolderSize();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetDownloadConfig(DownloadConfig config);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        UploadConfig GetUploadConfig();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetUploadConfig(UploadConfig config);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        LogonConfig GetLogonConfig();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetLogonConfig(LogonConfig config);

        /// <summary>
        /// B1ConnectionConfig is separate from the DatabaseConnection pair above and has its own
        /// getter and setter.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        B1ConnectionConfig GetB1ConnectionConfig();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void SetB1ConnectionConfig(B1ConnectionConfig b1ConnectionConfig);

		[OperationContract]
		[FaultContract(typeof(RSPFault))]
		SLDConfig GetSLDConfig();

		[OperationContract]
		[FaultContract(typeof(RSPFault))]
		void SetSLDConfig(SLDConfig config);
    }
}
