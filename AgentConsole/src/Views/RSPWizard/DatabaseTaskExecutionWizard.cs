/*
 * Runs a database task wizard that either resumes a task already running or walks the user through
 * parameters and then starts execution on eligible companies. The constructor builds one view
 * model from the task entity through a manager singleton, sets it as the DataContext of the window
 * and of every step, and records once whether the task is already running. While running, the
 * Loaded handlers call MoveNext to skip forward and the parameter and execution handlers return
 * early, so no new execution is started. Otherwise the parameter step validates and may save
 * parameters, and loading the execution step rebuilds the list from online, monitored companies
 * and queues execution on the dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPWizard.Steps;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard
{
    public partial class DatabaseTaskExecutionWizard : RSPWizardBase
    {
        public DatabaseTaskExecutionWizard(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity entity)
        {
            InitializeComponent();
            // The same view model is shared by the window and every step, so state set on one step
            // is visible to the others.
            this.rspTaskWizardViewModel = RSPDatabaseTaskWizardViewModelManager.Instance.CreateWizardViewModel(entity);
            DataContext = rspTaskWizardViewModel;
            // Read once here; every step handler below branches on this captured value rather than
            // asking the view model again.
            runningFlag = rspTaskWizardViewModel.IsRunning();
            if (!runningFlag)
            {
                rspTaskWizardViewModel.RegisterListener();
            }

            // Each step needs the shared view model as its own DataContext so that its bindings
            // read and write the same state as the window.
            foreach (RSPWizardContentBase step in this.StepItems)
            {
                step.DataContext = rspTaskWizardViewModel;
            }
        }

        private RSPDatabaseTaskWizardViewModel rspTaskWizardViewModel;

        /// <summary>
        /// The initial true is always overwritten by the constructor.
        /// </summary>
        bool runningFlag = true;

        /// <summary>
        /// Asks for confirmation before an unfinished wizard is closed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The base handler runs first. Any answer other than Yes cancels the close, and a
            // finished wizard closes with no prompt.
            base.OnClosing(e);
            if (!rspTaskWizardViewModel.IsFinished && BELTARIAMessageBox.ShowQuestion(Globalization.GeneralResources.General_Wizard_ExitMessage) != WPFMessageBoxResult.Yes)
            {
                e.Cancel = true;
            }
        }

        private void DatabaseTaskSelectDatabaseStep_OnLoaded(object sender, RoutedEventArgs e)
        {
            // A running task skips database selection.
            if (runningFlag)
            {
                MoveNext();
            }
        }

        private void SelectDatabaseStep_OnMovingNext(object sender, RoutedEventArgs e)
        {

        }

        private void ParameterListStep_OnMovingNext(object sender, RoutedEventArgs e)
        {
            // Returning early leaves the execution list and saved parameters untouched for a
            // running task.
            if(runningFlag)
            {
                return;
            }
            
            // With no parameters, nothing is validated or saved and no items are built here; the
            // execution step rebuilds its list anyway.
            if (this.rspTaskWizardViewModel != null && this.rspTaskWizardViewModel.DisplayParameterList != null
                                                    && this.rspTaskWizardViewModel.DisplayParameterList.Count > 0)
            {
                foreach (BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterEntity param in this.rspTaskWizardViewModel.DisplayParameterList)
                {
                    RSPControl.UIParameterItem item = new RSPControl.UIParameterItem(param);
                    if (!item.IsValid())
                    {
                        // The first invalid parameter aborts the move, so later parameters go
                        // unchecked and nothing is saved.
                        throw new RSPWizardNavigateFailedException();
                    }
                }

                // Saving happens only after every parameter has passed validation.
                if (this.rspTaskWizardViewModel.SaveParameterAsDefaultValue)
                {
                    this.rspTaskWizardViewModel.SaveParameter();
                }

                // create UIItems to display on step 'Task Execution'
                foreach (B1InstanceCompanyEntity account in this.rspTaskWizardViewModel.TaskExecutionB1InstanceCompanyList)
                {
                    // This filter (online and monitored) is the same one used by
                    // TaskExecutionStep_OnLoaded and CompanyValid. Items added here are discarded
                    // when the execution step loads, because that handler clears the list first.
                    if (account.ServerStatus == BELTARIA.Agent.Console.RSPAgentServiceClient.ServerStatus.Online && account.IsMonitored)
                    {
                        UIDatabaseBasedTaskExecutionItem item = new UIDatabaseBasedTaskExecutionItem()
                        {
                            DatabaseName = account.DbName,
                            Version = account.Version,
                            ExecutionStatus = BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionStatus.None,
                            B1ConnectionDisplayMessage = account.B1ConnectionDisplayMessage,
                            CommonDBName = account.CommonDBName,
                            CompanyID = account.ID,
                        };

                        this.rspTaskWizardViewModel.ExecutionList.Add(item);
                    }
                }
            }
        }

        private void ParameterListStep_OnLoaded(object sender, RoutedEventArgs e)
        {
            // A running task skips the parameter step entirely.
            if (runningFlag)
            {
                MoveNext();
                return;
            }

            if (this.rspTaskWizardViewModel != null)
            {
                // A null or empty parameter list gives the user nothing to edit, so the step
                // advances by itself.
                if (this.rspTaskWizardViewModel.DisplayParameterList == null || this.rspTaskWizardViewModel.DisplayParameterList.Count == 0)
                {
                    MoveNext();
                }
            }
        }

        private void TaskExecutionStep_OnLoaded(object sender, RoutedEventArgs e)
        {
            // A running task keeps its existing execution list, and execution is not started
            // again.
            if (runningFlag)
            {
                return;
            }

            if (this.rspTaskWizardViewModel != null)
            {
                // Clearing first prevents duplicates when the step is loaded again, and it drops
                // any items built by ParameterListStep_OnMovingNext.
                this.rspTaskWizardViewModel.ExecutionList.Clear();
                // Only IDs of companies that actually get an item are collected, so the companies
                // executed match the rows shown.
                ObservableCollection<int> companyIdList = new ObservableCollection<int>();
                foreach (B1InstanceCompanyEntity account in this.rspTaskWizardViewModel.TaskExecutionB1InstanceCompanyList)
                {
                    if (account.ServerStatus == BELTARIA.Agent.Console.RSPAgentServiceClient.ServerStatus.Online && account.IsMonitored)
                    {
                        BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity connection = BELTARIA.Agent.Console.Models.RSPAgentConsoleData.Instance.GetB1ConnectionEntityByConnectionId(account.B1ConnectionID);
                        // A company whose connection ID is unknown gets neither a row nor an ID,
                        // so it is not executed.
                        if(connection==null)
                        {
                           continue;
                        }
                        UIDatabaseBasedTaskExecutionItem item = new UIDatabaseBasedTaskExecutionItem()
                        {
                            DatabaseName = account.DbName,
                            Version = account.Version,
                            ExecutionStatus = BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionStatus.None,
                            CommonDBName = account.CommonDBName,
                            CompanyID = account.ID,
                            B1ConnectionDisplayMessage = BELTARIA.Agent.Console.Utility.AgentStringHelper.GetServerFullName(connection.WholeDbServer),
                        };
                        companyIdList.Add(account.ID);
                        this.rspTaskWizardViewModel.ExecutionList.Add(item);
                    }
                }

                // Queuing at Background priority lets higher-priority dispatcher work, such as
                // laying out this step, finish before the connection refresh and execution start.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
                {
                    this.CheckConnectionsOnlineAndRunTasks(companyIdList);
                }));
            }
        }

        /// <summary>
        /// Refreshes the connection display message of each execution item
        /// and starts the task execution for the given companies.
        /// </summary>
        /// <param name="companyIdList"></param>
        void CheckConnectionsOnlineAndRunTasks(ObservableCollection<int> companyIdList)
        {
            // The connection is looked up again by company ID. Items with no match keep the
            // message set when they were built.
            foreach(UIDatabaseBasedTaskExecutionItem item in this.rspTaskWizardViewModel.ExecutionList)
            {
                BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity connection = Models.RSPAgentConsoleData.Instance.GetB1ConnectionEntityByCompanyId(item.CompanyID);
                if (connection == null)
                {
                    continue;
                }
                item.B1ConnectionDisplayMessage = Utility.AgentStringHelper.GetServerFullName(connection.WholeDbServer);
            }
            // The view is refreshed so that the changed display messages appear.
            this.rspTaskWizardViewModel.ExecutionListView.Refresh();
            this.rspTaskWizardViewModel.BeginExecuteTask(companyIdList);
        }


        /// <summary>
        /// True when the task is already running or there is no view model. Otherwise it is true
        /// only if at least one company is both online and monitored.
        /// </summary>
        public bool CompanyValid
        {
            get
            {
                if (runningFlag) { return true; }
                if (rspTaskWizardViewModel != null)
                    return rspTaskWizardViewModel.TaskExecutionB1InstanceCompanyList.ToList().Any(item => item.ServerStatus == BELTARIA.Agent.Console.RSPAgentServiceClient.ServerStatus.Online && item.IsMonitored);
                return true;
            }
        }

        private void taskExecutionWizard_Loaded(object sender, RoutedEventArgs e)
        {
            // Two extra advances from the window's Loaded event, on top of the per-step Loaded
            // skips, carry a running task toward the execution step.
            if (runningFlag)
            {
                MoveNext();
                MoveNext();
            }
        }
    }
}
