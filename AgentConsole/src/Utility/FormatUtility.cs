/*
 * Turns enum values and a few entity states into localized display text taken from
 * GeneralResources, with one static class for each area: tasks, companies, results, upgrade
 * packages, upload requests, request contents and backups. The methods are stateless and
 * independent, so no call order matters. Values that are not matched fall back to different things
 * depending on the method: an empty string, a not-available text, an error or failed text, or a
 * neighbouring label. Two methods read more than one field. The result formatter combines two
 * upload channel states, and the package formatter also looks at the pretest status. FormatSize
 * turns byte counts into 1024-based units.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using System;
using System.Collections.Generic;

namespace BELTARIA.Agent.Console.Utility
{    
    /// <summary>
    /// 任务
    /// </summary>
    static class TaskFormatter
    {
        /// <summary>
        /// 格式化ExclusiveMode
        /// </summary>
        public static string FormatExclusive(ExclusiveMode exclusiveMode)
        {
            // Only the three listed modes get text; any other value, such as an undefined integer
            // cast to the enum, yields an empty string, so the caller shows a blank.
            switch(exclusiveMode)
            {
                case ExclusiveMode.True:
                    return GeneralResources.Task_Exclusive_True;
                case ExclusiveMode.False:
                    return GeneralResources.Task_Exclusive_False;
                case ExclusiveMode.Share:
                    return GeneralResources.Task_Exclusive_Share;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 格式化ExecutionMode
        /// </summary>
        public static string FormatExecutionMode(ExecutionModeType mode)
        {
            // Only two execution modes are mapped; every other value returns an empty string.
            switch(mode)
            {
                case ExecutionModeType.AutoManual:
                    return GeneralResources.Task_ExecutionMode_AutoManual;
                case ExecutionModeType.ManualOnly:
                    return GeneralResources.Task_ExecutionMode_ManualOnly;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 格式化任务状态
        /// </summary>
        public static string FormatStatus(TaskStatus status)
        {
            // Unlike most formatters here, an unmatched status does not go blank: it falls through
            // to the error text, so any value outside the five listed is shown as an error.
            switch(status)
            {
                case TaskStatus.New:
                    return GeneralResources.TaskStatus_New;
                case TaskStatus.Active:
                    return GeneralResources.TaskStatus_Active;
                case TaskStatus.Inactive:
                    return GeneralResources.TaskStatus_Inactive;
                case TaskStatus.Rejected:
                    return GeneralResources.TaskStatus_Rejected;
                case TaskStatus.Uninstalled:
                    return GeneralResources.TaskStatus_Uninstalled;
                default:
                    return GeneralResources.TaskStatus_Error;
            }
        }

        /// <summary>
        /// 格式化优先级
        /// </summary>
        public static string FormatPriority(TaskPriority priority)
        {
            // Low is never tested by name: the default branch covers it along with any undefined
            // value, so an unexpected priority is displayed as low.
            switch(priority)
            {
                case TaskPriority.VeryHigh:
                    return GeneralResources.TaskPriority_VeryHigh;
                case TaskPriority.High:
                    return GeneralResources.TaskPriority_High;
                case TaskPriority.Medium:
                    return GeneralResources.TaskPriority_Medium;
                default:
                    return GeneralResources.TaskPriority_Low;
            }
        }

        /// <summary>
        /// 格式化TaskCategory
        /// </summary>
        public static string FormatCategory(TaskCategory category)
        {
            // Each category maps to its own resource key, and unmatched values give an empty
            // string.
            switch(category)
            {
                case TaskCategory.SpecificHealthCheck:
                    return GeneralResources.TaskCategory_CSHealthCheck;
                case TaskCategory.GenericHealthCheck:
                    return GeneralResources.TaskCategory_GHealthCheck;
                case TaskCategory.DBMaintenance:
                    return GeneralResources.TaskCategory_DBMaintenance;
                case TaskCategory.System:
                    return GeneralResources.TaskCategory_System;
                case TaskCategory.Healing:
                    return GeneralResources.TaskCategory_Healing;
                case TaskCategory.ContentUploadRequest:
                    return GeneralResources.TaskCategory_CUR;
                case TaskCategory.B1Update:
                    return GeneralResources.TaskCategory_B1Update;
                case TaskCategory.RSPUpdate:
                    return GeneralResources.TaskCategory_RSPUpdate;
                // Certificate tasks reuse the main menu's certificates label instead of a
                // category-specific key.
                case TaskCategory.Certificate:
                    return GeneralResources.Main_Menu_Certificates;
                case TaskCategory.SQLSimpleTask:
                    return GeneralResources.TaskCategory_SimpleSQL;
                case TaskCategory.SimplePowerShell:
                    return GeneralResources.TaskCategory_SimplePowerShell;
                case TaskCategory.PowerShell:
                    return GeneralResources.TaskCategory_PowerShell;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 格式化启用、禁用
        /// </summary>
        public static string FormatEnabledBoolean(bool value)
        {
            // There is no third state: true always picks the enabled label and false the disabled
            // one.
            return value ? GeneralResources.Boolean_Eabled : GeneralResources.Boolean_Disabled;
        }

        /// <summary>
        /// 格式化是、否
        /// </summary>
        public static string FormatYesNoBoolean(bool value)
        {
            return value ? GeneralResources.Boolean_Yes : GeneralResources.Boolean_No;
        }

        /// <summary>
        /// 格式化TaskSourceType
        /// </summary>
        public static string FormatSource(TaskSourceType source)
        {
            // Three origin types collapse onto one vendor label and two onto the partner label, so
            // the returned text cannot tell which exact source it came from; anything else reads
            // as not available.
            switch(source)
            {
                case TaskSourceType.BuiltIn:
                case TaskSourceType.Backend:
                case TaskSourceType.Customized:
                    return GeneralResources.Source_SAP;
                case TaskSourceType.Import:
                case TaskSourceType.Partner:
                    return GeneralResources.Source_Partner;
                default:
                    return GeneralResources.General_Text_NotAvailable;
            }
        }

        

    }

    
    /// <summary>
    /// 公司信息
    /// </summary>
    static class CompanyFormatter
    {
        /// <summary>
        /// 格式化SystemType
        /// </summary>
        public static string FormatSystemType(SystemType type)
        {
            // Only the three listed system types are mapped; other values give an empty string.
            switch(type)
            {
                case SystemType.Productive:
                    return GeneralResources.DbSystemType_Productive;
                case SystemType.Demo:
                    return GeneralResources.DbSystemType_Demo;
                case SystemType.Testing:
                    return GeneralResources.DbSystemType_Testing;
                default:
                    return string.Empty;
            }
        }
    }

    
    /// <summary>
    /// 结果包
    /// </summary>
    static class ResultFormatter
    {        
        /// <summary>
        /// 格式化协议结果的状态
        /// </summary>
        public static object FormatStatus(ResultEntity result)
        {
            // The return type is object, though every branch yields a string built from resources;
            // callers that need a string must cast it or call ToString.
            switch(result.status)
            {
                case ResultStatus.New: return GeneralResources.ResultStatus_New;
                case ResultStatus.Approved: return GeneralResources.ResultStatus_Approved;
                case ResultStatus.Rejected: return GeneralResources.ResultStatus_Rejected;
                case ResultStatus.Outdated: return GeneralResources.ResultStatus_Outdated;   
                case ResultStatus.Uploaded: return GeneralResources.ResultStatus_Uploaded;
                case ResultStatus.UploadIgnored: return GeneralResources.ResultStatus_UploadIgnored;
                // Any status not listed above, including any undefined value, is treated as an
                // upload failure, and the two channel states decide whether the failing channel is
                // named.
                default:
                    {
                        var lstWrongChannel = new List<string>();
                        // A channel counts as failed when its state is neither Succeeded nor None,
                        // so a channel that was never used does not count.
                        if(result.uploadPartnerStatus != UploadChannelStatus.Succeeded && result.uploadPartnerStatus != UploadChannelStatus.None)
                        {
                            lstWrongChannel.Add(" (" + GeneralResources.Channel_Partner + ")");
                        }

                        if(result.uploadSAPStatus != UploadChannelStatus.Succeeded && result.uploadSAPStatus != UploadChannelStatus.None)
                        {
                            lstWrongChannel.Add(" (" + GeneralResources.Channel_Sap + ")");
                        }

                        // The channel suffix is added only when exactly one channel failed.
                        // Example: partner state failed and the second channel Succeeded gives the
                        // failed text followed by " (" + partner label + ")". If both channels
                        // failed, or neither did, the bare failed text is returned.
                        return GeneralResources.ResultStatus_UploadFailed + (lstWrongChannel.Count != 1 ? string.Empty : lstWrongChannel[0]);
                    }
                    
            }
        }
    }



    /// <summary>
    /// 升级包
    /// </summary>
    static class PackageFormatter
    {
        /// <summary>
        /// 格式化PackageType
        /// </summary>
        public static string FormatType(PackageType type)
        {
            // Only the four listed package types are mapped; other values give an empty string.
            switch(type)
            {
                case PackageType.MajorRelease:
                    return GeneralResources.PackageType_Main;
                case PackageType.SupportPackage:
                    return GeneralResources.PackageType_SP;
                case PackageType.PatchLevel:
                    return GeneralResources.PackageType_PL;
                case PackageType.Hotfix:
                    return GeneralResources.PackageType_Hotfix;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 格式化升级包的状态
        /// </summary>
        public static string FormatStatus(UIDownloadItem uiDownloadItem)
        {
            // The text mostly follows the main status, but for the two waiting-for-approval states
            // the same item's pretest status also decides the text.
            var status = uiDownloadItem.PackageStatus;

            switch(status)
            {
                case PackageStatus.Approved:
                    return GeneralResources.PackageStatus_Approved;
                case PackageStatus.Downloaded:
                    return GeneralResources.PackageStatus_Downloaded;
                case PackageStatus.Downloading:
                    return GeneralResources.PackageStatus_Downloading;
                case PackageStatus.Failed:
                    return GeneralResources.PackageStatus_Failed;
                case PackageStatus.Invalid:
                    return GeneralResources.PackageStatus_Invalid;
                // Both approval-waiting states share one outcome: if the pretest package is
                // already Pretested, the item shows as waiting for the full download, otherwise as
                // not started.
                case PackageStatus.WaitforApprove:
                case PackageStatus.WaitforApproveNotified:
                     return uiDownloadItem.PreTestPackageStatus == PackageStatus.Pretested ?
                                        GeneralResources.PS_WaitFullDownload : GeneralResources.PS_NotStart;
                case PackageStatus.Paused:
                    return GeneralResources.PackageStatus_Paused;
                case PackageStatus.Rejected:
                    return GeneralResources.PackageStatus_Rejected;
                case PackageStatus.Suspended:
                    return GeneralResources.PackageStatus_Suspended;
                case PackageStatus.Upgraded:
                    return GeneralResources.PackageStatus_Upgraded;
                case PackageStatus.WaitforUpgrade:
                    return GeneralResources.PackageStatus_Waiting;
                case PackageStatus.Upgrading:
                    return GeneralResources.PackageStatus_Upgrading;
                // The pretest package and the full upgrade package each have their own waiting and
                // downloading labels.
                case PackageStatus.WaitForDownloadingPretestPackage:
                    return GeneralResources.PS_WaitPreDownload;
                case PackageStatus.WaitForDownloadingUpgradePackage:
                    return GeneralResources.PS_WaitFullDownload;
                case PackageStatus.DownloadingUpgradePackage:
                    return GeneralResources.PS_DownloadFullPackage;
                case PackageStatus.DownloadingPretestPackage:
                    return GeneralResources.PS_DownloadPrePackage;
                case PackageStatus.WaitForPretest:
                    return GeneralResources.PS_WaitPreTest;
                // Pretested shows the same waiting-for-full-download text as
                // WaitForDownloadingUpgradePackage, so the two states look identical on screen.
                case PackageStatus.Pretested:
                    return GeneralResources.PS_WaitFullDownload;
                case PackageStatus.PerformingPretest:
                    return GeneralResources.PS_DoPreTest;
                // Unlisted statuses return an empty string.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 格式化升级模式
        /// </summary>
        public static string FormatUpgradeMode(UpgradeMode mode)
        {
            // Only AUTO and MANUAL are mapped; other values give an empty string.
            switch (mode)
            {
                case UpgradeMode.AUTO:
                    return GeneralResources.PackageMode_Auto;
                case UpgradeMode.MANUAL:
                    return GeneralResources.PackageMode_Manual;
                default:
                    return string.Empty;
            }
        }
    }   
    



    /// <summary>
    /// 起始上载请求
    /// </summary>
    static class RequestFormatter
    {
        /// <summary>
        /// 格式化CUR请求状态
        /// </summary>
        public static string FormatStatus(CurUploadRequestStatus status)
        {
            // Approved and Executing share the in-process text, and any status not listed,
            // including any undefined value, is reported as failed rather than blank.
            switch (status)
            {
                case CurUploadRequestStatus.WaitingForApproval:
                    return GeneralResources.CUR_Request_ToBeStarted;
                case CurUploadRequestStatus.Approved:
                case CurUploadRequestStatus.Executing:
                    return GeneralResources.CUR_Request_InProcess;
                case CurUploadRequestStatus.Rejected:
                    return GeneralResources.CUR_Request_Rejected;
                case CurUploadRequestStatus.Finished:
                    return GeneralResources.CUR_Request_Finished;
                case CurUploadRequestStatus.Paused:
                    return GeneralResources.CUR_Request_Paused;
                case CurUploadRequestStatus.Suspended:
                    return GeneralResources.CUR_Request_Suspended;
                default:
                    return GeneralResources.CUR_Request_Failed;

            }
        }

    }

    /// <summary>
    /// 起始上载请求内容
    /// </summary>
    static class RequestContentFormatter
    {
        /// <summary>
        /// 格式化CUR内容状态
        /// </summary>
        public static string FormatStatus(CurContentStatus status)
        {
            // Error reuses the request-level failed text rather than a content-specific key, and
            // unmatched values show the not-available text.
            switch (status)
            {
                case CurContentStatus.BackedUp:
                    return GeneralResources.CUR_Request_Content_Backedup;
                case CurContentStatus.BackingUp:
                    return GeneralResources.CUR_Request_Content_Backingup;
                case CurContentStatus.Compressed:
                    return GeneralResources.CUR_Request_Content_Compressed;
                case CurContentStatus.Compressing:
                    return GeneralResources.CUR_Request_Content_Compressing;
                case CurContentStatus.InConsole:
                    return GeneralResources.CUR_Request_Content_InConsole;
                case CurContentStatus.New:
                    return GeneralResources.CUR_Request_Content_New;
                case CurContentStatus.Rejected:
                    return GeneralResources.CUR_Request_Content_Rejected;
                case CurContentStatus.ToBeDeleted:
                    return GeneralResources.CUR_Request_Content_ToBeDeleted;
                case CurContentStatus.ToBeUpdated:
                    return GeneralResources.CUR_Request_Content_ToBeUpdated;
                case CurContentStatus.Uploaded:
                    return GeneralResources.CUR_Request_Content_Uploaded;
                case CurContentStatus.Uploading:
                    return GeneralResources.CUR_Request_Content_Uploading;
                case CurContentStatus.Error:
                    return GeneralResources.CUR_Request_Failed;
                default:
                    return GeneralResources.General_Text_NotAvailable;

            }
        }
    }

    /// <summary>
    /// 备份
    /// </summary>
    static class BackupStatisticFormatter
    {
        /// <summary>
        /// 格式化ActionType
        /// </summary>
        public static string FormatActionType(ActionType type)
        {
            // Only scheduled and user-started actions are mapped; other values give an empty
            // string.
            switch(type)
            {
                case ActionType.Schedule:
                    return GeneralResources.BKActionType_Schedule;
                case ActionType.UserAction:
                    return GeneralResources.BKActionType_UserAction;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 格式化BackupType
        /// </summary>
        public static string FormatBackupType(BackupType type)
        {
            // Instance backups use the backup-strategy label instead of a type-specific key.
            switch(type)
            {
                case BackupType.Full:
                    return GeneralResources.BKType_Full; 
                case BackupType.Differential:
                    return GeneralResources.BKType_Differential;
                case BackupType.Delta:
                    return GeneralResources.BKType_Delta;
                case BackupType.Instance:
                    return GeneralResources.BackupStrategy_InstanceBackup;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 格式化FileStatus
        /// </summary>
        public static string FormatFileStatus(FileStatus status)
        {
            // Only Online and Archiving are mapped; other file states give an empty string.
            switch(status)
            {
                case FileStatus.Online:
                    return GeneralResources.BKFileStatus_Online;
                case FileStatus.Archiving:
                    return GeneralResources.BkFileStatus_Archiving;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 格式化Size to GB MB KB
        /// </summary>
        /// <param name="size">字节数</param>
        public static string FormatSize(long size)
        {
            // Thresholds are powers of 1024 compared as doubles, and larger units are checked
            // first, so the first unit that fits wins.
            var sizeFormat = string.Empty;
            if (size >= Math.Pow(1024, 3))
            {
                // Example: 3,221,225,472 bytes divided by 1024^3 is 3, printed as "3 GB".
                // Math.Round to one decimal uses its default midpoint rule, and the decimal
                // separator follows the current culture.
                sizeFormat = string.Format("{0} GB", Math.Round((double)size / Math.Pow(1024, 3), 1));
            }
            else if (size >= Math.Pow(1024, 2))
            {
                // Example: 1,572,864 bytes is 1.5 times 1024^2, printed as "1.5 MB".
                sizeFormat = string.Format("{0} MB", Math.Round((double)size / Math.Pow(1024, 2), 1));
            }
            else if (size > 1024)
            {
                // The KB test is strictly greater than 1024, so exactly 1024 bytes falls to the
                // byte branch and prints "1024 B", while 1536 bytes gives "1.5 KB".
                sizeFormat = string.Format("{0} KB", Math.Round((double)size / 1024, 1));
            }
            else
            {
                // Zero and negative values also land here and are printed unchanged with a B
                // suffix.
                sizeFormat = string.Format("{0} B", size);
            }

            return sizeFormat;
        }
    }
}
