/*
 * Installs a downloaded RSP package through the package download service. Enabling needs both the
 * RSP category and Downloaded status. Execute re-checks only the status before calling Install
 * with the package entity's id.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Views.RSPWizard;


namespace BELTARIA.Agent.Console.ViewModels.Commands.SoftwareDownload
{

    public class RSPUpgradeCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {

            //only rsp software downloaded can do this command
            if (e != null && e.Parameter != null)
            {
                UIDownloadItem item = e.Parameter as UIDownloadItem;
                if (item != null && item.Entity.packageCategory == PackageCategory.RSP && item.PackageStatus == PackageStatus.Downloaded)
                {
                    e.CanExecute = true;
                    return;
                }

                // Every other category or status disables the command. A null parameter leaves
                // CanExecute at its incoming value.
                e.CanExecute = false;
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e != null && e.Parameter != null)
            {
                UIDownloadItem item = e.Parameter as UIDownloadItem;
                if (item != null && item.PackageStatus == PackageStatus.Downloaded)
                {
                    // No message or list refresh follows this call within the command.
                    AgentConsoleController.Instance.PackageDownloadService.Install(item.Entity.id);
                }
            }
        }
    }
}
