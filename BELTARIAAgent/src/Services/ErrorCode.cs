/*
 * Gives the numeric fault codes of the shared ErrorCodes table the names used by different parts
 * of the service. Each member is a const int, so its value is compiled into every caller and a
 * change takes effect there only after the caller is rebuilt. Many names across these classes
 * resolve to the same code. For example, InvalidDbConnection is behind DB_Connection_Invalid,
 * ProviderFailed, ServiceErrorCode.DBInvalidConnect and ExceptionType.DBConnectionFailed, so a
 * receiver that sees only the number cannot tell which of them was raised.
 */
namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// Names under which the service code raises faults, pointed at the codes of
    /// <see cref="ErrorCodes"/> (and of the common error table where this one has none) that the
    /// consoles translate.
    /// </summary>
    public static class ErrorCode
    {
        public const int SetConfigurationFailed = ErrorCodes.SaveConfigFailed;
        public const int GetConfigurationFailed = ErrorCodes.LoadConfigFailed;
        /// <summary>
        /// These two names share one code, so a console shows the same text for both.
        /// </summary>
        public const int DB_Connection_Invalid = ErrorCodes.InvalidDbConnection;
        public const int ProviderFailed = ErrorCodes.InvalidDbConnection;
        public const int ImpossibleToConnectDB = ErrorCodes.TestDbConnectionFailed;
        /// <summary>
        /// Undefined_Error is also behind ServiceErrorCode.UnknownError.
        /// </summary>
        public const int InternalError = ErrorCodes.Undefined_Error;
        public const int NERWORK_GENERIC_ERROR = ErrorCodes.ConnectToBackendFailed;
        public const int ERROR_NETWORK_AUTH = ErrorCodes.InvalidSNumberOrPassword;
        public const int ERROR_NETWORK_INITIALIZATION = ErrorCodes.NoInternetConnectionAvailable;
        public const int INVALID_DL_LOC = ErrorCodes.PatchDownload_Error_InvalidPath;
        public const int Logon_AccountLocked = ErrorCodes.UserLogonFailedUserLocked;
        public const int Logon_PasswordExpired = ErrorCodes.UserLogonFailedPasswordExpired;
        public const int Logon_InvalidUserOrPwd = ErrorCodes.UserLogonFailedPasswordWrong;
        public const int Logon_UnknownUser = ErrorCodes.UserLogonFailedNoUser;
        public const int ChangePassword_InHistory = ErrorCodes.ChangePasswordSameAsHistory;
        public const int ChangePassword_ProviderFailed = ErrorCodes.ChangePasswordFailed;
        /// <summary>
        /// global:: looks the type up from the global namespace. These three entries therefore bind
        /// to that ErrorCodes whichever type the unqualified name resolves to here.
        /// </summary>
        public const int ChangePassword_NotMatchPasswordPolicy = global::ErrorCodes.PasswordPolicyNotMet;
        public const int SaveUser_ProviderFailed = ErrorCodes.InvalidUserCredentials;
        public const int GetUserList_ProviderFailed = ErrorCodes.GetUserListFailed;
        public const int DeleteUser_ProviderFailed = global::ErrorCodes.DeleteUserFailed;
        /// <summary>
        /// CompanyNotExist below carries this same code.
        /// </summary>
        public const int TestConnectionFailedCompanyNotFound = ErrorCodes.CompanyDbNotExist;
        public const int TestConnectionFailedInstanceNotFound = ErrorCodes.NoB1ServerInstance;
        public const int TestConnectionFailedCommonDbNotFound = global::ErrorCodes.CommonDBNotFound;
        public const int TestConnectionAlreadyExists = ErrorCodes.ServerIsAlreadyExist;
        public const int OfflineHostAddingNotSupport = ErrorCodes.ServerIsNotExist;
        public const int CompanyNotExist = ErrorCodes.CompanyDbNotExist;
        public const int Get_Tasks_Failed = ErrorCodes.LoadTasksFailed;
        /// <summary>
        /// GetTaskFailed is also ServiceErrorCode.TaskNotExist, and AddTaskFailed is also
        /// RemoteException.AddTaskFail.
        /// </summary>
        public const int Get_Task_Failed = ErrorCodes.GetTaskFailed;
        public const int Add_Task_To_Container_Failed = ErrorCodes.AddTaskFailed;
        public const int Update_Task_Failed = ErrorCodes.UpdateTaskFailed;
        public const int Approve_Task_Failed = ErrorCodes.ApproveTaskFailed;
        public const int Reject_Task_Failed = ErrorCodes.RejectTaskFailed;
        public const int Activate_Task_Failed = ErrorCodes.ActivateTaskFailed;
        public const int Deactivate_Task_Failed = ErrorCodes.DeactivateTaskFailed;
        public const int Schedule_Task_Failed = ErrorCodes.ScheduleTaskFailed;
        public const int Unschedule_Task_Failed = ErrorCodes.UnscheduleTaskFailed;
        public const int Uninstall_Task_Failed = ErrorCodes.UninstallTaskFailed;
        /// <summary>
        /// Shared with ServiceErrorCode.DBSaveDBError.
        /// </summary>
        public const int SaveTaskAndAuditTransactionFail = ErrorCodes.SaveTaskAndAuditFailed;
    }

    /// <summary>
    /// Fault codes of the task and database services, pointed at <see cref="ErrorCodes"/>.
    /// </summary>
    public static class ServiceErrorCode
    {
        public const int TaskNotExist = ErrorCodes.GetTaskFailed;
        public const int DBInvalidConnect = ErrorCodes.InvalidDbConnection;
        public const int DBSaveDBError = ErrorCodes.SaveTaskAndAuditFailed;
        /// <summary>
        /// InvalidTaskXml is also CommErrors.NO_STEPS, so a task definition rejected here and a
        /// communication with no steps carry one code.
        /// </summary>
        public const int InvalidTaskDefinition = ErrorCodes.InvalidTaskXml;
        public const int DBSaveParametersFailed = ErrorCodes.SaveTaskParametersFailed;
        public const int DBSaveChannelsFailed = ErrorCodes.SaveTaskChannelsFailed;
        public const int UnknownError = ErrorCodes.Undefined_Error;
        public const int TaskWriteFailed = ErrorCodes.ImportTaskFailed;
    }

    /// <summary>
    /// Fault codes of the result services, pointed at <see cref="ErrorCodes"/>.
    /// </summary>
    public static class ExceptionType
    {
        /// <summary>
        /// Same code as ErrorCode.DB_Connection_Invalid and ServiceErrorCode.DBInvalidConnect.
        /// </summary>
        public const int DBConnectionFailed = ErrorCodes.InvalidDbConnection;
        public const int GetResultByStatusFailed = ErrorCodes.GetResultByStatusFailed;
        public const int GetResultByTaskFailed = ErrorCodes.GetResultFailed;
        public const int UploadResultsChannelsDisabled = ErrorCodes.BothChannelIsDisabled;
        public const int UpdateResultToBeConfirmedFailed = ErrorCodes.RejectResultFailed;
        public const int UpdateResultStatusFailed = ErrorCodes.UpdateResultStatusFailed;
        public const int UpdateResultConfirmedFailed = ErrorCodes.ConfirmResultFailed;
    }

    /// <summary>
    /// Internal fault codes, pointed at <see cref="ErrorCodes"/>.
    /// </summary>
    public static class ExceptionCode
    {
        public const int EXINT_LICENSE_NOT_LOADED_OR_FAILED_TO_LOAD = ErrorCodes.InvalidLicenseFilePath;
    }

    /// <summary>
    /// Codes for request communication. NO_STEPS reuses the invalid-task-definition code.
    /// </summary>
    public static class CommErrors
    {
        public const int CUR_DATA_ERROR = ErrorCodes.CUR_Request_Status_ServerInternal_Error;
        public const int NO_STEPS = ErrorCodes.InvalidTaskXml;
    }

    public static class RemoteExceptionCode
    {
        /// <summary>
        /// Mapped onto one of the numbered patch-download codes of the shared table.
        /// </summary>
        public const int PackageAssignError = ErrorCodes.PatchDownload_Error_9;
    }

    internal partial class RemoteException
    {
        /// <summary>
        /// These constants are added to the partial RemoteException class, so they are referenced
        /// through that type. TaskFileNotExist and CanNotFindTaskFile resolve to the same
        /// FileNotFound code.
        /// </summary>
        public const int InvalidTask = ErrorCodes.InvalidTask;
        public const int TaskFileNotExist = ErrorCodes.FileNotFound;
        public const int CanNotFindTaskFile = ErrorCodes.FileNotFound;
        public const int EmptyTaskName = ErrorCodes.EmptyTaskName;
        public const int TaskNameIllegal = ErrorCodes.InvalidTaskName;
        public const int AddTaskFail = ErrorCodes.AddTaskFailed;
    }
}
