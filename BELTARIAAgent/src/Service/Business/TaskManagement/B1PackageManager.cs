using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Service.Business;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Common.Utilities;
using System.Data.SqlTypes;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary> B1 package manager</summary>
    class B1PackageManager : AbstractPackageManager
    {
        #region Protected Methods

        protected override void InitAllPackages()
        {
            RefreshB1Packages();
        }
        #endregion

        #region Override methods
        
        protected override bool IsCancellationSupported(PackageEntity spPackage)
        {
            return false;
        }

        protected override bool IsPackageCancellable(PackageEntity oldPackage, PackageEntity newPackage)
        {
            //there should be no cancellation triggered on B1 package
            return false;
        }

        protected override IList<PackageEntity> LoadPackages(PackageProvider provider)
        {
            return provider.GetAllB1Packages();
        }

        public override bool SendNotification(PackageEntity package, bool ignorePMRSettings)
        {
            //notification should only work on main pipe
            if (this.mode != ManagerMode.Full)
                return false;

            //current action is: Send Notification, Pretest and Download, Pretest and Notification
            var action = AgentController.Current.DownloadConfig;
            if (action == null)
            {
                return false;
            }

            //ignore for PMR
            if (AgentController.Current.ChannelConfig.SapChannel.EnablePMR && ignorePMRSettings == false)
            {
                LogManager.Logger.Info("Remote management is ON: skipping default action on B1 software update");
                return false;
            }

            //Ignore packages already notified.
            if (package.PackageStatus == PackageStatus.WaitforApproveNotified)
                return false;

            switch (package.PackageCategory)
            {
                case PackageCategory.B1:
                    switch (action.B1Action)
                    {
                        case DownloadAction.SendNotification:
                        case DownloadAction.PretestAndNotification:
                            LogManager.Logger.Info("Current configuration is Send Notification, just send email notification");
                            NotificationService.Instance.NotifyNewUpdateFound(package);
                            break;

                        case DownloadAction.PretestAndDownload:
                            NotificationService.Instance.NotifyNewUpdateFound(package);
                            // A formal package is downloaded only if no pretest package with the
                            // same task GUID exists. This prevents a second download for the same
                            // task.
                            PackageEntity existPretestPack = AgentController.Current.GetAllPretestPackages().FirstOrDefault(it => it.TaskGUID == package.TaskGUID);
                            if(existPretestPack == null)
                            {
                                AgentController.Current.StartPackageDownload(package.ID);
                            }
                            break;
                    }
                    break;
                // Pretest packages are never e-mailed. They are downloaded only under the two
                // Pretest actions.
                case PackageCategory.B1Pretest:
                    var b1Action = action.B1Action;
                    if (b1Action == DownloadAction.PretestAndNotification || b1Action == DownloadAction.PretestAndDownload)
                    {
                        LogManager.Logger.Info("Current configuration is PretestAndNotification or PretestAndDownload, start downloading pretest package...");
                        AgentController.Current.StartPackageDownload(package.ID);
                    }
                    break;
            }

            //update status
            UpdatePackageStatus(package, PackageStatus.WaitforApproveNotified);
            return true;
        }

        public override List<PackageInfoObject> HandlePatchDownloadTasks(IEnumerable<PackageTask> taskList)
        { 
            var result = new List<PackageInfoObject>();

            // handle retrieved packages one by one
            if (taskList == null)
                return result;

            var handledPackage = new List<PackageEntity>();

            foreach (var task in taskList)
            {
                // A task with no steps cannot produce a support package, so the whole batch is
                // aborted, not skipped. Packages built from earlier tasks in the list have already
                // been handled by then.
                if (task == null || task.Steps == null || task.Steps.Count < 1)
                    throw new RemoteException(ErrorCodes.InvalidTaskXml);

                // generate Support package from step 1
                var spPackage = CreatePackage(task, task.Steps[0]);
                // Step 1 always produces the support package. A patch package is produced only
                // when a second step exists.
                spPackage.IsSupportPackage = true;
                handledPackage.Add(spPackage);

                // generate patch package from step 2, and then add other parts
                PackageEntity plPackage = null;

                if (task.Steps.Count > 1)
                {
                    plPackage = CreatePackage(task, task.Steps[1]);

                    // Parts are attached only when there are three or more steps. With exactly two
                    // steps, the patch package has no parts and rests on step 2 alone.
                    if (task.Steps.Count > 2)
                    {
                        PackagePartEntity part;
                        // Parts start at step index 1, so the step that built the patch package is
                        // also its first part. Each part gets the step index plus the index minus
                        // one; with 4 steps the parts are (1,0), (2,1) and (3,2).
                        for (int i = 1; i < task.Steps.Count; i++)
                        {
                            part = CreatePackagePart(task.Steps[i], i, i - 1);
                            plPackage.PackageParts.Add(part);
                        }
                    }
                    plPackage.IsSupportPackage = false;
                    handledPackage.Add(plPackage);
                }

                // save to DB and trigger notification
                result.AddRange(HandleRetrievedPackage(spPackage, plPackage));
            }
            return result;
        }

        /// <summary>
        /// Check whether the local package is contained in the packages retrieved from backend
        /// </summary>
        private bool SearchFromBackendPackageList(List<PackageEntity> retrievedPackages, PackageEntity localPackage)
        {
            if (retrievedPackages == null || localPackage == null)
                return false;
            foreach (var currentRetrievedPackage in retrievedPackages)
            {
                // Packages are matched by FastKey alone.
                if (localPackage.FastKey == currentRetrievedPackage.FastKey)
                    return true;
            }

            return false;
        }
        
        protected override List<PackageInfoObject> HandleRetrievedPackage(PackageEntity spPackage, PackageEntity plPackage)
        {
            var result = new List<PackageInfoObject>();
            
            HandlePackage(spPackage, result);
            HandlePackage(plPackage, result);

			return result;
        }

        void HandlePackage(PackageEntity package, List<PackageInfoObject> result)
        {
			// A null or invalid package, such as a missing patch package, is ignored.
			if (package == null || !package.Valid)
				return;

            //update if there is existing records in local downloaded package list
            var exist = this.GetPackageByVersion(package.VersionNumber, package.PackageCategory);
            if (exist != null)
            {
				package.ID = exist.ID;
				this.UpdatePackage(exist, package);

                //clone new information & set to wait for approve, then trigger notification
                if (exist.PackageStatus != PackageStatus.Upgraded)
                {
                    LogManager.Logger.Warning(string.Format("B1 package {0} version {1} already be updated.", exist.TaskGUID, exist.Version));
					return;
                }
                else
                {
                    this.UpdatePackageStatus(exist, PackageStatus.WaitforApprove);
                    LogManager.Logger.Warning(string.Format("B1 package {0} found in local list, it will be updated and reset to 'WaitForApprove'.", package.VersionNumber));
                }
            }
            else
            {
				// Only newly added packages go into the result. Updated ones are saved but not
				// reported.
				result.Add(new PackageInfoObject(package, AddNewPackage(package, true)));
            }

            this.SendNotification(package, false);
        }

        public void DoDefaultAction(PackageEntity package)
        {
            // This bypasses only the remote management check. The mode, configuration and
            // already-notified checks still apply.
            SendNotification(package, true);
        }


        /// <summary>
        /// Check if installed B1 is obsolete. Send notification if yes
        /// </summary>
        /// <returns>true: no obsolete package; false: there is obsolete package or no package found</returns>
        protected override bool CheckPackageObsolete(PackageEntity spPackage, PackageEntity plPackage)
        {
            var aPackage = spPackage;

            // The patch package takes precedence over the support package when both exist.
            if (plPackage != null)
                aPackage = plPackage;
            

            if (aPackage == null)
            {
                LogManager.Logger.Info("No valid packages retrieved from package.");
                return false;
            }
            // skip already checked
            if (aPackage.Valid)
                return true;

            // obsolete detected, do not process anymore
            var installedVersion = this.CurrentVersion;
            if (installedVersion != null && installedVersion.CompareTo(aPackage.VersionNumber) > 0)
            {
                LogManager.Logger.Info("Installed B1 is obsolete");
                NotificationService.Instance.NotifyInstalledPackageObsolete(aPackage);
                return false;
            }

            return true;
        }

        #endregion
        #region Private fields and methods
        DateTime currentVersionTimestamp = DateTime.Now;
        string currentVersion = null;
        protected override string CurrentVersion
        {
            get 
            {
                // try to get latest every 1 minutes since B1 version might have been updated
                if(currentVersion == null
                    || currentVersionTimestamp.AddMinutes(1) < DateTime.Now)
                {
                    // Note: 
                    // The "current" version might not be accurate if the patch is just installed and server is kept running
                    // can recheck current version before the "next" package is downloaded.
                    currentVersion = RSPBizUtilities.GetBaseB1Version();
                    currentVersionTimestamp = DateTime.Now;
                }

                return currentVersion;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Refresh installed B1 packages with actual B1 version
        /// </summary>
        public void RefreshB1Packages()
        {
            IList<PackageEntity> packages;

            // get all packages
            using (var provider = new PackageProvider())
            {
                packages = provider.GetAllB1Packages();
            }

            // set all packages to installed state 
            if (string.IsNullOrEmpty(CurrentVersion))
            {
                foreach (var pkg in packages)
                {
                    if (pkg.PackageStatus != PackageStatus.Upgraded)
                        this.UpdatePackageStatus(pkg, PackageStatus.Upgraded);
                }
                AddPackages(packages);
            }
            else
            {
                // semantic version comparison.
                var currentVar = CurrentVersion.Split('.');
                // The version must have exactly two dot-separated parts. Otherwise the method
                // returns without changing any status and without filling the cache.
                if (currentVar.Length != 2)
                    return;

                // update state
                foreach (var pkg in packages)
                {
                    // Only the part before the dot is compared, and the comparison is numeric
                    // when both values are whole numbers. A package above the installed base is
                    // reopened for approval only if it was marked Installed. Every other package
                    // is forced to Installed.
                    if (RSPBizUtilities.CompareVersionNumbers(pkg.VersionNumber, currentVar[0]) > 0)
                    {
                        if( pkg.PackageStatus == PackageStatus.Upgraded )
                        {
                            pkg.Valid = true;
                            pkg.PackageStatus = PackageStatus.WaitforApprove;

                            // The package is saved with a separate provider because the first
                            // provider was disposed after loading.
                            using (var provider = new PackageProvider())
                            {
                                provider.Save(pkg, false);
                            }
                            this.FirePackageChangedEvent(pkg, RSPCallBackOperation.Add);
                        }
                    }
                    else
                    {
                        if (pkg.PackageStatus != PackageStatus.Upgraded)
                            this.UpdatePackageStatus(pkg, PackageStatus.Upgraded);
                    }
                }
                // add packages into cache
                AddPackages(packages);
            }
        }


        #endregion

    }


    #region Helper class
    #region PackageTask
    /// <summary>
    /// Describe a package task
    /// </summary>
    public class PackageTask : TaskEntity
    {
        private bool isGeneric;

        /// <summary>
        /// Check whether this is Generic Package
        /// </summary>
        public bool IsGeneric
        {
            get { return this.isGeneric; }
        }

        public PackageTask(TaskEntity task, bool isGenericPkg)
            : base(task)
        {
            isGeneric = isGenericPkg;
        }
    }
    #endregion

    #region CacheContainer
    class CacheContainer
    {
        public CacheContainer()
        {
        }

        private bool lastUpdateSuccess = false;

        private DateTime lastUpdateTime = DateTime.Now;

        /// <summary>
        /// Indicator for up to date status of the cache.
        /// </summary>
        protected bool UpToDate
        {
            get { return lastUpdateSuccess; }
        }

        /// <summary>
        /// Set if the last update operation succeeded or not.
        /// </summary>
        public bool LastUpdateSuccess
        {
            set
            {
                lastUpdateSuccess = value;
                // The timestamp moves forward only on success, so a failed update keeps the time
                // of the last good one.
                if (lastUpdateSuccess)
                {
                    lastUpdateTime = DateTime.Now;
                }
            }
            get
            {
                return lastUpdateSuccess;
            }
        }
    }
    #endregion
    #endregion

}
