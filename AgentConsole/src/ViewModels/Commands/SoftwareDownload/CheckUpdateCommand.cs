/*
 * Fetches a task by a fixed guid from the task service and opens the wizard that TaskWizardFactory
 * builds for it as a modal dialog. Service faults and other exceptions go to UIExceptionHandler.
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

namespace BELTARIA.Agent.Console.ViewModels.Commands.SoftwareDownload
{
    /// <summary>
    /// Always enabled; opens the wizard for the task with the fixed guid below.
    /// </summary>
    public class CheckUpdateCommand : RSPCommand
    {
        public CheckUpdateCommand():
            base()
        {

        }

        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e != null)
            {
                e.CanExecute = true;
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The channel comes from the controller and is not closed here.
            ITaskServiceChannel client = AgentConsoleController.Instance.TaskService;
            try
            {
                // The task is looked up again on every execution, so the wizard starts from
                // whatever the service returns at that moment.
                TaskEntity task = client.GetTaskByGuid("0001290087");

                // ShowDialog blocks until the wizard closes. Exceptions thrown while it runs land
                // in the catches below.
                TaskWizardFactory.CreateWizard(task).ShowDialog();
            }
            catch (FaultException<RSPFault> ex)
            {
                // RSP faults are caught before the general Exception catch, as C# requires of the
                // more specific type.
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }
    }
}
