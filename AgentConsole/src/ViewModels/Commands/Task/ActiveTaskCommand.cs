/*
 * Switches the selected tasks into the active state. CanExecute reads the main console's tab
 * control and enables the command only when the tab at index 1 is selected. The parameter must
 * also be a non-empty list whose items are all task items holding a task in the Inactive or New
 * status. Executed goes through the list and, by guid, sends New tasks to ApproveTask and every
 * other task to ActivateTask, using the task service channel from the shared controller. It then
 * shows one success message.
 */
using System;
using System.Linq;
using System.Collections;
using System.ServiceModel;
using System.Windows.Controls;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using BELTARIA.Agent.Console.Views.RSPWizard;

namespace BELTARIA.Agent.Console.ViewModels.Commands.Task
{
    /// <summary>
    /// Activates every selected task (approves an incoming one), but only when the task tab is
    /// showing and every selected item is an inactive or incoming task.
    /// </summary>
    public class ActiveTaskCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            // Any other tab disables the command, whatever is selected.
            if (AgentConsoleController.Instance.CurrentMainConsole.rspMainControl.mainTabControl.SelectedIndex != 1)
            {
                e.CanExecute = false;
                return;
            }

            IList iList = e.Parameter as IList;
            if (iList == null || iList.Count <= 0)
            {
                e.CanExecute = false;
                return;
            }
            // The loop returns false on the first item that is not a task item, has no task, or
            // has another status; only a list that passes every item reaches the true below.
            // Example: Inactive plus New gives true, while Inactive plus Active gives false.
            foreach (object obj in iList)
            {
                UITaskItem uiTaskItem = obj as UITaskItem;
                if (uiTaskItem != null)
                {
                    BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task = uiTaskItem.Task;
                    if (task != null && (task.status == BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus.Inactive || task.status == BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus.New))
                    {
                        continue;
                    }
                }
                e.CanExecute = false;
                return;
            }
            e.CanExecute = true;
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {

            if(e == null)
            {
                return;
            }
            IList iList = e.Parameter as IList;
            if (iList == null || iList.Count <= 0)
            {
                return;
            }

            ITaskServiceChannel taskService = AgentConsoleController.Instance.TaskService;
            try
            {

                foreach (object obj in iList)
                {
                    UITaskItem uiTaskItem = obj as UITaskItem;
                    if (uiTaskItem != null)
                    {
                        BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task = uiTaskItem.Task;
                        // New tasks go through approval and the rest are activated; items that are
                        // not task items, or carry no task, are skipped.
                        if (task != null && task.status == BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus.New)
                            taskService.ApproveTask(task.guid);
                        else if (task != null)
                            taskService.ActivateTask(task.guid);

                    }
                }
                // Shown once after the loop. A fault on any task stops the loop and skips this
                // message, while tasks handled before it stay changed.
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
