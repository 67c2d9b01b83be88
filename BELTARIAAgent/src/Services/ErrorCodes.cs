/*
 * Holds the numeric result codes the agent uses, as int constants grouped by area in separate
 * numeric ranges. Every value in the class is distinct, so a code identifies a single constant.
 * The values are not contiguous, and many numbers inside each range have no name. Because they are
 * const, C# copies each value into any assembly that uses it when that assembly is compiled. A
 * changed value therefore only reaches callers once they are rebuilt.
 */
using System.Linq;

namespace BELTARIA.Agent.Services
{
	public class ErrorCodes
	{
		/// <summary>
		/// 4 is the general logon failure. The 4001–4007 entries below share its leading digit and
		/// give finer results.
		/// </summary>
		public const int UserLogonFailed                    = 4;
		/// <summary>
		/// The 4001–4007 codes share no value with the small codes below, even though they share
		/// the leading 4 with UserLogonFailed.
		/// </summary>
		public const int UserLogonFailedRetry               = 4001;
		public const int UserLogonFailedNoUser              = 4002;
		public const int UserLogonFailedPasswordWrong       = 4003;
		public const int UserLogonFailedUserLocked          = 4004;
		/// <summary>
		/// This code is not a logon failure by name, but it sits inside the 4001–4007 block.
		/// </summary>
		public const int ChangePasswordSameAsHistory        = 4005;
		public const int UserLogonSuccessUserLocked         = 4006;
		public const int UserLogonFailedPasswordExpired     = 4007;
		/// <summary>
		/// From here the general codes rise from 5 upward, skipping some numbers: no constant here
		/// takes 9.
		/// </summary>
		public const int LoadTasksFailed                    = 5;
		public const int InvalidFilePath                    = 6;
		public const int ValidateTaskFailed                 = 7;
		public const int FileNotFound                       = 8;
		public const int CheckTaskVersionFailed             = 10;
		public const int ImportTaskFailed                   = 11;
		public const int AddTaskFailed                      = 12;
		public const int UpdateTaskFailed                   = 13;
		/// <summary>
		/// No constant takes 14 or 15, so the numbering jumps from 13 to 16.
		/// </summary>
		public const int GetTaskByStatusFailed              = 16;
		public const int GetResultByStatusFailed            = 17;
		public const int GetUserListFailed                  = 18;
		public const int CheckUserPasswordFailed            = 19;
		public const int ChangePasswordFailed               = 20;
		/// <summary>
		/// No constant takes 21 or 22.
		/// </summary>
		public const int ConfirmResultFailed                = 23;
		public const int RejectResultFailed                 = 24;
		public const int UpdateResultStatusFailed           = 25;
		public const int SaveTaskScheduleFailed             = 26;
		public const int SaveTaskParametersFailed           = 27;
		/// <summary>
		/// No constant takes 28 or 29.
		/// </summary>
		public const int ApproveTaskFailed                  = 30;
		public const int RejectTaskFailed                   = 31;
		public const int ActivateTaskFailed                 = 32;
		public const int DeactivateTaskFailed               = 33;
		public const int ScheduleTaskFailed                 = 34;
		public const int UnscheduleTaskFailed               = 35;
		public const int UninstallTaskFailed                = 36;
		public const int LoadTaskScheduleFailed             = 37;
		public const int LoadTaskParametersFailed           = 38;
		public const int LoadTaskStepsFailed                = 39;
		public const int InvalidBackupPath                  = 40;
		public const int NoBackupFound                      = 41;
		public const int GetBackupFailed                    = 42;
		public const int GetResultFailed                    = 43;
		public const int InvalidTask                        = 44;
		public const int InvalidTaskXml                     = 45;
		/// <summary>
		/// No constant takes 46.
		/// </summary>
		public const int InvalidDbConnection                = 47;
		public const int InvalidLicenseFilePath             = 48;
		/// <summary>
		/// No constant takes 49 or 50, and after 70 the numbering jumps to 81.
		/// </summary>
		public const int TransformXmlFailed                 = 51;
		public const int ConsoleSessionAlreadyExists        = 52;
		public const int NoValidSession                     = 53;
		public const int FailedToDetermineClientIP          = 54;
		public const int CompanyDbNotExist                  = 55;
		public const int CheckDbExistenceFailed             = 56;
		public const int SaveAuditLogFailed                 = 57;
		public const int ExclusiveTaskRunFailed             = 58;
		public const int TaskRunFailed                      = 59;
		public const int SaveTaskAndAuditFailed             = 60;
		public const int RetrieveTaskFailed                 = 61;
		public const int SaveLastLogonFailed                = 62;
		public const int SaveConfigFailed                   = 63;
		public const int LoadConfigFailed                   = 64;
		public const int TestDbConnectionFailed             = 65;
		public const int GetB1VersionFailed                 = 66;
		public const int GetB1InstallNumberFailed           = 67;
		public const int GetConnectionNumberFailed          = 68;
		public const int GetCompanyVersionFailed            = 69;
		public const int GetCompanyListFailed               = 70;
		public const int GetFolderStructureFailed           = 81;
		public const int ValidateFolderExistenceFailed      = 82;
		public const int GetFileFromServerFailed            = 83;
		/// <summary>
		/// No constant takes 84.
		/// </summary>
		public const int LoadTaskChannelsFailed             = 85;
		public const int SaveTaskChannelsFailed             = 86;
		public const int SystemTaskImportDisabled           = 87;
		public const int DefaultTaskImportDisabled          = 88;
		public const int ValiditySystemAdminFailed          = 89;
		public const int TrustedConnectionFailed            = 90;
		/// <summary>
		/// These two long names take the consecutive values 91 and 92.
		/// </summary>
		public const int GetBackupHistoriesByServerDatabaseDateFailed = 91;
		public const int GetBackupHistoryCountByServerDatabaseDateFailed = 92;
		public const int GetAllServersFailed                = 93;
		public const int GetAllDbNamesFailed                = 94; 
		/// <summary>
		/// The task-name codes form their own block from 200 to 203, apart from the general codes
		/// that end at 94.
		/// </summary>
		public const int EmptyTaskName                      = 200;
		public const int InvalidTaskName                    = 201;
		public const int ExclusiveTaskExists                = 202;
		public const int GetTaskFailed                      = 203;
		/// <summary>
		/// 301 stands alone and has no other code in the 300s.
		/// </summary>
		public const int NoValidCompany                     = 301;
        //Server related
        public const int ServerIsAlreadyExist               = 3000;
        /// <summary>
        /// The server codes run 3000–3004 without gaps, directly after ServerIsAlreadyExist at
        /// 3000.
        /// </summary>
        public const int NoB1ServerInstance                 = 3001;
        public const int ServerIsNotExist                   = 3002;
        public const int InvalidUserCredentials             = 3003;
        public const int DriverNotInstalled                 = 3004;
        //Client update
        public const int InvalidConsoleVersion              = 401;
        public const int InvalidServiceVersion              = 402;

		//For Backups related (Customer update request)
		public const int StartCurRequestFailed                        = 601;
		public const int StopCurRequestFailed                         = 602;
		public const int PauseCurRequestFailed                        = 603;
		public const int ResumeCurRequestFailed                       = 604;
		public const int RejectCurRequestFailed                       = 605;
		public const int RetrieveCurRequestFailed                     = 606;
		public const int SaveCurRequestFailed                         = 607;
		public const int ApproveCurRequestFailed                      = 608;
		public const int RemoveCurRequestFailed                       = 609;
		public const int FinishCurRequestFailed                       = 610;
		/// <summary>
		/// The codes at 611–614 use the CUR_ prefix and those at 615–619 use CURH_. The prefix
		/// alone tells the two groups apart.
		/// </summary>
		public const int CUR_Request_Status_DatabaseBackup_Error      = 611;
		public const int CUR_Request_Status_Compression_Error         = 612;
		public const int CUR_Request_Status_UploadContent_Error       = 613;
		public const int CUR_Request_Status_ServerInternal_Error      = 614;
		public const int CURH_Request_Status_DisabledBackups_Error    = 615;
		public const int CURH_Request_Status_BackupServiceUnavail_Error = 616;
		public const int CURH_Request_Status_BackupServiceVersion_Error = 617;
		public const int CURH_Request_Status_NetworkFolder_Error      = 618;
		public const int CURH_Request_Status_OpenConnections_Error    = 619;

		//License errors
		public const int GetAllLicenseServersFailed         = 701;
		//RSP errors
		public const int NoTaskAvailable                    = 1001;
		/// <summary>
		/// The RSP codes run 1001–1007 without gaps, starting with NoTaskAvailable at 1001.
		/// </summary>
		public const int ConnectToBackendFailed             = 1002;
		public const int NoInternetConnectionAvailable      = 1003;
		public const int InvalidSNumberOrPassword           = 1004;
		public const int UploadResultFailed                 = 1005;
		public const int AuthorizationCheckFailed           = 1006;
		public const int BothChannelIsDisabled              = 1007;
		//Backend Errors (from SUpportHub)
		public const int Undefined_Error                    = 2000;
		/// <summary>
		/// In the 2000 block the numeric suffix of each name adds to a base per group.
		/// TaskList_Error_N is 2000 + N, so TaskList_Error_7 is 2007. Task_Error_N is 2010 + N.
		/// SystemData_Error_N is 2020 + N. PatchDownload_Error_N is 2030 + N, so
		/// PatchDownload_Error_9 is 2039.
		/// </summary>
		public const int Authorization_Error                = 2001;
		public const int TaskList_Error_2                   = 2002;
		public const int TaskList_Error_3                   = 2003;
		public const int TaskList_Error_4                   = 2004;
		public const int TaskList_Error_7                   = 2007;
		/// <summary>
		/// The unknown task-list case takes 2008, the next value after TaskList_Error_7, and is not
		/// part of the suffix scheme.
		/// </summary>
		public const int TaskList_Error_Unknown             = 2008;
		public const int Task_Error_2                       = 2012;
		public const int Task_Error_3                       = 2013;
		public const int SystemData_Error_5                  = 2025;
		public const int SystemData_Error_6                  = 2026;
		public const int SystemData_Error_7                  = 2027;
		public const int SystemData_Error_8                  = 2028;
		public const int SystemData_Error_9                  = 2029;
		public const int PatchDownload_Error_1              = 2031;
		public const int PatchDownload_Error_2              = 2032;
		public const int PatchDownload_Error_3              = 2033;
		public const int PatchDownload_Error_4              = 2034;
		public const int PatchDownload_Error_5              = 2035;
		public const int PatchDownload_Error_9              = 2039;
		/// <summary>
		/// From 2040 the names carry no numeric suffix, and the values continue one by one up to
		/// 2046.
		/// </summary>
		public const int PatchDownload_Error_LowerPackageVersion = 2040;
		public const int Upgrade_Error_TaskRunning          = 2041;
		public const int PatchDownload_Error_Obsolete       = 2042;
		public const int PatchDownload_Error_InvalidPath    = 2043;
		public const int Upload_Error_InvalidPath           = 2044;
		public const int PatchDownload_IOException          = 2045;
		/// <summary>
		/// The constant after this one, DBConnectionFailed, carries on the same run at 2047 even
		/// though it sits under a separate RSP heading.
		/// </summary>
		public const int Upgrade_Error_UpgradeWaitWithManual = 2046;
		//RSP 
		public const int DBConnectionFailed					= 2047;
	}
}
