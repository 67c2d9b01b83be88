/*
 * Enables a view command for any task entity passed as the parameter, whatever its status or
 * category.
 */
using System;
using System.ServiceModel;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Views.RSPWizard;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.ViewModels.Commands.Task
{
    public class ViewTaskCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // A null event or parameter leaves the flag unset, which keeps the command disabled.
            if (e != null && e.Parameter != null)
            {
                try
                {
                    if (e.Parameter == null)
                    {
                        e.CanExecute = false;
                        return;
                    }
                    // A parameter of another type throws on this cast and is caught below, which
                    // reports it and disables the command.
                    BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task = (BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity)e.Parameter;
                    if (task == null)
                    {
                        e.CanExecute = false;
                        return;
                    }                    
                    // No status or category check applies here, unlike the other task commands.
                    e.CanExecute = true;
                }
                catch (Exception ex)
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

                BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task;
                try
                {
                    task = (BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity)e.Parameter;
                }
                catch (FaultException)
                {
                    return;
                }

            }
        }

    }
}
