/*
 * Rejects a software download package through the package download service. The command is enabled
 * for any package not already rejected.
 */
using System;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Properties;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;

namespace BELTARIA.Agent.Console.ViewModels.Commands.SoftwareDownload
{
    public class RejectDownload : RSPCommand
    {

        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {

            if (e != null && e.Parameter != null)
            {
                // This is a hard cast, so a parameter that is not a UIDownloadItem throws
                // InvalidCastException rather than disabling the command.
                UIDownloadItem downloadItem = (UIDownloadItem)e.Parameter;
                e.CanExecute = (downloadItem.PackageStatus != PackageStatus.Rejected);
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {

            if (e != null && e.Parameter != null)
            {
                UIDownloadItem downloadItem = (UIDownloadItem)e.Parameter;

                // An attached pre-test package is rejected first. Its result is not checked, so
                // the main rejection goes ahead either way.
                if (downloadItem.PreTestPackageId.HasValue)
                {
                    AgentConsoleController.Instance.PackageDownloadService.Reject(downloadItem.PreTestPackageId.Value);
                }

                // Only a true result from rejecting the main package shows the confirmation. A
                // false result shows nothing.
                if (AgentConsoleController.Instance.PackageDownloadService.Reject(downloadItem.Entity.id))
                {
                    BELTARIAMessageBox.ShowInfo(GeneralResources.Package_Info_DownloadReject);
                }
            }

        }



    }

}
