/*
 * Enumerations used by the console's view models for database folder status, connection kinds,
 * date filters, healing report states, installation and login results, and the indexes of UI tabs,
 * configuration pages and task filters.
 */
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
    //Database Status
    public enum DatabaseStatus   //Database's folder status
    {
        Available = 0,
        /// <summary>
        /// NotFound takes the implicit value 1.
        /// </summary>
        NotFound
    }

    public enum ConnectionKind
    {
        Database = 0,
        Email = 1,
        SAP = 2,
        WebDAV = 3
    }

    public enum DateQueryType
    {
        AllDate = 0,
        LastWeek = 1,
        LastMonth = 2,
        CustomDate = 3
    }

    /// <summary>
    /// Task outcomes use 1–5 and 11 and step outcomes use 6–10, so a range check on task values
    /// must also include 11.
    /// </summary>
    public enum HealingReportStatus
    {
        None = 0,
        TaskSuccessful = 1,
        TaskFailed = 2,
        TaskInProcess = 3,
        TaskSuccessfulWithAlert = 4,
        TaskFailedWithAlert = 5,
        StepSuccessful = 6,
        StepInProcess = 7,
        StepFailed = 8,
        StepIssueFound = 9,
        StepIssueNotFound = 10,
        TaskCanceled = 11
    }

    public enum HealingReportType
    {
        Task = 0,
        Step = 1,
        Corrective = 2
    }

    public enum InstallationStatus
    {
        Executing = 0,
        Successful = 1,
        Error = 2
    }

    public enum LoginResult
    {
        Success = 0,
        Fail = 1,
        UserLocked = 2,
        IsPasswordExpired = 3
    }

    /// <summary>
    /// Unknown is 3, not 0, so an uninitialised value reads as Ready.
    /// </summary>
    public enum PreTestDataState
    {
        Ready = 0,
        VersionMismatch = 1,
        NotMonitored = 2,
        Unknown = 3
    }

    public enum SystemAuxiliaryProperty
    {
        /// <summary>
        /// Because the member names are lower case, ToString returns exactly "this_name" and
        /// "this_return".
        /// </summary>
        this_name = 0,
        this_return = 1
    }

    public enum TaskDetailCategory
    {
        Document = 0,
        General = 1,
        Schedule = 2,
        Configuration = 3,
        Channel = 4,
        Communication = 5
    }

    /// <summary>
    /// Values start at 1, so default(UIAccountTabIndex) is 0 and matches no member.
    /// </summary>
    public enum UIAccountTabIndex
    {
        CurrentUser = 1,
        AllUsers = 2
    }

    public enum UIChannelConfigTabIndex
    {
        Directory = 0,
        Email = 1,
        SAP = 2,
        Partner = 3
    }

    /// <summary>
    /// This enum also starts at 1, so an unset field holds 0, which Enum.IsDefined rejects.
    /// </summary>
    public enum UIConfigType
    {
        General = 1,
        User = 2,
        Approval = 3,
        Database = 4,
        Channel = 5,
        Upload = 6,
        Download = 7,
        Backup = 8
    }

    public enum UIDBConfigTabIndex
    {
        SystemIdentification = 0,
        Server = 1,
        SLDServer = 2,
        SelectedCompany = 3
    }

    public enum UITaskResultTag
    {
        All = 0,
        ToBeApproved = 1,
        ToBeUploaded = 2,
        Rejected = 3,
        Uploaded = 4,
        Outdated = 5
    }

    /// <summary>
    /// Status filters (1–4), category filters (5–8 and 13–15) and priority filters (9–12) share one
    /// numbering.
    /// </summary>
    public enum UITaskTag
    {
        All = 0,
        IncomingTask = 1,
        ActiveTask = 2,
        InActiveTask = 3,
        RejectedTask = 4,
        HealthCheckTask = 5,
        DBMaintenanceTask = 6,
        SystemTask = 7,
        HealingTask = 8,
        LowTask = 9,
        MediumTask = 10,
        HighTask = 11,
        VeryHighTask = 12,
        SimplePowershell = 13,
        SimpleSQL = 14,
        PowerShell = 15
    }
}
