/*
 * Holds one company database's row in the task wizard's execution list, and each property raises a
 * change notification for binding. ExecutionStatus drives the row: its setter rebuilds
 * StatusImage, StatusDisplayString and IsCorrupted from the new status and the current Report.
 * Report must therefore be assigned before the status for its task category to count. The other
 * properties are stored values with notification.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using System;
using JalteVel;
using System.Windows;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Views.RSPWizard;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UIDatabaseBasedTaskExecutionItem : RSPData
    {
        /// <summary>
        /// Setting the report alone leaves the status text, icon and corruption marker unchanged
        /// until ExecutionStatus is assigned again.
        /// </summary>
        public DatabaseTaskReport Report
        {
            get { return report; }
            set { report = value; OnPropertyChanged("Report"); }
        }

        public int CompanyID
        {
            get { return companyID; }
            set { companyID = value; OnPropertyChanged("CompanyID"); }
        }

        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; OnPropertyChanged("DatabaseName"); }
        }

        public string StatusDisplayString
        {
            get { return statusDisplayString; }
            set { statusDisplayString = value; OnPropertyChanged("StatusDisplayString"); }
        }

        public ExecutionStatus ExecutionStatus
        {
            get { return executionStatus; }
            // The new value is stored first so the three helpers read it. Example: CorruptionFound
            // with a Healing report gives the error icon, the corrupted text and a visible marker;
            // with a GenericHealthCheck report it gives the issue-found text and a collapsed
            // marker.
            set { executionStatus = value; OnPropertyChanged("ExecutionStatus"); StatusImage = GetDisplayImageSources(); StatusDisplayString = GetDisplayStatusString(); IsCorrupted = GetIsCorrupted(); }
        }

        public IconEnum StatusImage
        {
            get { return statusImage; }
            set { statusImage = value; OnPropertyChanged("StatusImage"); }
        }

        public string Version
        {
            get { return version; }
            set { version = value; OnPropertyChanged("Version"); }
        }

        public Visibility IsCorrupted
        {
            get { return isCorrupted; }
            set { isCorrupted = value; OnPropertyChanged("IsCorrupted"); }
        }

        public string CommonDBName
        {
            get { return commonDBName; }
            set { commonDBName = value; OnPropertyChanged("CommonDBName"); }
        }

        public string B1ConnectionDisplayMessage
        {
            get { return b1ConnectionDisplayMessage; }
            set { b1ConnectionDisplayMessage = value; OnPropertyChanged("B1ConnectionDisplayMessage"); }
        }

        public ServerStatus ServerStatus
        {
            get { return serverStatus; }
            set { serverStatus = value; OnPropertyChanged("ServerStatus"); }
        }

        private DatabaseTaskReport report;
        private int companyID;
        private string databaseName;
        /// <summary>
        /// Writing this field directly skips the change notification that the StatusDisplayString
        /// setter raises.
        /// </summary>
        public string statusDisplayString;
        private ExecutionStatus executionStatus;
        private IconEnum statusImage;
        private string version;
        private Visibility isCorrupted;
        private string commonDBName;
        private string b1ConnectionDisplayMessage;
        private ServerStatus serverStatus;

        /// <summary>
        /// Maps the status to a localized resource string; Succeeded and CorruptionFound depend on
        /// the report's task category and fall back to the general text when the report or its task
        /// entity is null.
        /// </summary>
        private string GetDisplayStatusString()
        {
            switch (ExecutionStatus)
            {
                case ExecutionStatus.StartRunning:
                    return GeneralResources.TaskResult_Text_Executing;
                case ExecutionStatus.Succeeded:
                    if (Report != null && Report.TaskEntity != null && Report.TaskEntity.category == TaskCategory.Healing)
                    {
                        return GeneralResources.TaskResult_Text_Healthy;
                    }
                    return GeneralResources.TaskResult_Text_Success;
                case ExecutionStatus.CorruptionFound:
                    if (Report != null && Report.TaskEntity != null && Report.TaskEntity.category == TaskCategory.GenericHealthCheck)
                    {
                        return GeneralResources.TaskResult_Text_HCIssueFound;
                    }
                    return GeneralResources.TaskResult_Text_Corrupted;
                case ExecutionStatus.Failed:
                    return GeneralResources.TaskResult_Text_Failed;
                case ExecutionStatus.Cancelled:
                    return GeneralResources.TaskResult_Text_Cancelled;
                case ExecutionStatus.DatabaseNotAccessible:
                // Both database-unavailable states share one message.
                case ExecutionStatus.DatabaseNotAvailable:
                    return GeneralResources.TaskResult_Text_NotAccessible;
                case ExecutionStatus.None:
                    return GeneralResources.TaskResult_Text_Pending;
                // Any status not listed gives an empty string.
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Picks the status icon; the five failure-like states share the error icon, and statuses
        /// not listed fall back to the same icon as None.
        /// </summary>
        private IconEnum GetDisplayImageSources()
        {
            switch (ExecutionStatus)
            {
                case ExecutionStatus.None:
                    return IconEnum.running_g;
                case ExecutionStatus.StartRunning:
                    return IconEnum.warning_y;
                case ExecutionStatus.CorruptionFound:
                case ExecutionStatus.Failed:
                case ExecutionStatus.Cancelled:
                case ExecutionStatus.DatabaseNotAvailable:
                case ExecutionStatus.DatabaseNotAccessible:
                    return IconEnum.error_r;
                case ExecutionStatus.Succeeded:
                    return IconEnum.tick_g;
                default:
                    return IconEnum.running_g;
            }
        }

        /// <summary>
        /// Visible only for healing tasks that found corruption, the case ProcessAction in the
        /// wizard view model sends to the healing wizard; a null report or task entity keeps it
        /// collapsed.
        /// </summary>
        private Visibility GetIsCorrupted()
        {
            if (ExecutionStatus == ExecutionStatus.CorruptionFound &&
                Report != null &&
                Report.TaskEntity != null &&
                Report.TaskEntity.category == TaskCategory.Healing)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
    }
}
