/*
 * Starts, resumes or restarts the download of a package from a list item, and the item's package
 * status alone decides whether the command is available. For an RSP package, execution first looks
 * for lower processing versions and may offer to invalidate them. It then asks the user to confirm
 * a re-download of an existing file and, for suspended packages, to ignore the download time
 * limit. Declining either of these two confirmations ends the command. Otherwise the service is
 * told to start and a blank modal window is shown.
 */
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;

namespace BELTARIA.Agent.Console.ViewModels.Commands.SoftwareDownload
{
    public class StartDownloadCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // When there is no event data or no parameter, CanExecute is left unchanged rather
            // than set to false.
            if (e != null && e.Parameter != null)
            {
                UIDownloadItem item = e.Parameter as UIDownloadItem;

                if (item != null)
                {
                    // These ten statuses allow a start; any other status, or a parameter that is
                    // not a UIDownloadItem, falls through and disables the command.
                    if (item.PackageStatus == PackageStatus.WaitforApprove
                        || item.PackageStatus == PackageStatus.WaitforApproveNotified
                        || item.PackageStatus == PackageStatus.Failed
                        || item.PackageStatus == PackageStatus.Paused
                        || item.PackageStatus == PackageStatus.Rejected
                        || item.PackageStatus == PackageStatus.Suspended
                        || item.PackageStatus == PackageStatus.Downloaded
                        || item.PackageStatus == PackageStatus.Pretested
                        || item.PackageStatus == PackageStatus.WaitForPretest
                        || item.PackageStatus == PackageStatus.WaitforUpgrade)
                    {
                        e.CanExecute = true;

                        return;
                    }
                }

                e.CanExecute = false;
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            UIDownloadItem item;

            try
            {
                if (e != null && e.Parameter != null)
                {
                    item = e.Parameter as UIDownloadItem;

                    // Items without an entity are ignored because every service call below needs
                    // its id or its version.
                    if (item == null || item.Entity == null)
                    {
                        return;
                    }

                    if (item.Entity.packageCategory == PackageCategory.RSP)
                    {
                        bool isCanDownload = false;
                        // The scan below decides whether to offer invalidating lower versions. A
                        // package counts only if it is Downloaded or WaitforUpgrade and its
                        // version string compares lower than the item's version string.
                        System.Collections.ObjectModel.ObservableCollection<PackageEntity> packageEntities = AgentConsoleController.Instance.PackageDownloadService.GetProcessingRSPPackages();

                        foreach (PackageEntity packageEntity in packageEntities)
                        {
                            if (packageEntity.packageStatus == PackageStatus.Downloaded || packageEntity.packageStatus == PackageStatus.WaitforUpgrade)
                            {
                                // The ordering comes from comparing the version strings;
                                // RSPVersion parsing is then used only to test whether major,
                                // minor and service pack match.
                                if (packageEntity.versionNumber.CompareTo(item.Entity.versionNumber) < 0)
                                {
                                    RSPVersion current = new RSPVersion(packageEntity.versionNumber);
                                    RSPVersion next = new RSPVersion(item.Entity.versionNumber);

                                    if (current.Major == next.Major && current.Minor == next.Minor && current.ServicePack == next.ServicePack)
                                    {
                                        // Same-release exception: a selected patch level or hotfix
                                        // over a lower support package with equal major, minor and
                                        // service pack sets the flag to false instead of true.
                                        if (packageEntity.packageType == PackageType.SupportPackage
                                            || packageEntity.packageType == PackageType.SupportPackage)
                                        {
                                            if (item.Entity.packageType == PackageType.PatchLevel
                                                || item.Entity.packageType == PackageType.Hotfix)
                                            {
                                                isCanDownload = false;
                                                continue;
                                            }
                                        }
                                    }

                                    // Every qualifying package overwrites the flag, so the result
                                    // reflects the last qualifying package in the returned
                                    // collection, not any earlier one.
                                    isCanDownload = true;
                                }
                            }
                        }

                        // Declining the invalidation prompt does not cancel the download;
                        // execution continues to the checks below.
                        if (isCanDownload)
                        {
                            if (BELTARIAMessageBox.ShowQuestion(ResourceHelper.Instance.FormatResourceString(
                                GeneralResources.PD_Message_DownloadNewVersion)) == WPFMessageBoxResult.Yes)
                            {
                                AgentConsoleController.Instance.PackageDownloadService.InvalidateAllLowerPackages(item.Entity.id);
                            }
                        }
                    }

                    if (item.PackageStatus == PackageStatus.Downloaded || item.PackageStatus == PackageStatus.WaitforUpgrade)
                    {
                        // The using block disposes the file service channel once the existence
                        // check is done, before any later service calls.
                        using (IFileServiceChannel fileChannel = AgentConsoleController.Instance.FileService)
                        {
                            string fileName = fileChannel.GetPackageFileNameByPackage(item.Entity);
                            if (fileChannel.FileExists(fileName))
                            {
                                // Any answer other than Yes ends the command without starting the
                                // download.
                                if (BELTARIAMessageBox.ShowQuestion(ResourceHelper.Instance.FormatResourceString(
                                    GeneralResources.PD_Message_DownloadAgain)) != WPFMessageBoxResult.Yes) return;
                            }
                        }
                    }

                    if (item.PackageStatus == PackageStatus.Suspended)
                    {
                        // When the linked pretest package is also suspended, its time limit
                        // decides. If the pretest id is missing or its limit is enabled, no prompt
                        // appears and the download starts directly.
                        if (item.PreTestPackageStatus == PackageStatus.Suspended)
                        {
                            if (item.PreTestPackageId.HasValue
                                && !AgentConsoleController.Instance.PackageDownloadService.PackageDownloadTimeLimitEnabled(item.PreTestPackageId.Value))
                            {
                                if (BELTARIAMessageBox.ShowQuestion(ResourceHelper.Instance.FormatResourceString(
                                    GeneralResources.PD_Error_StartSuspended)) == WPFMessageBoxResult.Yes)
                                {
                                    // Confirming marks both the pretest package and the item
                                    // itself to ignore the time limit.
                                    AgentConsoleController.Instance.PackageDownloadService.UpdatePackageIgnoreTimeLimit(item.PreTestPackageId.Value, true);
                                    AgentConsoleController.Instance.PackageDownloadService.UpdatePackageIgnoreTimeLimit(item.Entity.id, true);
                                }
                                else return;
                            }
                        }
                        else if (!AgentConsoleController.Instance.PackageDownloadService.PackageDownloadTimeLimitEnabled(item.Entity.id))
                        {
                            if (BELTARIAMessageBox.ShowQuestion(ResourceHelper.Instance.FormatResourceString(
                                GeneralResources.PD_Error_StartSuspended)) == WPFMessageBoxResult.Yes)
                            {
                                AgentConsoleController.Instance.PackageDownloadService.UpdatePackageIgnoreTimeLimit(item.Entity.id, true);
                            }
                            else return;
                        }
                    }

                    // Reached unless the user declined the re-download prompt or the time-limit
                    // prompt.
                    AgentConsoleController.Instance.PackageDownloadService.Start(item.Entity.id);

                    BELTARIABlankWindow blankWindow = new BELTARIABlankWindow();
                    // ShowDialog blocks this handler until the blank window is closed.
                    blankWindow.ShowDialog();
                }
            }
            catch (FaultException<RSPFault> faultEx)
            {
                // Service faults that carry an RSPFault are caught before the general handler,
                // which takes every other exception, including ones raised while the message boxes
                // are shown.
                UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }
    }
}
