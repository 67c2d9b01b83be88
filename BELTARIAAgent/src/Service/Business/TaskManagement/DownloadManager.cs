/*
 * Reacts to events from a download monitor and, per package category and configured download
 * action, updates package status and progress through AgentController and sends notifications.
 * Initialize attaches the handlers and prepares the monitor. Start runs the monitor only in Full
 * mode, and Stop stops it only in that mode but always writes an audit entry. Progress events
 * record bytes read per package part. A completed download records the full size, then branches to
 * B1, RSP or pretest handling. Also defines the event argument types the monitor raises.
 */
using System;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Infrastructure;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    public class DownloadManager : IManager,IDisposable
    {
        /// <summary>
        /// Kept so Stop only stops the monitor when Start launched it.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;
        private DownloadMonitor monitor = new DownloadMonitor("Download Monitor");

        /// <summary>
        /// Any mode other than Full just records the mode and returns true without starting the
        /// monitor.
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            this.mode = mode;
            if (this.mode == ManagerMode.Full)
            {
                monitor.Start();
                LogManager.Logger.Info("Download manager started");
            }
            
            return true;
        }

        public bool Stop()
        {
            if (mode == ManagerMode.Full)
            {
                LogManager.Logger.Info("Stopping download monitor");
                monitor.Stop();
            }
            // Log system shutdown - ensure audit log is written before service stops
            Infrastructure.AuditLogService.Instance.LogSystemOperation(
                Common.Entities.AuditType.Information,
                "Service Stop",
                "Download manager stopped");
            return true;
        }


        public bool Initialize()
        {
            // The handlers are attached only here, so events the monitor raises before Initialize
            // reach no handler.
            monitor.DownloadProgressChanged += new EventHandler<DownloadProgressEventArgs>(monitor_DownloadProgressChanged);
            monitor.DownloadError += new EventHandler<DownloadErrorEventArgs>(monitor_DownloadError);
            monitor.DownloadCompleted += MonitorDownloadCompleted; 
            monitor.Initialize();
            LogManager.Logger.Info("Download manager initialized");
            return true;
        }

        private void MonitorDownloadCompleted(object sender, DownloadCompleteEventArgs e)
        {
            // Completion events for packages whose status is not Downloaded are ignored entirely,
            // with no progress update or notification.
            if (!e.Package.PackageStatus.Equals(PackageStatus.Downloaded))  return;
            LogManager.Logger.Info($"Package {e.Package.Component} successfully downloaded.");
            // Reports the package's total size as the bytes read, so the recorded progress reaches
            // the full size.
            AgentController.Current.UpdatePackageDownloadProcess(e.Package.ID, e.Package.TotalSize, -1);
            
            switch (e.Package.PackageCategory)
            {
                case PackageCategory.B1:
                    // B1 and pretest packages both use the B1 action from the download
                    // configuration. RSP packages use their own action.
                    OnB1PackageDownloadCompleted(e.Package,AgentController.Current.DownloadConfig.B1Action);
                    break;
                case PackageCategory.RSP:
                    OnRSPPackageDownloadCompleted(e.Package, AgentController.Current.DownloadConfig.RSPAction);
                    break;
                case PackageCategory.B1Pretest:
                    OnPretestPackageDownloadCompleted(e.Package, AgentController.Current.DownloadConfig.B1Action);
                    break;
                default:    
                    // Reached only after the progress update, so a package of another category has
                    // its size recorded before the exception propagates to the event raiser.
                    throw new ArgumentOutOfRangeException(nameof(e.Package.PackageCategory));
            }
        }

        private void OnPretestPackageDownloadCompleted(PackageEntity package, DownloadAction action)
        {
            LogManager.Logger.Info("Pretest package has been downloaded, set status to WaitForPretest.");
            //Don't care about DownloadAction, let pretest behave like only download if there are any.
            AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.WaitForPretest);

            // Enable the corresponding B1 task.
            var b1 = AgentController.Current.GetAllB1Packages().FirstOrDefault(it => it.TaskGUID == package.TaskGUID);
            // The B1 package is matched by TaskGUID, taking the first match. If none matches, only
            // the pretest status changes. With action DownloadandSendNotification the B1 package
            // moves to WaitForDownloadingUpgradePackage. Any other action leaves it as it is.
            if (b1 != null)
            {
                switch (action)
                {
                    case DownloadAction.DownloadandSendNotification:
                        AgentController.Current.UpdatePackageStatus(b1.ID, PackageStatus.WaitForDownloadingUpgradePackage);
                        break;
                    default:
                        break;
                }
            }
        }

        private void OnRSPPackageDownloadCompleted(PackageEntity package,DownloadAction action)
        {
            //Mark package status.
            switch (action)
            {
                // DoNothing still sends the download-finished notification.
                case DownloadAction.DoNothing:
                    LogManager.Logger.Info("The configuration is download and send notification.");
                    NotificationService.Instance.NotifyNewUpdateDownloadFinished(package);
                    break;
                case DownloadAction.DownloadandUpdate:
                    LogManager.Logger.Info("The configuration is download and upgrade");
                    // Manual-mode packages only produce a notification, and their status is not
                    // changed here.
                    if (package.UpgradeMode == UpgradeMode.MANUAL)
                    {
                        LogManager.Logger.Info("The package does not support silent upgrade. Send email notification.");
                       
                        NotificationService.Instance.NotifyNewUpdateDownloadedWithManualInstallation(package);
                    }
                    else
                    {
                        LogManager.Logger.Info("The package support silent upgrade.");

                        // When UpgradeEnabled returns true, a wait notification is sent first. In
                        // both cases the package is then marked WaitforUpgrade.
                        if (AgentController.Current.UpgradeEnabled())
                        {
                            LogManager.Logger.Warning("Some tasks running or contents uploading, the package can not be run immediately.");
                            NotificationService.Instance.NotifyUpgradeWait(package);
                        }

                        AgentController.Current.UpdatePackageStatus(package.ID,PackageStatus.WaitforUpgrade); 
                    }
                
                    break;
                // Actions other than DoNothing and DownloadandUpdate change neither status nor
                // notifications for RSP packages.
                default:

                    break;
            }
        }

        /// <summary>
        /// The action argument is not consulted. Every downloaded B1 package triggers the same
        /// notification.
        /// </summary>
        private void OnB1PackageDownloadCompleted(PackageEntity package, DownloadAction action)
        {
            LogManager.Logger.Info("Send email notification that download finished successfully");
            NotificationService.Instance.NotifyNewUpdateDownloadFinished(package);
        }


        /// <summary>
        /// Logs the exception and sends a failure notification for the package, without changing
        /// any package status here.
        /// </summary>
        private void monitor_DownloadError(object sender, DownloadErrorEventArgs e)
        {
            LogManager.Logger.Error("Download error: ", e.Exception);
            // Send email notification
            NotificationService.Instance.NotifyUpdateDownloadFailed(e.Package);
        }

        /// <summary>
        /// Bytes read and the package part are passed on to AgentController, so progress is tracked
        /// per part.
        /// </summary>
        private void monitor_DownloadProgressChanged(object sender, DownloadProgressEventArgs e)
        {
            LogManager.Logger.Debug("Downloaded size: " + e.BytesRead);
            AgentController.Current.UpdatePackageDownloadProcess(e.Package.ID, e.BytesRead, e.PackagePart);
        }

        /// <summary>
        /// Only writes a log entry and does not stop the monitor, so call Stop first to halt it.
        /// </summary>
        public void Dispose()
        {
            LogManager.Logger.Info("Download manager disposed");
        }
    }
    /// <summary>
    /// Carries the exception, a message and the affected package for a failed download. All three
    /// are fixed at construction and read-only.
    /// </summary>
    public class DownloadErrorEventArgs : EventArgs
    {
        private Exception exception;
        private string message;
        private PackageEntity package;

        public DownloadErrorEventArgs(Exception exception, string message, PackageEntity package)
        {
            this.exception = exception;
            this.message = message;
            this.package = package;
        }

        public Exception Exception
        {
            get { return exception; }
        }

        public string Message
        {
            get { return message; }
        }

        public PackageEntity Package
        {
            get
            {
                return package;
            }
        }
    }
    /// <summary>
    /// Read-only progress snapshot: bytes read so far, total bytes, a message, the package and
    /// which part of it is being downloaded.
    /// </summary>
    public class DownloadProgressEventArgs : EventArgs
    {
        private long totalBytes;
        private long bytesRead;
        private string message;
        private PackageEntity package;
        private int packagePart;
        public DownloadProgressEventArgs(long bytesRead, long totalBytes, string message,PackageEntity package,int part = 0)
        {
            this.totalBytes = totalBytes;
            this.message = message;
            this.bytesRead = bytesRead;
            this.package = package;
            packagePart = part;
        }
        /// <summary>
        /// Chains to the full constructor with an empty message, no package and part 0.
        /// </summary>
        public DownloadProgressEventArgs(long bytesRead, long totalBytes)
            :this(bytesRead,totalBytes,string.Empty,null,0)
        {
        }

        /// <summary>
        /// Chains through the two-value constructor, giving zero bytes read, zero total, an empty
        /// message, no package and part 0.
        /// </summary>
        public DownloadProgressEventArgs()
            : this(0, 0)
        {

        }

        public long BytesRead
        {
            get { return bytesRead; }
        }

        public long TotalBytes
        {
            get { return totalBytes; }
        }

        public string Message
        {
            get { return message; }
        }

        public PackageEntity Package
        {
            get { return package; }
        }

        public int PackagePart
        {
            get { return packagePart; }
        }
    }

    /// <summary>
    /// Carries the finished package. The manager checks its status before acting on it.
    /// </summary>
    public class DownloadCompleteEventArgs : EventArgs
    {
        private PackageEntity package;
        public DownloadCompleteEventArgs(PackageEntity package)
        {
            this.package = package;
        }

        public PackageEntity Package
        {
            get
            {
                return package;
            }
        }
    }
}
