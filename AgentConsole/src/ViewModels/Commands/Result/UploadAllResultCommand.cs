/*
 * Uploads every pending result by running a task wizard from the results category view, then
 * reloads the result list. The command is enabled only for a category item tagged ToBeUploaded.
 * The task is fetched from the task service by a fixed guid string, and TaskWizardFactory turns it
 * into a wizard.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Properties;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Views;
using BELTARIA.Agent.Console.Views.RSPForm;
using BELTARIA.Agent.Console.Views.RSPWizard;
using JalteVel;
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.ViewModels.Commands.Result
{
    public class UploadAllResultCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Any exception while checking the parameter is reported, and the command stays
            // disabled instead of failing the requery.
            try
            {
                if (e.Parameter != null)
                {
                    UITaskResultCategoryItem item = e.Parameter as UITaskResultCategoryItem;
                    if (item != null && item.Tag == UITaskResultTag.ToBeUploaded)
                    {
                        e.CanExecute = true;
                        return;
                    }
                }
                // Every other parameter disables the command, including null, another type or
                // another tag.
                e.CanExecute = false;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Opens the task wizard for uploading all results, then refreshes the result list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ITaskServiceChannel client = AgentConsoleController.Instance.TaskService;

            try
            {
                if (e.Parameter != null && e.Parameter is UITaskResultCategoryItem)
                {
                    // The guid is fixed here. The category item only gates the call, and none of
                    // its content reaches the task.
                    TaskEntity entity = client.GetTaskByGuid("0001290093");

                    TaskWizardFactory.CreateWizard(entity).ShowDialog();
                    // The refresh runs once ShowDialog returns, however the wizard was closed, so
                    // the list shows whatever the wizard changed.
                    BELTARIAResultsListViewModel.Instance.RefreshResultList();
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                // A fault from the lookup or from the wizard skips the refresh.
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }
    }
}
