/*
 * Activates the task passed as the command parameter. CanExecute enables the command only when the
 * parameter is a task entity in the Inactive status. Executed calls ActivateTask on the task
 * service with the task's guid and shows a success message only when the service returns true.
 * Service faults and other errors go to the UI exception handler.
 */
using System;
using System.ServiceModel;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;

namespace BELTARIA.Agent.Console.ViewModels.Commands.Task
{
    public class SaveTaskCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // With no event or no parameter, the flag is never set, so the command stays disabled.
            if (e != null && e.Parameter != null)
            {
                try
                {
                    if (e.Parameter==null)
                    {
                        e.CanExecute = false;
                        return;
                    }
                    // The parameter must be a task entity itself rather than a list. Any other
                    // type throws here, and the catch disables the command.
                    BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task = (BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity)e.Parameter;
                    if (task == null)
                    {
                        e.CanExecute = false;
                        return;
                    }
                    // Active, New or any other status leaves the command disabled.
                    if (task.status == BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus.Inactive)
                    {
                        e.CanExecute = true;
                        return;
                    }
                    e.CanExecute = false;
                    return;
                }
                catch(Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                    e.CanExecute = false;
                }
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e != null && e.Parameter != null)
            {
                ITaskServiceChannel taskService = AgentConsoleController.Instance.TaskService;
                try
                {
                    // A false return from ActivateTask produces neither a message nor an error.
                    BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task = (BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity)e.Parameter;
                    if (task != null)
                        if (taskService.ActivateTask(task.guid))
                            BELTARIAMessageBox.ShowInfo(GeneralResources.TaskDetail_Info_ActivateSuccess);
                 
                }
                catch (FaultException<RSPFault> ex)
                {
                    UIExceptionHandler.HandleRSPServiceFaultException(ex);
                }
                catch (Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                }
            }
        }

    }





}
