/*
 * Runs the healing step of the wizard. On load it subscribes to the view model's events and starts
 * the fixing tasks, then switches panels as those events arrive. Each "…ing" event shows one
 * confirmation panel (database connections, accept/reject, or disk space). The matching "…ed"
 * callback switches back to the execution list and returns 0 or -1 to the view model. Next never
 * navigates; it only tells the view model that the visible panel was answered. Panel changes go
 * through Dispatcher.Invoke, so the handlers can be entered from any thread. ExecutionFinished
 * puts the step into its finish state.
 */
namespace BELTARIA.Agent.Console.Views.BELTARIAWizard.Steps
{
    using System;
    using System.Windows;

    using JalteVel;

    using BELTARIA.Agent.Console.Globalization;
    using BELTARIA.Agent.Console.Utility;
    using System.Windows.Controls;
    using BELTARIA.Agent.Console.RSPAgentServiceClient;
    using System.Collections.ObjectModel;
    using BELTARIA.Agent.Console.ViewModels;

    public partial class HealingExecutionStep : JalteVel.BELTARIAWizardContentBase
    {
        /// <summary>
        /// Taken from DataContext when the step loads, and null until then. Only
        /// Button_Click_RefreshConnection and HasReport check it for null.
        /// </summary>
        BELTARIAHealingWizardViewModel viewModel;

        /// <summary>
        /// All four wizard buttons start visible; ShowExecutionList and the Insert…Step methods
        /// narrow them once the step is shown.
        /// </summary>
        public HealingExecutionStep()
        {
            InitializeComponent();

            CanMoveNext = Visibility.Visible;
            CanMovePrevious = Visibility.Visible;
            CanCancel = Visibility.Visible;
            CanFinish = Visibility.Visible;

            OnMovingPrevious += new RoutedEventHandler(HealingExecutionStep_OnMovingPrevious);
            OnMovingNext += new RoutedEventHandler(HealingExecutionStep_OnMovingNext);
            OnLoaded += new RoutedEventHandler(HealingExecutionStep_OnLoaded);
        }


        /// <summary>
        /// Acts only while a confirmation panel is up. It returns to the execution list, re-enables
        /// Next and asks the view model to cancel the task waiting on that answer.
        /// </summary>
        void HealingExecutionStep_OnMovingPrevious(object sender, RoutedEventArgs e)
        {
            if (confirmBlock.Visibility == Visibility.Visible)
            {
                executionList.Visibility = Visibility.Visible;
                confirmBlock.Visibility = Visibility.Collapsed;
                connectionListBlock.Visibility = Visibility.Collapsed;
                userConfirmBlock.Visibility = Visibility.Collapsed;
                diskSpaceConfirmBlock.Visibility = Visibility.Collapsed;
                NextEnabled = true;
                viewModel.CancelExecuteTask();
            }
        }

        void HealingExecutionStep_OnLoaded(object sender, RoutedEventArgs e)
        {
            ShowExecutionList();

            // A direct cast, so a DataContext of another type throws InvalidCastException, while a
            // null DataContext leaves the step idle with no tasks started.
            viewModel = (BELTARIAHealingWizardViewModel)DataContext;
            if(viewModel != null)
            {
                // Removing each handler before adding it keeps exactly one subscription if Loaded
                // fires again. Delegates built from the same method and instance compare equal,
                // and removing one that is absent does nothing.
                viewModel.DbConnectionRefreshed -= new EventHandler(Current_DbConnectionRefreshed);
                
                viewModel.DatabaseConnectionChecking -= new EventHandler(Current_DatabaseConnectionChecking);
                viewModel.DatabaseConnectionChecked -= new BELTARIA.Agent.Console.ViewModels.UserConfirmationHandler(Current_DatabaseConnectionChecked);

                viewModel.UserConfirming -= new EventHandler(Current_UserConfirming);
                viewModel.UserConfirmed -= new BELTARIA.Agent.Console.ViewModels.UserConfirmationHandler(Current_UserConfirmed);

                viewModel.DiskSpaceConfirming -= new EventHandler(Current_DiskSpaceConfirming);
                viewModel.DiskSpaceConfirmed -= new BELTARIA.Agent.Console.ViewModels.UserConfirmationHandler(Current_DiskSpaceConfirmed);
                
                viewModel.ExecutionFinished -= new BELTARIA.Agent.Console.ViewModels.ExecutionFinishedHandler(Current_ExecutionFinished);

                viewModel.DbConnectionRefreshed += new EventHandler(Current_DbConnectionRefreshed);

                viewModel.DatabaseConnectionChecking += new EventHandler(Current_DatabaseConnectionChecking);
                viewModel.DatabaseConnectionChecked += new BELTARIA.Agent.Console.ViewModels.UserConfirmationHandler(Current_DatabaseConnectionChecked);

                viewModel.UserConfirming += new EventHandler(Current_UserConfirming);
                viewModel.UserConfirmed += new BELTARIA.Agent.Console.ViewModels.UserConfirmationHandler(Current_UserConfirmed);

                viewModel.DiskSpaceConfirming += new EventHandler(Current_DiskSpaceConfirming);
                viewModel.DiskSpaceConfirmed += new BELTARIA.Agent.Console.ViewModels.UserConfirmationHandler(Current_DiskSpaceConfirmed);
                
                viewModel.ExecutionFinished += new BELTARIA.Agent.Console.ViewModels.ExecutionFinishedHandler(Current_ExecutionFinished);

                // Called only after every handler is attached, so events raised by the run always
                // find a subscriber. It is called again on every load.
                viewModel.BeginFixingTasks();
            }
        }

        /// <summary>
        /// Final state: Finish is the only visible button and is enabled, and the summary and
        /// view-all button appear. The button is enabled only when some task item carries a result,
        /// as checked by HasReport.
        /// </summary>
        private void Current_ExecutionFinished()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(delegate
            {
         
                ShowExecutionList();
                StepDescription = GeneralResources.Healing_Label_FinishSubTitle;
                CanFinish = Visibility.Visible;
                CanCancel = Visibility.Collapsed;
                CanMovePrevious = Visibility.Collapsed;
                CanMoveNext = Visibility.Collapsed;

                FinishEnabled = true;
                healingSummary.Visibility = Visibility.Visible;
                viewAllResultButton.Visibility = Visibility.Visible;
                viewAllResultButton.IsEnabled = HasReport();

            }));
        }


        /// <summary>
        /// With the connection panel up, the view model is notified only when no connections
        /// remain; otherwise the click does nothing beyond the throw below.
        /// </summary>
        private void HealingExecutionStep_OnMovingNext(object sender, RoutedEventArgs e)
        {
            if (connectionListBlock.Visibility == Visibility.Visible)
            {
                if (!viewModel.HasDatabaseConnections())
                {
                    viewModel.NotifyDatabaseConnection();
                }
            }
            else if (userConfirmBlock.Visibility == Visibility.Visible)
            {
                viewModel.NotifyUserConfirmation();
            }
            else if (diskSpaceConfirmBlock.Visibility == Visibility.Visible)
            {
                viewModel.NotifyDiskSpaceConfirmation();
            }

            // Thrown on every path, so the wizard never leaves this step through Next. The run
            // continues in the view model, which reports back through the "…ed" handlers.
            throw new JalteVel.BELTARIAWizardNavigateFailedException();
        }

        /// <summary>
        /// Returns -1 when the run was canceled, otherwise 0.
        /// </summary>
        private int Current_DiskSpaceConfirmed()
        {
            
            ShowExecutionList();  

            return viewModel.IsCanceled ? -1 : 0;
        }


        private void Current_DiskSpaceConfirming(object sender, EventArgs args)
        {
            InsertDiskSpaceConfirmStep();
        }

        private void Current_DbConnectionRefreshed(object sender, EventArgs args)
        {
        }


        private void Current_CorruptionSelectionChanged(object sender, EventArgs args)
        {

        }

        /// <summary>
        /// result is written inside the delegate and read after Invoke returns, which works because
        /// Dispatcher.Invoke waits for the delegate to finish. Reject, the default set by
        /// InsertUserConfirmStep, or a canceled run gives -1; Accept gives 0.
        /// </summary>
        private int Current_UserConfirmed()
        {
            int result = 0;

            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(delegate
            {

                if (rbReject.IsChecked.Value || viewModel.IsCanceled)
                {
                    ShowExecutionList();
                    result = -1;
                }
                else
                {
                    ShowExecutionList();
                    result = 0;
                }

            }));

            return result;
        }



        private void Current_UserConfirming(object sender, EventArgs args)
        {
            InsertUserConfirmStep();
        }

        /// <summary>
        /// Returns -1 while any connection is still open or the run was canceled, and 0 only
        /// otherwise. For example, the user closes the last connection, clicks Refresh and then
        /// Next: HasDatabaseConnections is false and IsCanceled is false, so the result is 0.
        /// </summary>
        private int Current_DatabaseConnectionChecked()
        {


            if (viewModel.HasDatabaseConnections() || viewModel.IsCanceled)
            {
                ShowExecutionList();
                return -1;
            }
            else
            {
                ShowExecutionList();
                return 0;
            }
        }


        /// <summary>
        /// With no open connections the panel is skipped and the view model is told at once.
        /// </summary>
        private void Current_DatabaseConnectionChecking(object sender, EventArgs args)
        {
            if (viewModel.HasDatabaseConnections())
            {
                InsertDatabaseConnectionCheckStep();
            }
            else
            {
                viewModel.NotifyDatabaseConnection();
            }
        }

        /// <summary>
        /// Reject is preselected, so going ahead needs an explicit Accept. Cancel is disabled while
        /// this panel shows.
        /// </summary>
        private void InsertUserConfirmStep()
        {

            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(delegate
            {

                StepName = GeneralResources.Healing_Step_Confirm;
                StepDescription = GeneralResources.Healing_StepDesc_Confirm;

                confirmBlock.Visibility = Visibility.Visible;

                diskSpaceConfirmBlock.Visibility = Visibility.Collapsed;
                userConfirmBlock.Visibility = Visibility.Visible;
                connectionListBlock.Visibility = Visibility.Collapsed;
                executionList.Visibility = Visibility.Collapsed;

                rbAccept.IsChecked = false;
                rbReject.IsChecked = true;

                CanMoveNext = Visibility.Visible;
                CancelEnabled = false;
                CanFinish = Visibility.Collapsed;
            }));
        }

        /// <summary>
        /// Same layout as the user confirmation panel, but with the disk space block, and Cancel
        /// stays enabled.
        /// </summary>
        private void InsertDiskSpaceConfirmStep()
        {

            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(delegate
            {

                StepName = GeneralResources.Healing_Step_Confirm;
                StepDescription = GeneralResources.Healing_StepDesc_Confirm;

                confirmBlock.Visibility = Visibility.Visible;

                diskSpaceConfirmBlock.Visibility = Visibility.Visible;
                userConfirmBlock.Visibility = Visibility.Collapsed;
                connectionListBlock.Visibility = Visibility.Collapsed;
                executionList.Visibility = Visibility.Collapsed;

                CanMoveNext = Visibility.Visible;
                CancelEnabled = true;
                CanFinish = Visibility.Collapsed;
            }));
        }

        /// <summary>
        /// Next is enabled only once no connections remain; Button_Click_RefreshConnection
        /// re-evaluates it after reloading the list.
        /// </summary>
        private void InsertDatabaseConnectionCheckStep()
        {

            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(delegate
            {
                StepName = GeneralResources.Healing_Step_DbCheck;
                StepDescription = GeneralResources.Healing_StepDesc_DbCheck;

                confirmBlock.Visibility = Visibility.Visible;

                diskSpaceConfirmBlock.Visibility = Visibility.Collapsed;
                userConfirmBlock.Visibility = Visibility.Collapsed;
                connectionListBlock.Visibility = Visibility.Visible;
                executionList.Visibility = Visibility.Collapsed;

                CanMoveNext = Visibility.Visible;
                NextEnabled = !viewModel.HasDatabaseConnections();
                CanFinish = Visibility.Collapsed;

            }));
        }

        /// <summary>
        /// Hides every confirmation panel. During the run Finish is visible but disabled, and
        /// Cancel and Previous are disabled; Current_ExecutionFinished later enables Finish.
        /// </summary>
        private void ShowExecutionList()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(delegate
            {
                StepName = GeneralResources.Healing_Step_Corruptions;
                StepDescription = GeneralResources.Healing_StepDesc_Corruptions;

                confirmBlock.Visibility = Visibility.Collapsed;
                diskSpaceConfirmBlock.Visibility = Visibility.Collapsed;
                userConfirmBlock.Visibility = Visibility.Collapsed;
                connectionListBlock.Visibility = Visibility.Collapsed;
                executionList.Visibility = Visibility.Visible;

                CanMoveNext = Visibility.Collapsed;
                CanFinish = Visibility.Visible;

                FinishEnabled = false;
                CancelEnabled = false;
                PreviousEnabled = false;
            }));

        }

        /// <summary>
        /// Reloads the connection list first, so the Next state reflects the refreshed connections.
        /// </summary>
        private void Button_Click_RefreshConnection(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                viewModel.RefreshConnectionList();
                NextEnabled = !viewModel.HasDatabaseConnections();
            }
        }


        /// <summary>
        /// The link's CommandParameter is cast directly to ResultEntity, so it must be bound to
        /// one; a null parameter does nothing.
        /// </summary>
        private void LinkButton_Click_ViewResult(object sender, RoutedEventArgs e)
        {
            LinkButton currentButton = (LinkButton)sender;
            if (currentButton.CommandParameter != null)
            {
                ResultUtility.ViewHTMLReport((ResultEntity)currentButton.CommandParameter);
            }
        }

        /// <summary>
        /// Collects the Result of each task item in the bound report and skips other item kinds and
        /// task items without a result. The HTML view opens only if at least one result was found.
        /// </summary>
        private void viewAllResultButton_Click(object sender, RoutedEventArgs e)
        {
            JalteVel.Button currentButton = (JalteVel.Button)sender;
            if (currentButton.CommandParameter != null)
            {
                ObservableCollection<UIHealingReportItem> report = currentButton.CommandParameter as ObservableCollection<UIHealingReportItem>;
                ObservableCollection<ResultEntity> results = new ObservableCollection<ResultEntity>();
                foreach (UIHealingReportItem reportItem in report)
                {
                    if (reportItem is UITaskReportItem && (reportItem as UITaskReportItem).Result != null)
                    {
                        results.Add((reportItem as UITaskReportItem).Result);
                    }
                }

                if (results.Count > 0)
                {
                    ResultUtility.ViewHTMLReport(results);
                }
            }
        }

        /// <summary>
        /// Returns true at the first task item with a result. It returns false with no view model
        /// or when no item qualifies, for example an empty report.
        /// </summary>
        private bool HasReport()
        {
            if (viewModel != null)
            {
                foreach (var reportItem in viewModel.ExecutionReport)
                {
                    if (reportItem is UITaskReportItem && (reportItem as UITaskReportItem).Result != null)
                    {
                        return true;
                    }
                }

            }

            return false;
        }

    }
}
