/*
 * Pauses downloads through the package download service. CanExecute enables the command only for
 * the three downloading statuses. Executed passes the item's entity id to Pause and shows an info
 * message when the pause succeeds. Service faults and other exceptions raised during the pause are
 * passed to the UI exception handler instead of propagating.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using System;
using System.ServiceModel;
using System.Windows.Input;

namespace BELTARIA.Agent.Console.ViewModels.Commands.SoftwareDownload
{
    /// <summary>
    /// Pauses a package that is downloading in any phase.
    /// </summary>
    public class StopDownloadCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // With no event args or no parameter, CanExecute is left at its default value.
            if (e != null && e.Parameter != null)
            {
                // The direct cast throws if the parameter is not a UIDownloadItem, unlike the
                // start command.
                UIDownloadItem item = (UIDownloadItem)e.Parameter;

                if (item.PackageStatus == PackageStatus.DownloadingPretestPackage
                    || item.PackageStatus == PackageStatus.DownloadingUpgradePackage
                    || item.PackageStatus == PackageStatus.Downloading)
                {
                    e.CanExecute = true;

                    return;
                }

                // Every other status disables the command, including Paused, Failed and
                // Downloaded, which the start command accepts instead.
                e.CanExecute = false;
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e != null && e.Parameter != null)
            {
                UIDownloadItem item = (UIDownloadItem)e.Parameter;

                // The confirmation is shown only when the service reports that the pause
                // succeeded.
                try
                {
                    // When Pause returns false, no message is shown and the item keeps whatever
                    // status the service reports.
                    if (AgentConsoleController.Instance.PackageDownloadService.Pause(item.Entity.id))
                    {
                        BELTARIAMessageBox.ShowInfo(GeneralResources.Package_Info_DownloadPause);
                    }
                }
                catch (FaultException<RSPFault> faultEx)
                {
                    UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
                }
                catch (Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                }
            }
        }
    }
}
