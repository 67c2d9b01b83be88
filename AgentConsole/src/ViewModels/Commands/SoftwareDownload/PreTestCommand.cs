/*
 * Opens a pre-test task wizard for a B1 download package and passes the package id into the task's
 * parameters. The command is enabled only for B1 packages whose pre-test status is WaitForPretest
 * or Pretested.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Views.RSPWizard;


namespace BELTARIA.Agent.Console.ViewModels.Commands.SoftwareDownload
{

    public class PreTestCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {


            if (e != null && e.Parameter != null)
            {
                UIDownloadItem item = e.Parameter as UIDownloadItem;

                if (item != null && item.Entity.packageCategory == PackageCategory.B1
                        && (item.PreTestPackageStatus == PackageStatus.WaitForPretest || item.PreTestPackageStatus == PackageStatus.Pretested))
                {
                    e.CanExecute = true;
                    return;
                }
                // Every other item or status disables the command. A null parameter leaves
                // CanExecute at its incoming value.
                e.CanExecute = false;
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e != null && e.Parameter != null)
            {
                UIDownloadItem item = e.Parameter as UIDownloadItem;

                if (item != null)
                {
                    int packageId = item.Entity.id;
                    // The task is fetched by a fixed guid string. Its parameters are edited in
                    // place before the wizard is built, so the wizard receives the package id.
                    TaskEntity task = AgentConsoleController.Instance.TaskService.GetTaskByGuid("0001223455");

                    foreach (var param in task.parameters)
                    {
                        // Each parameter named PackageId gets the id as a decimal string; for
                        // example, id 42 becomes "42". If no parameter matches, the wizard runs
                        // with the task's own values.
                        if (param.name == "PackageId")
                        {
                            param.value = packageId.ToString();
                        }
                    }
                    // Execute does not re-check the category or status here and relies on
                    // CanExecute having gated the call.
                    TaskWizardFactory.CreateWizard(task).ShowDialog();
                }
            }
        }
    }
}
