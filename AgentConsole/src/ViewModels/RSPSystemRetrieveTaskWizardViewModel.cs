/*
 * Turns task execution callbacks into wizard state for a system retrieve task: a log of progress
 * lines, a progress bar value, a finished flag and a summary table of retrieved tasks. Each
 * callback override first calls the base handler, then moves the work onto the UI dispatcher,
 * where IRefreshStatus or IRefreshReport changes the bound collections. The log collection is
 * shared state: ProcessInfo reads its last entry, so each update that may append to it raises a
 * ProcessInfo change afterwards. Summary counts are rebuilt from scratch for each retrieve report.
 */
using System.Collections.ObjectModel;
using System.Windows.Threading;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using JalteVel;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Represents the RetrieveTaskWizard ViewModel.
    /// </summary>
    public class RSPSystemRetrieveTaskWizardViewModel : RSPAbstractTaskWizardViewModel
    {
        /// <summary>
        /// Backing field for IsFinished; set to true both in the status callback and again in
        /// IRefreshStatus, and nothing in this class sets it back to false.
        /// </summary>
        private bool isFinished;

        public bool IsFinished
        {
            get { return isFinished; }
            set
            {
                isFinished = value;

                OnPropertyChanged("IsFinished");
            }
        }
        /// <summary>
        /// Log lines in arrival order. Some cases append through this field and others through
        /// RetrieveLogItems; both reach the same collection, because the property setter stores
        /// into this field.
        /// </summary>
        private ObservableCollection<UIRetrieveLogItem> retrieveLogItems = new ObservableCollection<UIRetrieveLogItem>();

        public ObservableCollection<UIRetrieveLogItem> RetrieveLogItems
        {
            get { return retrieveLogItems; }
            set { retrieveLogItems = value; OnPropertyChanged("RetrieveLogItems"); }
        }

        /// <summary>
        /// Summary rows for the retrieve report; replaced as a whole each time a TaskRetrieveReport
        /// with items arrives.
        /// </summary>
        private ObservableCollection<UISystemReportDisplayItem> systemReportDisplayItems = new ObservableCollection<UISystemReportDisplayItem>();

        public ObservableCollection<UISystemReportDisplayItem> SystemReportDisplayItems
        {
            get { return systemReportDisplayItems; }
            set { systemReportDisplayItems = value; OnPropertyChanged("SystemReportDisplayItems"); }
        }

        /// <summary>
        /// Set once in the constructor from the task's name, guid and version.
        /// </summary>
        private string welcomeMessage;

        public string WelcomeMessage
        {
            get
            {
                return welcomeMessage;
            }
            set
            {
                welcomeMessage = value;

                OnPropertyChanged("WelcomeMessage");
            }
        }

        /// <summary>
        /// Starts at the same resource text that the getter falls back to when the log is empty.
        /// </summary>
        private string processInfo = GeneralResources.Progress_Info;

        public string ProcessInfo
        {
            get
            {
                // The shown text is always the newest log entry; the value passed to the setter is
                // stored but never returned, so the setter only raises the change notice.
                if (RetrieveLogItems != null && RetrieveLogItems.Count > 0)
                {
                    // The newest entry is the last index, so with three log lines the text of
                    // index 2 is shown.
                    return RetrieveLogItems[RetrieveLogItems.Count - 1].DisplayString;
                }
                else
                {
                    return GeneralResources.Progress_Info;
                }
            }
            set
            {
                processInfo = value;

                OnPropertyChanged("ProcessInfo");
            }
        }

        /// <summary>
        /// Fraction of the bar, from 0 to 1: retrieve steps set 0.1, 0.2, 0.5 or 0.6, and a final
        /// Succeeded or Failed status sets 1.
        /// </summary>
        private double processValue;

        public double ProcessValue
        {
            get
            {
                return processValue;
            }
            set
            {
                processValue = value;

                OnPropertyChanged("ProcessValue");
            }
        }

        /// <summary>
        /// Handles a status notification for the task; the flag is set here on the callback's
        /// thread, before the dispatcher runs the display update.
        /// </summary>
        protected override void TaskExecutionServiceCallbackListener_TaskNotified(string taskName, ExecutionStatus executionStatus)
        {
            // The base handler runs first, so its handling of the status is done before this class
            // changes any wizard state.
            base.TaskExecutionServiceCallbackListener_TaskNotified(taskName, executionStatus);

            // Any notified status, not only a final one, marks the wizard finished.
            IsFinished = true;
            // Callbacks may arrive off the UI thread; Invoke runs the update on the dispatcher and
            // blocks until it is done, because bound collections must be changed on the UI thread.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new RefreshStatus(IRefreshStatus), executionStatus);
        }

        /// <summary>
        /// Handles a finished report from the task; the report is passed on unchanged to
        /// IRefreshReport.
        /// </summary>
        protected override void TaskExecutionServiceCallbackListener_TaskExecutionFinished(TaskReport report)
        {
            base.TaskExecutionServiceCallbackListener_TaskExecutionFinished(report);

            // Reports go through the dispatcher for the same reason as status changes.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new RefreshReport(IRefreshReport), report);
        }

        /// <summary>
        /// Exceptions are handed to the base only; no log line is added and the wizard is not
        /// marked finished here.
        /// </summary>
        protected override void TaskExecutionServiceCallbackListener_ExceptionOccured(RSPFault ex)
        {
            base.TaskExecutionServiceCallbackListener_ExceptionOccured(ex);
        }

        /// <summary>
        /// Runs on the UI thread through the dispatcher. It chooses its branch by the report's
        /// runtime type: internal reports become progress steps, retrieve reports become the
        /// summary, any other type and a null report change nothing.
        /// </summary>
        private void IRefreshReport(TaskReport report)
        {
            if (report != null)
            {
                #region RefreshRetriveInternal
                // Internal reports are progress steps; each known step appends one log line and
                // some move the bar: vendor list at 0.1 and 0.2, partner list at 0.5 and 0.6, end
                // at 1.
                if (report is TaskRetrieveInternalReport)
                {
                    TaskRetrieveInternalReport rp = report as TaskRetrieveInternalReport;

                    if (rp == null) return;

                    // The internal status selects which resource text is logged and which report
                    // fields fill its placeholders.
                    RetrieveInternalStatus InternalState = rp.InternalStatus;

                    switch (InternalState)
                    {
                        // A failed connection adds a log line but leaves the progress bar where it
                        // was.
                        case RetrieveInternalStatus.RetrvTask_SAP_Connect_Failed:
                            RetrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = GeneralResources.Config_Error_ConnToSAP_F });
                            break;
                        case RetrieveInternalStatus.RetrvTask_SAP_GetTaskList:
                            ProcessValue = 0.1;
                            RetrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = GeneralResources.RetrvTask_SAP_GetTaskList });
                            break;
                        case RetrieveInternalStatus.RetrvTask_SAP_GetTaskList_Result:
                            ProcessValue = 0.2;
                            RetrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = string.Format(GeneralResources.RetrvTask_SAP_GetTaskList_Res, rp.ParamCount) });
                            break;
                        case RetrieveInternalStatus.RetrvTask_SAP_GetTaskList_Result_Fail:
                            ProcessValue = 0.2;
                            RetrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = string.Format(GeneralResources.RetrvTask_SAP_GetTaskList_Fail, rp.ParamSystemNumber) });
                            break;
                        // An import step logs the task guid, timestamp and postbox message id, and
                        // does not move the bar.
                        case RetrieveInternalStatus.RetrvTask_SAP_ImportTask:
                            retrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = string.Format(GeneralResources.RetrvTask_SAP_ImportTask,
                                rp.ParamTaskGuid, rp.ParamTimestamp, rp.ParamPostboxMessageID) });
                            break;
                        case RetrieveInternalStatus.RetrvTask_SAP_ImportTask_Success:
                            retrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = string.Format(GeneralResources.RetrvTask_SAP_ImportTask_T,
                                rp.ParamTaskGuid, rp.ParamTaskName, rp.ParamTaskVersion) });
                            break;
                        case RetrieveInternalStatus.RetrvTask_SAP_ImportTask_Failed:
                            string s;
                            // Without a postbox message id the failure is described by task name
                            // and version; with one, by timestamp and message id.
                            if (string.IsNullOrEmpty(rp.ParamPostboxMessageID))
                            {
                                s = string.Format(GeneralResources.RetrvTask_SAP_ImportTask_F,
                                    rp.ParamTaskGuid, rp.ParamTaskName, rp.ParamTaskVersion);
                            }
                            else
                            {
                                s = string.Format(GeneralResources.RetrvTask_SAP_ImportTask_F2,
                                    rp.ParamTaskGuid, rp.ParamTimestamp, rp.ParamPostboxMessageID);
                            }
                            retrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = s });
                            break;
                        case RetrieveInternalStatus.RetrvTask_SAP_ImportTask_Ignored:
                            retrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = string.Format(GeneralResources.RetrvTask_SAP_ImportTask_I,
                                rp.ParamTaskGuid, rp.ParamTaskName, rp.ParamTaskVersion) });
                            break;
                        // Like the first connection failure, this only logs; the bar stays at its
                        // last value.
                        case RetrieveInternalStatus.RetrvTask_Par_Connect_Failed:
                            RetrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = GeneralResources.Config_Error_ConnToPartner_F });
                            break;
                        case RetrieveInternalStatus.RetrvTask_Par_GetTaskList:
                            ProcessValue = 0.5;
                            RetrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = GeneralResources.RetrvTask_Par_GetTaskList });
                            break;
                        case RetrieveInternalStatus.RetrvTask_Par_GetTaskList_Result:
                            ProcessValue = 0.6;
                            RetrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = string.Format(GeneralResources.RetrvTask_Par_GetTaskList_Res, rp.ParamCount) });
                            break;
                        // Unlike the first import step, partner import lines use task name and
                        // version instead of timestamp and message id.
                        case RetrieveInternalStatus.RetrvTask_Par_ImportTask:
                            retrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = string.Format(GeneralResources.RetrvTask_Par_ImportTask,
                                rp.ParamTaskGuid, rp.ParamTaskName, rp.ParamTaskVersion) });
                            break;
                        case RetrieveInternalStatus.RetrvTask_Par_ImportTask_Success:
                            retrieveLogItems.Add(new UIRetrieveLogItem()
                            {
                                DisplayString = string.Format(GeneralResources.RetrvTask_Par_ImportTask_T,
                                rp.ParamTaskGuid, rp.ParamTaskName, rp.ParamTaskVersion)
                            });
                            break;
                        case RetrieveInternalStatus.RetrvTask_Par_ImportTask_Failed:
                            retrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = string.Format(GeneralResources.RetrvTask_Par_ImportTask_F,
                                rp.ParamTaskGuid, rp.ParamTaskName, rp.ParamTaskVersion) });
                            break;
                        case RetrieveInternalStatus.RetrvTask_Par_ImportTask_Ignored:
                            retrieveLogItems.Add(new UIRetrieveLogItem() { DisplayString = string.Format(GeneralResources.RetrvTask_Par_ImportTask_I,
                                rp.ParamTaskGuid, rp.ParamTaskName, rp.ParamTaskVersion) });
                            break;
                        // Unknown statuses add no line, but the ProcessInfo change below is still
                        // raised.
                        default:
                            break;
                    }

                    // ProcessInfo derives from the last log item, so it is announced after every
                    // append.
                    OnPropertyChanged("ProcessInfo");
                }
                #endregion
                #region RefreshRetriveReport
                else if (report is TaskRetrieveReport)
                {
                    TaskRetrieveReport trp = report as TaskRetrieveReport;

                    // A report with no items leaves the previous summary in place.
                    if (trp.Items == null) return;

                    // Counters start at zero for every report, so the summary shows only this
                    // report's items, not a running total.
                    int addCnt = 0;
                    int updateCnt = 0;
                    int uninstallCnt = 0;
                    int contentUploadReqCnt = 0;
                    int upgradeRequestCnt = 0;

                    // Each item is counted at most once, since an item's category puts it in
                    // exactly one group and the three action checks test distinct values.
                    foreach (TaskRetrieveReportItem item in trp.Items)
                    {
                        TaskCategory category = item.TaskCategory;

                        if (item.ExecutionStatus == RSPAgentServiceClient.ExecutionStatus.Succeeded)
                        {
                            // Update requests and content upload requests are counted in their own
                            // rows, not as added, updated or uninstalled tasks. Only succeeded
                            // items count; for example three succeeded adds, one failed add and
                            // one succeeded content upload request give 3 new and 1 upload
                            // request.
                            if (category != TaskCategory.ContentUploadRequest && category != TaskCategory.B1Update && category != TaskCategory.RSPUpdate)
                            {
                                // Actions other than New, Uninstall or Update are not counted in
                                // any row.
                                if (item.Action == RetrieveAction.New)
                                {
                                    addCnt++;
                                }

                                if (item.Action == RetrieveAction.Uninstall)
                                {
                                    uninstallCnt++;
                                }

                                if (item.Action == RetrieveAction.Update)
                                {
                                    updateCnt++;
                                }
                            }

                            // Counted whatever the item's action is.
                            if (category == TaskCategory.ContentUploadRequest)
                            {
                                contentUploadReqCnt++;
                            }

                            // Both update categories add to the same row.
                            if (category == TaskCategory.B1Update || category == TaskCategory.RSPUpdate)
                            {
                                upgradeRequestCnt++;
                            }
                        }
                    }

                    // A fresh collection is assigned so the setter's change notice rebinds the
                    // summary list.
                    SystemReportDisplayItems = new ObservableCollection<UISystemReportDisplayItem>();

                    // Five rows are added in a fixed order, and every row is present even when its
                    // count is zero.
                    SystemReportDisplayItems.Add(new UISystemReportDisplayItem()
                    {
                        Name = GeneralResources.Report_Text_NewTasks,
                        Value = addCnt.ToString()
                    });

                    SystemReportDisplayItems.Add(new UISystemReportDisplayItem()
                    {
                        Name = GeneralResources.Report_Text_UpdatedTasks,
                        Value = updateCnt.ToString()
                    });

                    SystemReportDisplayItems.Add(new UISystemReportDisplayItem()
                    {
                        Name = GeneralResources.Report_Text_UninstalledTasks,
                        Value = uninstallCnt.ToString()
                    });

                    SystemReportDisplayItems.Add(new UISystemReportDisplayItem()
                    {
                        Name = GeneralResources.Report_Text_CUR,
                        Value = contentUploadReqCnt.ToString()
                    });

                    SystemReportDisplayItems.Add(new UISystemReportDisplayItem()
                    {
                        Name = GeneralResources.Report_Text_PD,
                        Value = upgradeRequestCnt.ToString()
                    });
                }
                #endregion
            }
        }

        /// <summary>
        /// Runs on the UI thread through the dispatcher, after the base status handler and the
        /// finished flag have been set.
        /// </summary>
        private void IRefreshStatus(ExecutionStatus status)
        {
            switch (status)
            {
                case ExecutionStatus.Succeeded:
                    {
                        // Success and failure both fill the bar; any other status adds no log line
                        // but still marks the wizard finished.
                        ProcessValue = 1;
                        retrieveLogItems.Add(new UIRetrieveLogItem()
                        {
                            DisplayString = GeneralResources.TaskReport_Status_Success
                        });
                        break;
                    }
                case ExecutionStatus.Failed:
                    {
                        ProcessValue = 1;
                        retrieveLogItems.Add(new UIRetrieveLogItem()
                        {
                            DisplayString = GeneralResources.TaskReport_Status_Failed
                        });
                        break;
                    }
                default:
                    break;
            }

            // Raised even when no line was added, so the shown text is re-read after each status.
            OnPropertyChanged("ProcessInfo");

            // Sets the flag again on the UI thread; the value is the same as the one set in the
            // callback.
            IsFinished = true;
        }

        /// <summary>
        /// These typed delegates let Dispatcher.Invoke call the refresh methods with a single
        /// argument.
        /// </summary>
        private delegate void RefreshStatus(ExecutionStatus status);
        private delegate void RefreshReport(TaskReport report);

        /// <summary>
        /// The base receives the task; only the welcome text is set here, using the system retrieve
        /// wording.
        /// </summary>
        public RSPSystemRetrieveTaskWizardViewModel(TaskEntity taskEntity)
            : base(taskEntity)
        {
            WelcomeMessage = string.Format(GeneralResources.Wizard_Content_SysWelcome, taskEntity.name, taskEntity.guid, taskEntity.version);
        }
    }
}
