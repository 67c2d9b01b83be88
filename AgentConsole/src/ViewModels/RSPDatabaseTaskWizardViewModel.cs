/*
 * Tracks each company database's task progress for a wizard and reacts to execution callbacks from
 * the base class. The finished callback and the per-database callback both find the matching row
 * in ExecutionList by company ID and update its status. They then recompute IsFinished and raise
 * OnTaskWizardViewModelFinished once every row has left the pending and running states.
 * ExecutionListView wraps ExecutionList for binding. ProcessAction sends a healing task with
 * corruption to a modal HealingWizard, whose outcome can mark the row succeeded, and opens any
 * other result as an HTML report. NextButtonEnable is worked out from the base class's company
 * list and refreshed through OnMonitoredChanged.
 */
using BELTARIA.Agent.Console.Views.BELTARIAWizard;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Views.RSPWizard;
using JalteVel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using BELTARIA.Agent.Console.Utility;
using System.ServiceModel;
using System.Windows.Data;
using System.Windows;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class RSPDatabaseTaskWizardViewModel : RSPAbstractTaskWizardViewModel
    {
        /// <summary>
        /// One row per company database; callbacks find their row by CompanyID, so when two rows
        /// share an ID the first one wins.
        /// </summary>
        private ObservableCollection<UIDatabaseBasedTaskExecutionItem> executionList = new ObservableCollection<UIDatabaseBasedTaskExecutionItem>();
        private ListCollectionView executionListView;

        /// <summary>
        /// Raised with null event arguments each time a callback leaves every row finished, so
        /// handlers can run more than once for the same run.
        /// </summary>
        public event EventHandler OnTaskWizardViewModelFinished;

        /// <summary>
        /// Worked out on each read with no backing field, so bindings refresh only when
        /// OnMonitoredChanged raises the change notification.
        /// </summary>
        public bool NextButtonEnable
        {
            get { return CompanyAvailable(); }
        }

        public ObservableCollection<UIDatabaseBasedTaskExecutionItem> ExecutionList
        {
            get { return executionList; }
            // The view created in the constructor wraps the collection present at that time;
            // assigning a new collection here does not rebuild ExecutionListView.
            set
            {
                executionList = value;
                OnPropertyChanged("ExecutionList");
            }
        }

        public ListCollectionView ExecutionListView
        {
            get
            {
                return executionListView;
            }
            set
            {
                executionListView = value;
                OnPropertyChanged("ExecutionListView");
            }
        }

        public RSPDatabaseTaskWizardViewModel(TaskEntity taskEntity)
            : base(taskEntity)
        {
            // Built over the collection from the field initializer, so rows added later to that
            // same instance appear in the view.
            ExecutionListView = new ListCollectionView(this.ExecutionList);
        }
        protected override void TaskExecutionServiceCallbackListener_TaskExecutionFinished(TaskReport report)
        {
            base.TaskExecutionServiceCallbackListener_TaskExecutionFinished(report);
            // The exact-type comparison means only DatabaseTaskReport itself is handled; reports
            // of any other type, derived types included, stop after the base handling.
            if (report != null && report.GetType() == typeof(DatabaseTaskReport))
            {
                DatabaseTaskReport databaseReport = (DatabaseTaskReport)report;
                UIDatabaseBasedTaskExecutionItem uiDatabasedTaskItem = GetDatabasedTaskUIItem(databaseReport.CompanyDBID);
                if (uiDatabasedTaskItem != null)
                {
                    // Report is set before ExecutionStatus because the status setter rebuilds the
                    // row's text and corruption marker from the report's task category.
                    uiDatabasedTaskItem.Report = databaseReport;
                    uiDatabasedTaskItem.ExecutionStatus = databaseReport.ExecutionStatus;
                }
                // Runs even when no row matched the report's company, so such a report can still
                // raise the finished event if all rows are done.
                IsFinished = IsAllDatabaseTaskFinished();
                if (IsFinished && OnTaskWizardViewModelFinished != null)
                {
                    OnTaskWizardViewModelFinished(this, null);
                }
            }
        }

        protected override void TaskExecutionServiceCallbackListener_DatabaseNotified(int companyID, ExecutionStatus executionStatus)
        {
            base.TaskExecutionServiceCallbackListener_DatabaseNotified(companyID, executionStatus);
            UIDatabaseBasedTaskExecutionItem uiDatabasedTaskItem = GetDatabasedTaskUIItem(companyID);
            if (uiDatabasedTaskItem != null)
            {
                uiDatabasedTaskItem.ExecutionStatus = executionStatus;
                // Unlike the finished callback, this check runs only when a row matches companyID.
                IsFinished = IsAllDatabaseTaskFinished();
                if (IsFinished && OnTaskWizardViewModelFinished != null)
                {
                    OnTaskWizardViewModelFinished(this, null);
                }
            }
        }
        public void ProcessAction(DatabaseTaskReport report)
        {
            if (report != null && report.Result != null)
            {
                // Only healing tasks that found corruption go to the healing wizard; every other
                // report with a result opens as an HTML report.
                if (report.TaskEntity.category == TaskCategory.Healing && report.ExecutionStatus == ExecutionStatus.CorruptionFound)
                {
                    // Healing is blocked while any row is still pending or running: the error
                    // message is shown and the method returns.
                    if (!IsFinished)
                    {
                        BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_58);
                        return;
                    }

                    HealingWizard healingWizard = new HealingWizard(GetCompany(report.Result.comapanyID), this.Task.guid);
                    healingWizard.Owner = AgentConsoleController.Instance.CurrentMainConsole;
                    // ShowDialog blocks until the wizard closes, so its Report is read only after
                    // the user is done with it.
                    healingWizard.ShowDialog();
                    if (healingWizard.Report != null)
                    {
                        foreach (UIHealingReportItem item in healingWizard.Report)
                        {
                            if (item.Type == HealingReportType.Task)
                            {
                                UITaskReportItem reportItem = item as UITaskReportItem;
                                // Task entries are matched by database name rather than company
                                // ID; the first successful match marks the row Succeeded and
                                // returns, and with no match the row keeps CorruptionFound.
                                if (reportItem.Result.dbName == report.DatabaseName)
                                {
                                    if (reportItem.Status == HealingReportStatus.TaskSuccessful || reportItem.Status == HealingReportStatus.TaskSuccessfulWithAlert)
                                    {
                                        // Setting the status also refreshes the row's icon, text
                                        // and corruption marker through the item's setter.
                                        GetDatabasedTaskUIItem(report.Result.comapanyID).ExecutionStatus = ExecutionStatus.Succeeded;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    return;
                }
                else
                {
                    ResultUtility.ViewHTMLReport(report.Result);
                }
            }

        }

        /// <summary>
        /// Opens the HTML report for any task category, without the healing branch of
        /// ProcessAction.
        /// </summary>
        public void ViewResult(DatabaseTaskReport report)
        {
            if (report != null && report.Result != null)
            {
                ResultUtility.ViewHTMLReport(report.Result);
            }
        }

        public void OnMonitoredChanged()
        {
            OnPropertyChanged("NextButtonEnable");
        }

        /// <summary>
        /// True while any row is None or StartRunning; a null or empty list counts as not running.
        /// Example: rows Succeeded and StartRunning give true.
        /// </summary>
        public bool IsRunning()
        {
            if (ExecutionList == null || ExecutionList.Count == 0)
            {
                return false;
            }
            foreach (UIDatabaseBasedTaskExecutionItem item in ExecutionList)
            {
                if (item.ExecutionStatus == ExecutionStatus.None || item.ExecutionStatus == ExecutionStatus.StartRunning)
                {
                    return true;
                }
            }
            return false;
        }

        private CompanyEntity GetCompany(int companyID)
        {
            try
            {
                // Service faults and other exceptions are passed to the UI handlers, and the
                // method then returns null.
                return AgentConsoleController.Instance.CompanyService.GetCompanyByID(companyID);
            }
            catch (FaultException<RSPFault> fault)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(fault);
            }
            catch (Exception e)
            {
                UIExceptionHandler.HandleUIException(e);
            }
            finally
            {
                // Runs whether the lookup succeeded or failed, disposing the companyService member
                // when it is set.
                if (companyService != null)
                {
                    companyService.Dispose();
                }
            }
            return null;
        }
        /// <summary>
        /// Linear scan that returns the first row with this company ID, or null when none matches.
        /// </summary>
        private UIDatabaseBasedTaskExecutionItem GetDatabasedTaskUIItem(int companyID)
        {
            foreach (UIDatabaseBasedTaskExecutionItem item in ExecutionList)
            {
                if (item.CompanyID == companyID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// For a non-empty list this is the opposite of IsRunning: true only when no row is None or
        /// StartRunning. A null or empty list gives false, so a wizard with no rows never counts as
        /// finished. Example: Succeeded and Failed give true; Succeeded and None give false.
        /// </summary>
        private bool IsAllDatabaseTaskFinished()
        {
            if (ExecutionList == null || ExecutionList.Count == 0)
            {
                return false;
            }
            bool isAllFinished = true;
            foreach (UIDatabaseBasedTaskExecutionItem item in ExecutionList)
            {
                if (item.ExecutionStatus == ExecutionStatus.None || item.ExecutionStatus == ExecutionStatus.StartRunning)
                {
                    isAllFinished = false;
                }
            }
            return isAllFinished;
        }

        /// <summary>
        /// Enables Next when at least one company in the base class's list is both online and
        /// monitored; an empty list gives false.
        /// </summary>
        private bool CompanyAvailable()
        {
            // When ServerStatus is Available and IsMonitored is enabled, can click next button.
            return TaskExecutionB1InstanceCompanyList
                                    .Any(company => company.ServerStatus == ServerStatus.Online && company.IsMonitored);
        }
    }
}
