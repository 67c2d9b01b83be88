/*
 * Runs a background loop that polls the agent's package list and silently installs a waiting
 * support package or major release, or failing that a patch level package. UpgradeManager wraps
 * the monitor as an IManager and starts or stops it only in Full mode. Start records the mode so
 * that Stop mirrors it. Once an install has been launched, the monitor's loop returns and polling
 * ends. Installing extracts the package archive into the download folder and runs its setup with
 * "/s", setting status to Upgrading, or to Failed with code 2045 if anything throws.
 */
using System;
using System.IO;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Threading;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    class UpgradeManager : IManager, IDisposable
    {
        ManagerMode mode = ManagerMode.Full;
        UpgradeMonitor monitor = new UpgradeMonitor("Upgrade Monitor");

        /// <summary>
        /// Delegates to the monitor, which fetches the full package list on every read.
        /// </summary>
        public bool UpgradeEnabled
        {
            get { return monitor.UpgradeEnabled; }
        }

        #region IManager Members

        /// <summary>
        /// Any mode other than Full leaves the monitor unstarted, and Stop then skips it too.
        /// Because mode defaults to Full, Stop without a prior Start still calls monitor.Stop.
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            this.mode = mode;
            if (this.mode == ManagerMode.Full)
            {
                monitor.Start();
            }

            LogManager.Logger.Info("Upgrade manager started");
            return true;
        }

        public bool Stop()
        {
            if (mode == ManagerMode.Full)
            {
                monitor.Stop();
            }

            LogManager.Logger.Info("Upgrade manager stopped");
            return true;
        }

        public bool Initialize()
        {
            LogManager.Logger.Info("Upgrade manager initialized");
            return true;
        }

        public void Dispose()
        {
            LogManager.Logger.Info("Upgrade manager disposed");
        }
        #endregion
    }

    public class UpgradeMonitor : Thread
    {
        public UpgradeMonitor(String name) :base(name,true) {}

        /// <summary>
        /// Repeats while Enabled, rechecking it between steps so a stop request ends the loop.
        /// Exceptions are logged and followed by the same WAITTIME pause of 10000 ms, so a failing
        /// query does not spin.
        /// </summary>
        public override void Run()
        {
            while (this.Enabled)
            {
                try
                {
                    if (this.UpgradeEnabled)
                    {
                        System.Collections.Generic.IList<PackageEntity> packages = AgentController.Current.GetAllRSPPackages();

                        PackageEntity spPackage = null;
                        PackageEntity plPackage = null;
                        // When several packages of one kind are waiting, the last one in list
                        // order is kept.
                        foreach (PackageEntity p in packages)
                        {
                            if (!this.Enabled)
                            {
                                return;
                            }
                            if (p.PackageType == PackageType.SupportPackage || p.PackageType == PackageType.MajorRelease)
                            {
                                if (p.PackageStatus == PackageStatus.WaitforUpgrade) spPackage = p;
                            }
                            if (p.PackageType == PackageType.PatchLevel || p.PackageType == PackageType.PatchLevel)
                            {
                                if (p.PackageStatus == PackageStatus.WaitforUpgrade) plPackage = p;
                            }
                        }

                        // The support package is tried first. If it is blocked or absent (false),
                        // the patch is still tried in the same poll; a true from either means
                        // setup was launched and Run returns.
                        if (this.UpgradeSP(spPackage)) return;
                        if (this.UpgradePL(plPackage)) return;
                    }
                    if (!this.Enabled) return;
                    Thread.Sleep(this.WAITTIME);
                }
                catch (Exception e)
                {
                    LogManager.Logger.Error("Failed to upgrade", e);
                    Thread.Sleep(this.WAITTIME);
                }
            }
        }

        readonly int WAITTIME = 10000;

        /// <summary>
        /// Returns true only after InstallPackage has been called; every earlier exit returns
        /// false, so the package is retried on the next poll. A package not newer than the agent is
        /// marked Upgraded instead; for example, equal versions give CompareTo 0, which is &gt;= 0,
        /// so the package is never installed.
        /// </summary>
        private bool UpgradeSP(PackageEntity package)
        {
            if (package == null) return false;
            RSPVersion spVersion = new RSPVersion(package.VersionNumber);
            RSPVersion clientVersion = new RSPVersion(Utility.VersionNumber);
            LogManager.Logger.Info("The latest support package version is: " + package.Version);

            if (clientVersion.CompareTo(spVersion) >= 0)
            {
                LogManager.Logger.Info("The latest support package has been installed.");
                AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Upgraded);
                return false;
            }

            if (package.UpgradeMode != UpgradeMode.AUTO)
            {
                LogManager.Logger.Warning("The package does not support silent upgrade.");
                return false;
            }

            if (!this.PackageFileExist(package))
            {
                LogManager.Logger.Info("Could not find the upgrade file. It maybe removed.");
                this.HandleRemovedPackage(package);
                return false;
            }

            // When the controller's UpgradeEnabled() is true, the log says other work is in
            // progress and the install is deferred. Code 2041 is written only if the package does
            // not already carry it, which avoids rewriting it on every poll.
            if (AgentController.Current.UpgradeEnabled())
            {
                if (package.ErrorCodeInt != 2041)
                    AgentController.Current.UpdatePackageErrorCode(package.ID, String.Format("{0}", 2041));
                LogManager.Logger.Info("Some other tasks are running or contents are in processing, auto upgrade will pause for a while");
                return false;
            }

            this.InstallPackage(package);
            return true;
        }

        /// <summary>
        /// Follows the same gates as UpgradeSP plus one more: the patch installs only when
        /// ValidateVersion reports Equal for the agent and patch versions, which the log ties to
        /// the service pack already being applied. A non-AUTO patch exits here without any log
        /// message.
        /// </summary>
        private bool UpgradePL(PackageEntity package)
        {
            if (package == null) return false;
            RSPVersion curVersion = new RSPVersion(package.VersionNumber);
            RSPVersion clientVersion = new RSPVersion(Utility.VersionNumber);
            LogManager.Logger.Info("The latest patch level is:" + package.Version);
            //if the latest patch is installed, then quit
            if (clientVersion.CompareTo(curVersion) >= 0)
            {
                LogManager.Logger.Info("The latest patch level has been installed.");
                AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Upgraded);
                return false;
            }

            if (VersionCheckUtility.ValidateVersion(clientVersion, curVersion) != VersionCompareResult.Equal)
            {
                LogManager.Logger.Info("The latest service pack has not been applied, the patch package can not be started");
                return false;
            }

            if (package.UpgradeMode != UpgradeMode.AUTO) return false;

            if (!this.PackageFileExist(package))
            {
                LogManager.Logger.Info("Could not find the upgrade file. It maybe removed.");
                this.HandleRemovedPackage(package);
                return false;
            }

            if (AgentController.Current.UpgradeEnabled())
            {
                if (package.ErrorCodeInt != 2041)
                    AgentController.Current.UpdatePackageErrorCode(package.ID, String.Format("{0}", 2041));
                LogManager.Logger.Info("Some other tasks are running or contents are in processing, auto upgrade will pause for a while");
                return false;
            }

            this.InstallPackage(package);
            return true;
        }

        /// <summary>
        /// Takes the archive path from GetPackageFileName(package, 0) and extracts it into a
        /// DownloadPath subfolder named after the file without its extension, for example archive
        /// "p.zip" goes into DownloadPath\p. Status becomes Upgrading after extraction succeeds and
        /// before setup is launched.
        /// </summary>
        private void InstallPackage(PackageEntity patchPackage)
        {
            try
            {
                ZipWrapper wrapper = new ZipWrapper();
                string fileName = AgentController.Current.GetPackageFileName(patchPackage, 0);

                string diskFolder = Path.Combine(AgentController.Current.DownloadConfig.DownloadPath, Path.GetFileNameWithoutExtension(fileName));

                LogManager.Logger.Info(string.Format("Extract the upgrade file to: {0}", diskFolder));
                wrapper.ExtractFile(fileName, diskFolder, true);

                LogManager.Logger.Info("Start patch level upgrade: " + patchPackage.VersionNumber);
                AgentController.Current.UpdatePackageStatus(patchPackage.ID, PackageStatus.Upgrading);
                string installFile = Path.Combine(diskFolder, "setup.exe");

                // Starts setup.exe from the extracted folder with the "/s" argument.
                SystemInvoker.ExecuteCommandWithSheel(installFile, "/s");
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to decompress the package", e);
                AgentController.Current.UpdatePackageErrorCode(patchPackage.ID, 2045.ToString());
                AgentController.Current.UpdatePackageStatus(patchPackage.ID, PackageStatus.Failed);
            }
        }

        /// <summary>
        /// True if any RSP-category package is waiting for upgrade. Run checks this on every poll,
        /// and it is separate from the controller's UpgradeEnabled(), which defers installs.
        /// </summary>
        public Boolean UpgradeEnabled
        {
            get
            {
                System.Collections.Generic.IList<PackageEntity> packages = AgentController.Current.GetAllRSPPackages();
                foreach (PackageEntity p in packages)
                {
                    if (p.PackageCategory == PackageCategory.RSP && p.PackageStatus == PackageStatus.WaitforUpgrade) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Checks the same index-0 file path that InstallPackage extracts.
        /// </summary>
        private Boolean PackageFileExist(PackageEntity package)
        {
            return File.Exists(AgentController.Current.GetPackageFileName(package, 0));
        }

        /// <summary>
        /// Resets a package whose file is missing according to the configured RSPAction: DoNothing
        /// sets WaitforApprove, while DownloadandUpdate and SendNotification both set Downloading.
        /// Any other action leaves the status unchanged. Always returns true, and callers ignore
        /// the result.
        /// </summary>
        private Boolean HandleRemovedPackage(PackageEntity package)
        {
            DownloadConfig downloadConfig = AgentController.Current.DownloadConfig;
            if (downloadConfig.RSPAction == DownloadAction.DoNothing)
            {
                AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.WaitforApprove);
            }
            else if (downloadConfig.RSPAction == DownloadAction.DownloadandUpdate)
            {
                AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Downloading);
            }
            else if (downloadConfig.RSPAction == DownloadAction.SendNotification)
            {
                AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Downloading);
            }
            return true;
        }
    }
}
