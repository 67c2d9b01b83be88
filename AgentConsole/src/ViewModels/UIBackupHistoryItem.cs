/*
 * Presents one BackupStatisticEntity record as display text. Most properties are computed from
 * bkHistory on every read. Their setters discard the value and only raise a change notification,
 * so assigning any value forces a refresh. Status merges the four failure flags into one text,
 * StatusIcon maps the same flags to an error, warning or success icon, and FileSizeString reads
 * Status to decide how to show a zero size.
 */
using System;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;


namespace BELTARIA.Agent.Console.ViewModels
{
    public class UIBackupHistoryItem : RSPData
    {
        #region Fields
        /// <summary>
        /// Starts as an empty entity so the computed getters have an object to read before
        /// BackupHistory is first assigned; assigning null later would make them throw.
        /// </summary>
        private BackupStatisticEntity bkHistory = new BackupStatisticEntity();

        private string serviceString;

        private bool isMonitored;
        #endregion

        #region Properties

        public string DataBaseName
        {
            get
            {
                return this.BackupHistory.dbName;
            }
            set
            {
                OnPropertyChanged("DataBaseName");
            }
        }

        public string Server
        {
            get
            {
                return this.BackupHistory.server;
            }
            set
            {
                OnPropertyChanged("Server");
            }
        }

        public string ActionTypeString
        {
            get
            {
                return BackupStatisticFormatter.FormatActionType(this.bkHistory.actionType);
            }
            set
            {
                OnPropertyChanged("ActionTypeString");
            }
        }

        public string BackTypeString
        {
            get
            {
                return BackupStatisticFormatter.FormatBackupType(this.bkHistory.backupType);
            }
            set
            {
                OnPropertyChanged("BackTypeString");
            }
        }

        public string FileSizeString
        {
            get
            {
                // A zero file size on a successful run shows NotAvailable; a zero size on a failed
                // or unrun record is still passed to FormatSize.
                if (bkHistory.fileSize == 0 && this.Status == GeneralResources.TaskReport_Status_Success)
                {
                    return GeneralResources.General_Text_NotAvailable;
                }
                return BackupStatisticFormatter.FormatSize(this.bkHistory.fileSize);
            }
            set
            {
                OnPropertyChanged("FileSizeString");
            }
        }

        public string DatabaseSizeString
        {
            get
            {
                return BackupStatisticFormatter.FormatSize(this.bkHistory.dbSize);
            }
            set
            {
                OnPropertyChanged("DatabaseSizeString");
            }
        }

        public string CreationTimeString
        {
            get
            {
                return DateUtility.ToLocalShortGeneralDisplayString(this.bkHistory.time);
            }
            set
            {
                OnPropertyChanged("CreationTimeString");
            }
        }

        public string Path
        {
            get
            {
                return this.BackupHistory.path;
            }
            set
            {
                OnPropertyChanged("Path");
            }
        }

        public string ServiceString
        {
            get
            {
                return this.serviceString;
            }
            set
            {
                serviceString = value;
                OnPropertyChanged("ServiceString");
            }
        }

        public BackupStatisticEntity BackupHistory
        {
            get
            {
                return this.bkHistory;
            }
            set
            {
                // Only BackupHistory is announced here; the properties derived from it raise
                // nothing when the record is replaced.
                this.bkHistory = value;
                OnPropertyChanged("BackupHistory");
            }
        }

        public bool IsMonitored
        {
            get
            {
                return this.isMonitored;
            }
            set
            {
                OnPropertyChanged("IsMonitored");
            }
        }

        public int ResultID
        {
            get
            {
                return this.bkHistory.resultID;
            }
            set
            {
                OnPropertyChanged("DBCCResultID");
            }
        }

        public string Status
        {
            get
            {
                string status = string.Empty;

                // A negative resultID means no result exists, so the failure flags are not checked
                // at all.
                if (this.bkHistory.resultID < 0)
                {
                    status = GeneralResources.TaskReport_Status_None;
                }
                else
                {
                    // Each failure label is right-padded to 30 characters and followed by a space,
                    // so several labels line up in columns. PadRight never truncates, so a longer
                    // label simply pushes the next one along. The final Trim removes the padding
                    // after the last label.
                    int totalCount = 30;
                    if (this.bkHistory.dbccStatus == ActionResultStatus.Fail)
                    {
                        status += string.Format("{0} ", GeneralResources.BKHistory_DBCCFail.PadRight(totalCount, ' '));
                    }

                    if (this.bkHistory.validityStatus == ActionResultStatus.Fail)
                    {
                        status += string.Format("{0} ", GeneralResources.BKHistory_ValidityFail.PadRight(totalCount, ' '));
                    }

                    if (this.bkHistory.dbBackupStatus == ActionResultStatus.Fail)
                    {
                        status += string.Format("{0} ", GeneralResources.BKHistory_DBBKFail.PadRight(totalCount, ' '));
                    }

                    if (this.bkHistory.fileBackupStatus == ActionResultStatus.Fail)
                    {
                        status += string.Format("{0} ", GeneralResources.BKHistory_FileBKFail.PadRight(totalCount, ' '));
                    }

                    // No failure flag set means the success label; this is the exact text
                    // FileSizeString compares against.
                    if (string.IsNullOrEmpty(status))
                    {
                        status = GeneralResources.TaskReport_Status_Success;
                    }
                    else
                    {
                        status = status.Trim();
                    }
                }

                return status;
            }
            set
            {
                OnPropertyChanged("DBCCStatus");
            }
        }

        public IconEnum StatusIcon
        {
            get
            {
                // Any failure in DBCC, validity or database backup gives Error, even if the file
                // backup also failed. A file-backup failure alone gives only Warning.
                if (bkHistory.dbccStatus == ActionResultStatus.Fail ||
                bkHistory.validityStatus == ActionResultStatus.Fail ||
                bkHistory.dbBackupStatus == ActionResultStatus.Fail)
                {
                    return IconEnum.Error;
                }
                else if (bkHistory.fileBackupStatus == ActionResultStatus.Fail)
                {
                    return IconEnum.Warning;
                }
                else
                {
                    return IconEnum.Success;
                }
            }
            set
            {
                OnPropertyChanged("StatusIcon");
            }
        }
        #endregion

    }
}
