using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    class RSPPackageManager : AbstractPackageManager
    {
        /// <summary>
        /// The key is a constant, so it is already fixed when this static condition is built, even
        /// though it is declared on the next line. The condition selects the single property row
        /// that holds the emergency flag.
        /// </summary>
        private static readonly string EMERGENCY_MODE_SCRIPT_CONDITION = string.Format("WHERE \"PropertyName\" = '{0}'", EMERGENCY_MODE_KEY);
        private const string EMERGENCY_MODE_KEY = "EmergencyMode";

        #region init installed packages , should be called at startup

        /// <summary>
        /// Runs once at startup. Every stored package older than the installed build becomes
        /// Invalid, and a package of the same version is settled as Completion. Newer ones are left
        /// for the backend check.
        /// </summary>
        protected override void InitAllPackages()
        {
            //Init packages of existing
            foreach (var package in Packages)
            {
                //Check current package first
                LogManager.Logger.Info(string.Format("Process package: {0}, Status: {1}", package.VersionNumber, package.PackageStatus.ToString()));
                // A positive result means the installed build is newer than the stored package.
                var versionCompareResult = Utility.Version.CompareTo(package.VersionNumber);
                if (versionCompareResult > 0)//The newer package installed, mark this older package as canceled
                {
                    LogManager.Logger.Info("RSP package version " + package.Version + " is invalid because the new version installed.");
                    AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Invalid);
                }
                else if (versionCompareResult == 0)//It's the same version
                {
                    // WaitForAPPInform at the installed version means the silent installer
                    // finished, so the success mail is sent only in this case.
                    if (package.PackageStatus == PackageStatus.WaitforApproveNotified)//It's silent install mode, and the installer has inform service the result, let's set the package as installed
                    {
                        LogManager.Logger.Info("RSP package version " + package.Version + " has been already silently installed.");
                        AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Downloaded);
                        LogManager.Logger.Info("Start send upgrade successfully email notification");
                        NotificationService.Instance.NotifyUpgradeSuccessfully(package);
                    }
                    //The operation on Completion and Invalid already implemented
                    else if (package.PackageStatus != PackageStatus.Downloaded && package.PackageStatus != PackageStatus.Invalid)//For other status, we think it's installed
                    {
                        LogManager.Logger.Warning(string.Format("RSP package {0} is already upgraded/installed", package.Version));
                        AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Downloaded);
                    }
                }
                //versionCompareResult < 0 will be check in the following
            }
            //Check current package
            InitializeCurrentPackage();
        }

        //Make sure that RSP package for current installation is exist
        private void InitializeCurrentPackage()
        {
            // The SP entry is always ensured. The PL entry is added only when the patch level is
            // above zero, so a plain service-pack install produces exactly one entry.
            RSPVersion version = new RSPVersion(CurrentVersion);
            RSPVersion spVersion = version.CurrentServicePack;
            //SP package should always exist
            LogManager.Logger.Info("Add RSP package for current installation if necessary");
            AddPackage(spVersion);
            //Add PL package if necessary
            if (version.PatchLevel > 0)//PL greater than 0, a different PL package exist
                AddPackage(version);
        }

        //Add package to local list, if same package already exist, do nothing
        private void AddPackage(RSPVersion version)
        {
            // Lookup is by version string, so calling this again for an existing version adds
            // nothing.
            var package = GetPackageByVersion(version.Value.ToString());
            if (package != null)
                return;
            package = new PackageEntity();
            package.Version = Utility.FormatVersion(version.Value);
            package.VersionNumber = version.Value.ToString();
            package.Component = "RSP";
            package.Description = "Remote support platform";
            package.PackageCategory = PackageCategory.RSP;
            //Package of current installation, mark it as installed
            package.PackageStatus = PackageStatus.Downloaded;
            package.PackageType = version.PatchLevel > 0 ? PackageType.PatchLevel : PackageType.SupportPackage;
            package.TaskGUID = "System";
            AddNewPackage(package, false);
        }
        #endregion

        protected override string CurrentVersion
        {
            get { return Utility.Version; }
        }

        protected override IList<PackageEntity> LoadPackages(PackageProvider provider)
        {
            return provider.GetAllRSPPackages();
        }

        /// <summary>
        /// RSP packages are never cancelled by the base class, whatever IsPackageCancellable
        /// returns.
        /// </summary>
        protected override bool IsCancellationSupported(PackageEntity spPackage)
        {
            //All RSP package does not support cancellation
            return false;
        }

        protected override bool IsPackageCancellable(PackageEntity oldPackage, PackageEntity newPackage)
        {
            RSPVersion newVersion = new RSPVersion(newPackage.VersionNumber);
            RSPVersion oldVersion = new RSPVersion(oldPackage.VersionNumber);
            // An older package counts as replaceable by any newer one.
            return oldVersion.CompareTo(newVersion) < 0;
        }

        #region Package notification
        /// <summary>
        /// Notifies the user about the new package or starts its download, depending on the download settings
        /// </summary>
        /// <param name="package">Package to be downloaded</param>
        public override bool SendNotification(PackageEntity package, bool ignorePMRSettings)
        {
            // Outside Full mode nothing is sent and false is returned, so callers can tell that
            // the user was not informed.
            if (this.mode != ManagerMode.Full)
                return false;

            DownloadConfig config = AgentController.Current.DownloadConfig;

            // Any other download action falls through without doing anything, but true is still
            // returned.
            switch (config.RSPAction)
            {
                case DownloadAction.SendNotification:
                    NotificationService.Instance.NotifyNewUpdateFound(package);
                    break;

                case DownloadAction.DownloadandSendNotification:
                case DownloadAction.DownloadandUpdate:
                    {
                        AgentController.Current.StartPackageDownload(package.ID);
                        break;
                    }
            }
            return true;
        }
        #endregion
        #region Package update

        /// <summary>
        /// Update package
        /// </summary>
        /// <param name="taskList">Package tasks</param>
        /// <returns>If have new updated</returns>
        public override List<PackageInfoObject> HandlePatchDownloadTasks(IEnumerable<PackageTask> taskList)
        {
            // This stays true only if every task comes from DC. An empty task list leaves it true.
            bool packageFromDC = true;
            List<PackageEntity> retrievedPackages = new List<PackageEntity>();
            foreach (var task in taskList)
            {
                packageFromDC = packageFromDC && task.Source == TaskSourceType.Backend;
                // Every task needs at least the SP step. A task without steps aborts the whole
                // batch, including tasks that were already processed.
                if (task.Steps == null || task.Steps.Count < 1)
                    throw new RemoteException(RemoteExceptionCode.PackageAssignError);
                //The first step stands for SP and the second step presents patch level package, if exist
                var servicePackPackage = CreatePackage(task, task.Steps[0]);
                PackageEntity patchLevelPackage = null;
                if (task.Steps.Count > 1)
                {
                    patchLevelPackage = CreatePackage(task, task.Steps[1]);
                }
                // A package the backend marks invalid is still kept when it matches the installed
                // version, so the current installation keeps a reference package.
                if (servicePackPackage.Valid || Utility.Version.CompareTo(servicePackPackage.VersionNumber) == 0)
                    retrievedPackages.Add(servicePackPackage);
                if (patchLevelPackage != null)
                {
                    if (patchLevelPackage.Valid || Utility.Version.CompareTo(patchLevelPackage.VersionNumber) == 0)
                        retrievedPackages.Add(patchLevelPackage);
                }
            }
            PackageEntity spPackage = null, plPackage = null;
            //Search "Support" package with valid
            foreach (var package in retrievedPackages)
            {
                if (IsSupportPackage(package))
                {
                    // The comparison is an ordinal string compare of the version numbers, not an
                    // RSPVersion compare. On equal versions the later package in the list wins
                    // because of the >= test.
                    if (spPackage == null || package.VersionNumber.CompareTo(spPackage.VersionNumber) >= 0)
                        spPackage = package;
                }
                else
                {
                    if (plPackage == null || package.VersionNumber.CompareTo(plPackage.VersionNumber) >= 0)
                        plPackage = package;
                }
            }
            //Both SP and PL found, drop the PL if it doesn't belong to the SP
            if (spPackage != null && plPackage != null)
            {
                //Handle this case
                var result = VersionCheckUtility.ValidateVersion(new RSPVersion(spPackage.VersionNumber), new RSPVersion(plPackage.VersionNumber));
                // Only a PL that ValidateVersion reports as belonging to the chosen SP survives.
                // Lower or Higher means it belongs to a different service pack.
                if (result == VersionCompareResult.Lower || result == VersionCompareResult.Higher)//The retrieved SP is not valid
                    plPackage = null;
            }
            if (spPackage != null)
                LogManager.Logger.Info(string.Format("Support package {0} found", spPackage.VersionNumber));
            else
                LogManager.Logger.Warning("No support package found for current RSP installation");
            if (plPackage != null)
                LogManager.Logger.Info(string.Format("Patch level package {0} found", plPackage.VersionNumber));
            else
                LogManager.Logger.Warning("No patch level package found for current RSP installation");
            //No valid package found and the package is not from DC, cannot handle it
            if (!packageFromDC && spPackage == null && plPackage == null)
            {
                LogManager.Logger.Warning("Invalid package, cannot import it, check with the base version list");
                return new List<PackageInfoObject>();
            }
            return HandleRetrievedPackage(spPackage, plPackage);
        }

        /// <summary>
        /// The order matters. Obsolescence is checked against the server answer before anything
        /// changes, then newer local packages are invalidated, and only then are the SP and PL
        /// merged in. If the steps were swapped, a package just added by HandleSP or HandlePL could
        /// be invalidated in the same pass.
        /// </summary>
        protected override List<PackageInfoObject> HandleRetrievedPackage(PackageEntity spPackage, PackageEntity plPackage)
        {
            var updatedPackage = new List<PackageInfoObject>();
            //Check if RSP is overtime installed
            CheckPackageObsolete(spPackage, plPackage);
            //Check if validate RSP packages, if there is any, invalidate them
            CheckValidateRSPPackages(spPackage, plPackage);
            //Handle Support package
            HandleSP(spPackage, updatedPackage);
            //Handle patch level package
            HandlePL(plPackage, updatedPackage);
            return updatedPackage;
        }

        /// <summary>Check if the RSP is installed overtime, means that there is no SP or PL returned from server matches current RSP</summary>
        /// <returns>False if obsolete, otherwise True</returns>
        protected override bool CheckPackageObsolete(PackageEntity spPackage, PackageEntity plPackage)
        {
            //At least one package retrieved
            var src = spPackage;
            if (plPackage != null)
                src = plPackage;
            if (src == null)
            {
                LogManager.Logger.Info("No valid packages retrieved from package.");
                return true;
            }
            // The installation counts as obsolete only when the chosen package is not valid and
            // the installed version is newer than it.
            if (src.Valid || Utility.Version.CompareTo(src.VersionNumber) <= 0)
                return true;
            LogManager.Logger.Info("Installed RSP is obsolete");
            NotificationService.Instance.NotifyInstalledPackageObsolete(src);
            return false;
        }

        private void HandlePL(PackageEntity plPackage, List<PackageInfoObject> result)
        {
            //No PL retrieved, return
            if (plPackage == null)
                return;
            var localPackage = GetPackageByVersion(plPackage.VersionNumber);
            if (localPackage != null)//Found the package in local list, update the operation status and return
            {
                UpdatePackage(localPackage, plPackage);//Update PL description
                // An invalid local copy of a version other than the installed one is offered again
                // for approval. The installed version stays as it is.
                if (localPackage.PackageStatus == PackageStatus.Invalid && localPackage.VersionNumber != Utility.VersionNumber.ToString())//If it's invalid, and not the same version with current installed one, mark it as wait for approve again
                {
                    // Copies the local ID onto the retrieved entity so later calls refer to the
                    // stored row.
                    plPackage.ID = localPackage.ID;
                    //Change status to wait for approve, and let user decide if download it again
                    UpdatePackageStatus(localPackage, PackageStatus.WaitforApprove);
                    LogManager.Logger.Warning(string.Format("PL package {0} found in local list, it will be updated and reset to 'WaitForApprove'.", plPackage.VersionNumber));
                }
                else
                    LogManager.Logger.Warning(string.Format("PL package {0} is updated.", localPackage.VersionNumber));
                return;
            }

            //Not found in local list, update append it
            LogManager.Logger.Info(string.Format("PL package {0} is new.", plPackage.VersionNumber));

            //Update status of local package
            foreach (var package in Packages)
            {
                //Skip SP package
                if (package.PackageType != PackageType.PatchLevel && package.PackageType != PackageType.Hotfix)
                    continue;
                var compareResult = VersionCheckUtility.ValidateVersion(new RSPVersion(package.VersionNumber), new RSPVersion(plPackage.VersionNumber));
                // Valid means the local package belongs to the same service pack as the new PL.
                // Packages from other service packs are skipped.
                if (compareResult != VersionCompareResult.Equal)//Not the same version
                    continue;
                if (package.VersionNumber.CompareTo(plPackage.VersionNumber) < 0)//Old version, update it
                    InvalidateLocalPackage(package);
            }
            LogManager.Logger.Info(string.Format("PL package {0} not found in local list, check it's version with current installed package", plPackage.VersionNumber));

            RSPVersion currentInstalled = new RSPVersion(Utility.VersionNumber);
            RSPVersion newPackage = new RSPVersion(plPackage.VersionNumber);
            // The new PL is stored and announced only when it is newer than the installed build.
            // An older one gets no entry in the local list.
            if (currentInstalled.CompareTo(newPackage) < 0)
            {
                //Only check the version, the name and category may be changed
                result.Add(new PackageInfoObject(plPackage, AddNewPackage(plPackage, false)));
                //Send notification
                SendNotification(plPackage, false);
            }
        }

        private void HandleSP(PackageEntity spPackage, List<PackageInfoObject> result)
        {
            if (spPackage == null)
                return;
            var localPackage = GetPackageByVersion(spPackage.VersionNumber);
            if (localPackage != null)//Found the package in local list, update the operation status and return
            {
                UpdatePackage(localPackage, spPackage);
                if (localPackage.PackageStatus == PackageStatus.Invalid && localPackage.VersionNumber != Utility.VersionNumber.ToString())//If it's invalid, and not the same version with current installed one, mark it as wait for approve again
                {
                    spPackage.ID = localPackage.ID;
                    //Change status to wait for approve, and let user decide if download it again
                    UpdatePackageStatus(localPackage, PackageStatus.WaitforApprove);
                    LogManager.Logger.Warning(string.Format("SP package {0} found in local list, it will be updated and reset to 'WaitForApprove'.", spPackage.VersionNumber));
                }
                else
                    LogManager.Logger.Warning(string.Format("SP package {0} is updated.", localPackage.VersionNumber));
                return;
            }
            //Not found in local list, update append it
            LogManager.Logger.Info(string.Format("Invalidating SP packages whose version is higher than {0}...", spPackage.VersionNumber));
            //If the retrieved SP version is less than any local package currently, we think those packages are invalid
            foreach (var package in Packages)
            {
                // Despite the log text, these are local packages whose version string sorts lower
                // than the new SP, compared as ordinal strings. This includes PL packages of
                // earlier service packs.
                if (package.VersionNumber.CompareTo(spPackage.VersionNumber) < 0)
                {
                    //Update status of local package
                    InvalidateLocalPackage(package);
                }
            }

            LogManager.Logger.Info(string.Format("Checking new SP package {0} with current installed RSP version...", spPackage.VersionNumber));
            RSPVersion currentInstalled = new RSPVersion(Utility.VersionNumber);
            RSPVersion newPackage = new RSPVersion(spPackage.VersionNumber);
            if (currentInstalled.CompareTo(newPackage) < 0)
            {
                //Only check the version, the name and category may be changed
                result.Add(new PackageInfoObject(spPackage, AddNewPackage(spPackage, false)));
                //Send notification
                SendNotification(spPackage, false);
            }
        }

        private void InvalidateLocalPackage(PackageEntity package)
        {
            // In notify-only mode, packages that are downloaded, downloading or waiting to install
            // are left untouched so the user keeps control over them. In every other case they are
            // rejected and invalidated below.
            if (AgentController.Current.DownloadConfig.RSPAction == DownloadAction.SendNotification &
                //Inbox
                (package.PackageStatus == PackageStatus.Downloading ||
                  package.PackageStatus == PackageStatus.Downloading ||
                  package.PackageStatus == PackageStatus.Downloaded ||
                  package.PackageStatus == PackageStatus.Failed ||
                  package.PackageStatus == PackageStatus.Rejected ||
                  //Ready to install
                  package.PackageStatus == PackageStatus.WaitforApproveNotified ||
                  //Finished
                  package.PackageStatus == PackageStatus.WaitforApproveNotified))
            //Send notification and let user decide
            {
                LogManager.Logger.Info("RSP download action is send notification, the downloaded package will not be impacted.");
            }
            else
            {
                //In some status, the mission will be deleted if the corresponding file is existed
                if (package.PackageStatus == PackageStatus.Downloading ||
                  package.PackageStatus == PackageStatus.Downloading ||
                  package.PackageStatus == PackageStatus.Downloaded ||
                  package.PackageStatus == PackageStatus.Failed ||
                  package.PackageStatus == PackageStatus.Rejected ||
                  package.PackageStatus == PackageStatus.WaitforApproveNotified ||
                  package.PackageStatus == PackageStatus.WaitforApproveNotified)
                {
                    LogManager.Logger.Info(string.Format("Reject downloaded file for package {0}", package.VersionNumber));
                    //Reject downloaded file with NORMAL mode
                    RejectPackageDownload(package);
                }
                LogManager.Logger.Info(string.Format("Invalidate package {0}, because a newer package arrived", package.VersionNumber));
                //Update status
                UpdatePackageStatus(package, PackageStatus.Invalid);
            }
        }

        /// <summary>
        /// Any local package newer than the retrieved version is treated as withdrawn by the
        /// backend. When both SP and PL were retrieved, the PL version wins as the reference
        /// because it is assigned last. For example, with SP 5.1 and PL 5.1.2, a local 5.1.3 is
        /// collected and 5.1.2 is kept.
        /// </summary>
        private bool CheckValidateRSPPackages(PackageEntity spPackage, PackageEntity plPackage)
        {
            IList<PackageEntity> toBeInvalidatedPackages = null;
            // With nothing retrieved, the whole local list is passed on as it stands, including
            // the package of the current installation.
            if (spPackage == null && plPackage == null)//No package retrieved at all, mark all package as invalid
            {
                LogManager.Logger.Warning("No package retrieved from backend, all local packages will be set to invalid");
                toBeInvalidatedPackages = this.Packages;
            }
            else//Find all local packages which version is higher than retrieved packages
            {
                RSPVersion retrievedVersion = null;
                if (spPackage != null)
                    retrievedVersion = new RSPVersion(spPackage.VersionNumber);
                if (plPackage != null)
                    retrievedVersion = new RSPVersion(plPackage.VersionNumber);
                toBeInvalidatedPackages = new List<PackageEntity>();
                foreach (var localPackage in this.Packages)
                {
                    RSPVersion localPackageVersion = new RSPVersion(localPackage.VersionNumber);
                    // Equal or older versions are kept. Only strictly newer local packages are
                    // collected.
                    if (localPackageVersion.CompareTo(retrievedVersion) <= 0)
                        continue;
                    LogManager.Logger.Warning(string.Format("The local package {0} is invalid", localPackage.Version));
                    toBeInvalidatedPackages.Add(localPackage);
                }
            }
            if (toBeInvalidatedPackages.Count > 0)
            {
                LogManager.Logger.Warning("Invalid packages found");
                HandleInvalidPackages(toBeInvalidatedPackages);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Invalidates each listed package until it reaches one marked Completion, which is the
        /// installed build. The loop stops there, so any packages after the installed one in the
        /// list keep their current status. The result is always true.
        /// </summary>
        private bool HandleInvalidPackages(IList<PackageEntity> toBeInvalidatedPackages)
        {
            foreach (var localPackage in toBeInvalidatedPackages)
            {
                // An installed package cannot be marked invalid like the others, so the loop
                // ends here. A downloaded update that is not installed yet
                // has the same status, so emergency mode is entered afterwards only when the
                // installed build itself is among the withdrawn packages.
                if (localPackage.PackageStatus == PackageStatus.Downloaded)//Installed
                {
                    LogManager.Logger.Info("Invalid package was installed, RSP will go to emergency mode");
                    break;//If the installed package found, we don't need to continue updating status of other packages
                }
                else
                {
                    // The status is changed first and then compared again, so the notification
                    // below only fires if the changed status still matches one of the listed
                    // download states.
                    UpdatePackageStatus(localPackage, PackageStatus.Invalid);
                    if (localPackage.PackageStatus == PackageStatus.WaitforApproveNotified ||
                        localPackage.PackageStatus == PackageStatus.Downloading ||
                        localPackage.PackageStatus == PackageStatus.Downloading ||
                        localPackage.PackageStatus == PackageStatus.Downloaded)
                        NotificationService.Instance.NotifyDownloadedUpdateRemoved(localPackage);
                }
            }
            PackageEntity installedPackage = toBeInvalidatedPackages.FirstOrDefault(p => p.VersionNumber == Utility.Version);
            if (installedPackage != null)
                SwithIntoEmergencyMode(installedPackage);
            return true;
        }

        /// <summary>
        /// Sets the persisted flag before stopping and exiting, so the next start can see that a
        /// valid update is required.
        /// </summary>
        private void SwithIntoEmergencyMode(PackageEntity package)
        {
            LogManager.Logger.Warning("Switch RSP into EMERGENCY mode");
            NotificationService.Instance.NotifyInstalledUpdateInvalid(package);
            //Set EMERGENCY flag
            SetEmergencyMode();
            //Latest update is not valid, RSP is required to be updated with a valid one
            //Stop it first
            AgentController.Current.Stop();
            //Close PMR
            AgentController.Current.Exit();
        }

        #endregion

        #region Emergency mode operation
        
        /// <summary>
        /// A missing row or a read failure both count as not in emergency mode. Any stored value
        /// above zero counts as on.
        /// </summary>
        public static bool IsInEmergencyMode()
        {
            try
            {
                using (EntityProvider<SystemPropertyEntity> provider = new EntityProvider<SystemPropertyEntity>())
                {
                    SystemPropertyEntity entity = provider.GetEntity(EMERGENCY_MODE_SCRIPT_CONDITION);
                    if (entity != null)
                    {
                        return int.Parse(entity.Value) > 0;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to check EMERGENCY mode", ex);
                return false;
            }
        }

        /// <summary>
        /// Creates the property row on first use. Failures are logged and swallowed, so callers
        /// cannot tell whether the flag was stored.
        /// </summary>
        public static void SetEmergencyMode()
        {
            try
            {
                LogManager.Logger.Info("Setting EMERGENCY mode flag");
                using (EntityProvider<SystemPropertyEntity> provider = new EntityProvider<SystemPropertyEntity>())
                {
                    SystemPropertyEntity entity = provider.GetEntity(EMERGENCY_MODE_SCRIPT_CONDITION);
                    if (entity == null)
                    {
                        entity = new SystemPropertyEntity();
                        entity.Name = EMERGENCY_MODE_KEY;
                    }
                    entity.Value = 1.ToString();
                    provider.Save(entity, false);
                    LogManager.Logger.Info("EMERGENCY mode flag is set successfully");
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to set EMERGENCY mode flag", ex);
            }
        }

        /// <summary>
        /// Clears the flag by writing 0 instead of deleting the row, which IsInEmergencyMode reads
        /// as off.
        /// </summary>
        public static void ResetEmergencyMode()
        {
            try
            {
                LogManager.Logger.Info("Clearing EMERGENCY mode flag");
                using (EntityProvider<SystemPropertyEntity> provider = new EntityProvider<SystemPropertyEntity>())
                {
                    SystemPropertyEntity entity = provider.GetEntity(EMERGENCY_MODE_SCRIPT_CONDITION);
                    if (entity != null)
                    {
                        entity.Value = 0.ToString();
                    }
                    provider.Save(entity, false);
                    LogManager.Logger.Info("EMERGENCY mode flag is cleared");
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to clear EMERGENCY mode flag", ex);
            }
        } 
        #endregion
    }
}
