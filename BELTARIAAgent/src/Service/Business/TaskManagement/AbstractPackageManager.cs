/*
 * Keeps an in-memory cache of package records loaded from the persistence layer, and changes their
 * download state. Each state change writes the package through a PackageProvider and then raises a
 * package-changed callback. Subclasses supply the package loading, the version check and the
 * cancellation rules. Initialize fills the cache through LoadAll, and Start in Full mode then
 * calls InitAllPackages. The Packages property returns a copy of the cache that is refreshed when
 * it is out of date, and most bulk operations go through it. The syncRoot lock guards the cached
 * list, and lockObject serialises the callbacks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System;
using BELTARIA.Agent.Common;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    internal abstract class AbstractPackageManager : CacheContainer, IManager
    {
        /// <summary>
        /// Description: Process patch download tasks
        /// </summary>
        /// <param name="taskList">patch download tasks</param>
        /// <returns>the processed patch list</returns>
        public abstract List<PackageInfoObject> HandlePatchDownloadTasks(IEnumerable<PackageTask> taskList);

        /// <summary>
        /// Hooks that subclasses supply: CurrentVersion is used by CheckBaseVersion, LoadPackages
        /// by LoadAll, IsPackageCancellable by CancelPackages and InitAllPackages by Start in Full
        /// mode.
        /// </summary>
        protected abstract List<PackageInfoObject> HandleRetrievedPackage(PackageEntity spPackage, PackageEntity plPackage);
        protected abstract bool CheckPackageObsolete(PackageEntity spPackage, PackageEntity plPackage);
        protected abstract string CurrentVersion { get; }
        protected abstract IList<PackageEntity> LoadPackages(PackageProvider provider);
        protected abstract bool IsCancellationSupported(PackageEntity spPackage);
        protected abstract bool IsPackageCancellable(PackageEntity oldPackage, PackageEntity newPackage);
        public abstract bool SendNotification(PackageEntity package, bool ignorePMRSettings);
        protected abstract void InitAllPackages();

        /// <summary>
        /// Description: All the cached packages
        /// </summary>
        public IList<PackageEntity> Packages
        {
            get
            {
                // UpToDate comes from CacheContainer, so a stale cache is reloaded from storage
                // before the copy is taken.
                if (!UpToDate)
                {
                    Refresh();
                }

                // Copies the list under the lock so callers can enumerate it while other threads
                // change the cache; the entity objects themselves are still shared with the cache.
                List<PackageEntity> packages = new List<PackageEntity>();

                lock (syncRoot)
                {
                    packages.AddRange(localPackages);
                }

                return packages;
            }
        }

        /// <summary>
        /// Merges a fresh set into the cache, matching entries on TaskGUID plus PackageCategory.
        /// Matched entries keep their cached object but take the incoming status, unmatched
        /// incoming entries are appended, and cached entries missing from the input are dropped.
        /// Example: cache [A,B] and input [B',C] gives [B,C], where B carries the status of B'.
        /// </summary>
        protected void AddPackages(IList<PackageEntity> packageEntities)
        {
            lock (syncRoot)
            {
                // Empty-cache shortcut: the input is taken as it is, and the method returns before
                // LastUpdateSuccess is set.
                if (localPackages.Count == 0)
                {
                    localPackages.AddRange(packageEntities);
                    return;
                }

                // An empty input empties the cache; this path also returns without touching
                // LastUpdateSuccess.
                if (packageEntities.Count == 0)
                {
                    localPackages.Clear();
                    return;
                }

                // Process the inserted packages
                foreach (PackageEntity package in packageEntities)
                {
                    bool seekFlag = true;
                    foreach (PackageEntity localPackage in localPackages)
                    {
                        // Only the status is copied onto an existing entry; other fields of the
                        // incoming object are not merged.
                        if (package.TaskGUID == localPackage.TaskGUID &&
                            package.PackageCategory == localPackage.PackageCategory)
                        {
                            seekFlag = false;
                            localPackage.PackageStatus = package.PackageStatus;
                            break;
                        }
                    }

                    if (seekFlag)
                    {
                        localPackages.Add(package);
                    }
                }

                // Process the removed packages
                for (int i = 0; i < localPackages.Count; i++)
                {
                    bool seekFlag = true;
                    foreach (PackageEntity package in packageEntities)
                    {
                        if (localPackages[i].TaskGUID == package.TaskGUID &&
                            localPackages[i].PackageCategory == package.PackageCategory)
                        {
                            seekFlag = false;
                        }
                    }

                    if (seekFlag)
                    {
                        localPackages.RemoveAt(i);
                        i--;
                    }
                }
            }

            LastUpdateSuccess = true;
        }

        /// <summary>
        /// Filters the refreshed snapshot through IsPackageInProcess, so the result is a new list
        /// each call.
        /// </summary>
        public IList<PackageEntity> PackagesInProcess
        {
            get
            {
                List<PackageEntity> packages = new List<PackageEntity>();
                foreach (PackageEntity package in Packages)
                {
                    if (IsPackageInProcess(package)) packages.Add(package);
                }
                return packages;
            }
        }

        public bool HasDownloadingPackage()
        {
            // Counts a package as downloading when its status is plain Downloading or when the
            // IsApproved extension accepts it.
            return Packages.Any(package => package.PackageStatus == PackageStatus.Downloading || package.PackageStatus.IsApproved());
        }

        protected bool IsSupportPackage(PackageEntity package)
        {
            return (package.PackageType == PackageType.PatchLevel || package.PackageType == PackageType.Hotfix);
        }

        /// <summary>
        /// Description: Check the base version and update package status
        /// </summary>
        /// <param name="package">current version</param>
        /// <returns>BaseVersion judge</returns>
        protected bool CheckBaseVersion(PackageEntity package)
        {
            // A null package is logged and reported as failing the check rather than throwing.
            if (package == null)
            {
                LogManager.Logger.Error("Invalid package");
                return false;
            }
            // The first base version that ValidateVersion accepts copies its mode and note onto
            // the package and marks it Valid. If none matches, Valid is left as it was and false
            // is returned.
            foreach (BaseVersion baseV in package.BaseVersions)
            {
                if (Utility.ValidateVersion(CurrentVersion, CurrentVersion, baseV.Version, baseV.PatchNumber))
                {
                    package.UpgradeMode = baseV.Mode;
                    package.UpgradeNote = baseV.Note;
                    package.Valid = true;
                    return true;
                }
            }

            LogManager.Logger.Warning(
                string.Format("Current version {0} is not in the base version list of the package",
                CurrentVersion));
            return false;

        }

        protected PackageEntity CreatePackage(PackageTask taskEntity, StepEntity packageStep)
        {
            try
            {
                // Math.Min keeps Substring in range for scripts shorter than 300 characters; the
                // full script is logged only at Debug level.
                LogManager.Logger.Info(
                    string.Format("Parsing package, Step Content = {0}",
                    packageStep.Script.Substring(0, Math.Min(300, packageStep.Script.Length))));
                LogManager.Logger.Debug(string.Format("Full Step Script Content = {0}", packageStep.Script));

                PackageEntity package = new PackageEntity();
                XmlDocument xmlDoc = new XmlDocument();
                // The step script must be well-formed XML; any parse or load failure falls to the
                // catch below.
                xmlDoc.LoadXml(packageStep.Script);

                package.LoadFromXml(xmlDoc);
                package.Priority = taskEntity.Priority;
                package.TaskGUID = taskEntity.Guid;
                package.IsGeneric = taskEntity.IsGeneric;

                // Precheck packages
                if (taskEntity.Category == TaskCategory.B1Update)
                {
                    if (package.PackageCategory != PackageCategory.B1Pretest)
                    {
                        package.PackageCategory = PackageCategory.B1Pretest;
                    }
                }
                else if (taskEntity.Category == TaskCategory.B1Update)
                    package.PackageCategory = PackageCategory.B1;

                // The return value is ignored here; the outcome is kept only on the package's
                // Valid, UpgradeMode and UpgradeNote.
                CheckBaseVersion(package);
                return package;
            }
            catch (Exception ex)
            {
                // Every failure, including XML errors and a null script, is logged with its cause
                // and turned into a RemoteException carrying InvalidTaskXml.
                LogManager.Logger.Error("Failed to parse package", ex);
                throw new RemoteException(ErrorCodes.InvalidTaskXml);
            }
        }

        /// <summary>
        /// Builds one part of a multi-file package from its step XML, recording the step name and
        /// the step and part indexes that later calls use to address PackageParts.
        /// </summary>
        protected PackagePartEntity CreatePackagePart(StepEntity packageStep, int step, int part)
        {
            try
            {
                PackagePartEntity packagePart = new PackagePartEntity();
                LogManager.Logger.Info(
                    string.Format("Parsing package part {0}, Step Content = {1}", part,
                    packageStep.Script.Substring(0, Math.Min(300, packageStep.Script.Length))));
                LogManager.Logger.Debug(string.Format("Full Step Script Content = {0}", packageStep.Script));

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(packageStep.Script);

                packagePart.LoadFromXml(xmlDoc);
                packagePart.StepName = packageStep.Name;
                packagePart.Step = step;
                packagePart.Part = part;
                return packagePart;
            }
            catch (Exception ex)
            {
                // As in CreatePackage, any failure is logged and turned into an InvalidTaskXml
                // RemoteException.
                LogManager.Logger.Error("Failed to parse package", ex);
                throw new RemoteException(ErrorCodes.InvalidTaskXml);
            }
        }

        /// <summary>
        /// Description: Update package information for the local cache
        /// </summary>
        /// <param name="localPk">the exist local package</param>
        /// <param name="backendPk">the refreshed package</param>
        public void UpdatePackage(PackageEntity localPk, PackageEntity backendPk)
        {
            try
            {
                // Nothing is written unless Compare reports a difference, so repeated refreshes
                // with unchanged data cost no database access.
                if (!localPk.Compare(backendPk))
                {
                    using (PackageProvider packageProvider = new PackageProvider())
                    {
                        LogManager.Logger.Info(string.Format("Package {0} is updated.", localPk.TaskGUID));
                        localPk.FastKey = backendPk.FastKey;
                        localPk.SAPNote = backendPk.SAPNote;
                        localPk.SAPNoteURL = backendPk.SAPNoteURL;

                        // Packages that the backend does not flag as support packages also take
                        // the file name and part list, and their child records are saved before
                        // the package row.
                        if (!backendPk.IsSupportPackage)
                        {
                            localPk.FileName = backendPk.FileName;
                            localPk.UpdateParts(backendPk.PackageParts);
                            packageProvider.SaveAllChildren(localPk, false);
                        }

                        packageProvider.Save(localPk, false);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to update package, Package Type = {0}, TaskGUID = {1}", localPk.PackageType, localPk.TaskGUID), ex);
            }
        }

        /// <summary>
        /// update single package part download size
        /// </summary>
        /// <param name="package"></param>
        /// <param name="part"></param>
        /// <param name="size"></param>
        public void UpdatePackagePartDownloadSize(PackageEntity package, int part, long size)
        {
            // Has no effect for single-file packages or a negative part; part must otherwise be a
            // valid index into PackageParts.
            if (!RSPBizUtilities.IsMultipleFilePckg(package) || part < 0) return;

            using (PackageProvider pkproder = new PackageProvider())
            {
                package.PackageParts[part].DownloadSize = size;
                pkproder.SavePackagePart(package, part);
            }
        }

        /// <summary>
        /// update single package part status
        /// </summary>
        /// <param name="package"></param>
        /// <param name="part"></param>
        /// <param name="newStatus"></param>
        public void UpdatePackagePartStatus(PackageEntity package, int part, PackagePartStatus newStatus)
        {
            // Part status applies only to multi-file packages; for others the call does nothing.
            if (!RSPBizUtilities.IsMultipleFilePckg(package)) return;

            try
            {
                // The part's record is saved and the callback raised only when the part status
                // actually changes.
                if (newStatus != package.PackageParts[part].PartStatus)
                {
                    using (PackageProvider provider = new PackageProvider())
                    {
                        LogManager.Logger.Info(string.Format("Package {0} [part {1}] old status: {2}, new status: {3}",
                            package.VersionNumber, part, package.PackageStatus.ToString(), newStatus.ToString()));
                        package.SetPackagePartStatus(part, newStatus);
                        provider.SavePackagePart(package, part);
                    }

                    // Raised outside the provider's using block, so the save has finished before
                    // listeners are told.
                    FirePackageChangedEvent(package, RSPCallBackOperation.Update);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to update package status, Package Type = {0}, Version = {1}", package.PackageType, package.Version), ex);
            }
        }

        /// <summary>
        /// Description: Update package status
        /// </summary>
        public void UpdatePackageStatus(PackageEntity package, PackageStatus newStatus)
        {
            try
            {
                // The comparison uses the requested status before mapping. For example, requesting
                // Downloading for a package already in DownloadingUpgradePackage passes this test,
                // maps to the same value, saves it again and raises another Update.
                if (newStatus != package.PackageStatus)
                {
                    // The generic Approved and Downloading requests are stored as
                    // category-specific values: a B1Pretest package becomes
                    // WaitForDownloadingPretestPackage or DownloadingPretestPackage, and any other
                    // category gets the Upgrade variants.
                    if (newStatus == PackageStatus.Approved)
                    {
                        newStatus = package.PackageCategory == PackageCategory.B1Pretest
                            ? PackageStatus.WaitForDownloadingPretestPackage
                            : PackageStatus.WaitForDownloadingUpgradePackage;
                    }

                    if (newStatus == PackageStatus.Downloading)
                    {
                        newStatus = package.PackageCategory == PackageCategory.B1Pretest
                            ? PackageStatus.DownloadingPretestPackage
                            : PackageStatus.DownloadingUpgradePackage;
                    }

                    using (PackageProvider pkproder = new PackageProvider())
                    {
                        LogManager.Logger.Info(string.Format("Package {0} old status: {1}, new status: {2}",
                            package.VersionNumber, package.PackageStatus.ToString(), newStatus.ToString()));
                        package.PackageStatus = newStatus;
                        pkproder.Save(package,false);
                    }

                    // Rejected is reported to listeners as a Delete, and every other status as an
                    // Update.
                    FirePackageChangedEvent(package, newStatus == PackageStatus.Rejected ? RSPCallBackOperation.Delete : RSPCallBackOperation.Update);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the status held in memory may already have
                // changed even if the save failed.
                LogManager.Logger.Error(string.Format("Failed to update package status, Package Type = {0}, Version = {1}", package.PackageType, package.Version), ex);
            }
        }

        /// <summary>
        /// update package download progress
        /// </summary>
        /// <param name="package"></param>
        /// <param name="downloadSize"></param>
        /// <param name="part"> default 0 for single part pacakage, for mpp, pass the real part index</param>
        public void UpdatePackageDownloadProcess(PackageEntity package, long downloadSize, int part = 0)
        {
            using (PackageProvider pkproder = new PackageProvider())
            {
                // For a multi-file package the value is the size of one part, and the package
                // total is recomputed from all parts. Example: parts at 40 and 10, with part 1
                // updated to 25, give DownloadSize 65. For a single-file package the value is
                // stored directly as the total.
                if (part >= 0 && RSPBizUtilities.IsMultipleFilePckg(package))
                {
                    package.PackageParts[part].DownloadSize = downloadSize;
                    downloadSize = package.GetTotalDownloadedSize();
                }
                package.DownloadSize = downloadSize;
                pkproder.Save(package, true);
            }

            FirePackageChangedEvent(package, RSPCallBackOperation.Update);
        }

        /// <summary>
        /// Stores the expected total size of the download, saves it and notifies listeners.
        /// </summary>
        public void UpdatePackageSize(PackageEntity package, long packageSize)
        {
            using (PackageProvider pkproder = new PackageProvider())
            {
                package.TotalSize = packageSize;
                pkproder.Save(package, true);
            }

            FirePackageChangedEvent(package, RSPCallBackOperation.Update);
        }

        /// <summary>
        /// update package error code
        /// </summary>
        /// <param name="package"></param>
        /// <param name="errorCodeStr"></param>
        public void UpdatePackageErrorCode(PackageEntity package, string errorCodeStr)
        {
            using (PackageProvider pkproder = new PackageProvider())
            {
                package.ErrorCode = errorCodeStr;
                pkproder.Save(package, true);
            }

            FirePackageChangedEvent(package, RSPCallBackOperation.Update);
        }

        /// <summary>
        /// update package downloadURL in package table record
        /// </summary>
        /// <param name="package"></param>
        /// <param name="url"></param>
        /// <param name="part">index of the packageparts, defautl 0, for mpp, use the real part index</param>
        public void UpdatePackageDownloadURL(PackageEntity package, string url, int part = 0)
        {
            using (PackageProvider pkproder = new PackageProvider())
            {
                // Part 0 sets the package-level URL and, for multi-file packages, mirrors it into
                // the first part; any other index sets only that part's URL.
                if (part == 0)
                {
                    package.FileURL = url;
                    if (RSPBizUtilities.IsMultipleFilePckg(package))
                    {
                        package.PackageParts[0].FileURL = url;
                    }
                }
                else
                {
                    package.PackageParts[part].FileURL = url;
                }

                pkproder.Save(package, true);
            }

            FirePackageChangedEvent(package, RSPCallBackOperation.Update);
        }

        /// <summary>
        /// Callbacks are serialised on lockObject and skipped while the controller has no
        /// PackageCallbackHelper.
        /// </summary>
        protected void FirePackageChangedEvent(PackageEntity package, RSPCallBackOperation operation)
        {
            lock (lockObject)
            {
                if (AgentController.Current.PackageCallbackHelper != null)
                {
                    AgentController.Current.PackageCallbackHelper.FirePackageChangedEvent(package, operation);
                }
            }
        }

        /// <summary>
        /// Saves the flag that lets this package ignore the download time window, then notifies
        /// listeners.
        /// </summary>
        public void UpdatePackageIgnoreTimeLimit(PackageEntity package, bool ignoreTimeLimit)
        {
            using (PackageProvider pkproder = new PackageProvider())
            {
                package.IgnoreTimeLimit = ignoreTimeLimit;
                pkproder.Save(package, false);
            }

            FirePackageChangedEvent(package, RSPCallBackOperation.Update);
        }

        /// <summary>
        /// refresh local package info from db
        /// </summary>
        public void Refresh()
        {
            // Unlike AddPackages, this discards the whole cache and reloads it from storage.
            LogManager.Logger.Info("Refreshing packages");
            LoadAll();
        }

        public bool StartPackageDownload(PackageEntity package)
        {
            // For a pretest package, the stored pretest record with the same TaskGUID is approved
            // instead of the instance passed in, provided it is waiting for approval, failed,
            // paused, rejected or suspended.
            if (package.PackageCategory == PackageCategory.B1Pretest)
            {
                var oldPkg = AgentController.Current.GetAllPretestPackages()
                            .FirstOrDefault(it => it.TaskGUID == package.TaskGUID);
                if (oldPkg != null &&
                    // Waiting for user to approve/reject the package
                    (oldPkg.PackageStatus.IsWaitForApprove() ||
                    oldPkg.PackageStatus == PackageStatus.Failed ||
                    oldPkg.PackageStatus == PackageStatus.Paused ||
                    // The package is rejected by the user
                    oldPkg.PackageStatus == PackageStatus.Rejected ||
                    oldPkg.PackageStatus == PackageStatus.Suspended)
                    )
                {
                    UpdatePackageStatus(oldPkg, PackageStatus.Approved);
                    return true;
                }
            }

            // Otherwise the passed package is approved, which UpdatePackageStatus turns into a
            // category-specific waiting status; the method always returns true.
            UpdatePackageStatus(package, PackageStatus.Approved);
            return true;
        }

        public bool PausePackageDownload(PackageEntity package)
        {
            // Special case for pretest packages: the caller's copy may still show waiting or
            // rejected while the stored pretest record is already downloading, and in that case
            // the stored record is paused.
            if (package.PackageStatus.IsWaitForApprove() || package.PackageStatus == PackageStatus.Rejected)
            {
                if (package.PackageCategory == PackageCategory.B1Pretest)
                {
                    PackageEntity oldPkg = AgentController.Current.GetAllPretestPackages()
                            .FirstOrDefault(it => it.TaskGUID == package.TaskGUID);
                    if (oldPkg != null && oldPkg.PackageStatus == PackageStatus.DownloadingPretestPackage)
                    {
                        UpdatePackageStatus(oldPkg, PackageStatus.Paused);
                        return true;
                    }
                }
            }

            // Only plain Downloading and DownloadingUpgradePackage are paused here; any other
            // status is left as it is, and true is returned on every path.
            if (package.PackageStatus == PackageStatus.Downloading || package.PackageStatus == PackageStatus.DownloadingUpgradePackage)
            {
                UpdatePackageStatus(package, PackageStatus.Paused);
            }
            return true;
        }

        public bool SuspendPackageDownload(PackageEntity package)
        {
            // Suspending does no cleanup; the status alone marks the download, and the
            // parameterless ResumePackageDownload later restarts packages in this state.
            UpdatePackageStatus(package, PackageStatus.Suspended);
            return true;
        }

        public bool ResumePackageDownload(PackageEntity package)
        {
            // Downloading is mapped by UpdatePackageStatus to the pretest or upgrade downloading
            // status according to the package category.
            UpdatePackageStatus(package, PackageStatus.Downloading);
            return true;
        }

        public bool RejectPackageDownload(PackageEntity package)
        {
            // Pauses first so that an active download is no longer in a downloading state while
            // its files are deleted.
            PausePackageDownload(package);

            // Multi-file packages are marked Rejected before their parts are cleaned up; each
            // part's file is deleted, its status set to Rejected and its size set to zero.
            if (RSPBizUtilities.IsMultipleFilePckg(package))
            {
                UpdatePackageStatus(package, PackageStatus.Rejected);
                for (int i = 0; i < package.PackageParts.Count; i++ )
                {
                    DeletePackageFile(package, i);
                    UpdatePackagePartStatus(package, i, PackagePartStatus.Rejected);
                    UpdatePackagePartDownloadSize(package, i, 0);
                }
            }
            else
            {
                DeletePackageFile(package);
                UpdatePackageStatus(package, PackageStatus.Rejected);
            }

            //reset to 0
            UpdatePackageDownloadProcess(package, 0, 0);

            return true;
        }

        public bool ResumePackageDownload()
        {
            // Restarts suspended packages through StartPackageDownload, so they pass through
            // Approved again rather than resuming directly.
            foreach (PackageEntity package in Packages)
            {
                if (package.PackageStatus == PackageStatus.Suspended)
                {
                    StartPackageDownload(package);
                }
            }

            return true;
        }

        public bool ResumeFailedPackage()
        {
            // Failed packages go back through approval in the same way as suspended ones.
            foreach (PackageEntity package in Packages)
            {
                if (package.PackageStatus == PackageStatus.Failed)
                {
                    StartPackageDownload(package);
                }
            }

            return true;
        }

        public bool PauseAllPackageDownload()
        {
            bool result = true;

            // Each call to PausePackageDownload returns true, so the combined result is always
            // true.
            foreach (PackageEntity package in Packages)
            {
                if (package.PackageStatus == PackageStatus.Downloading || package.PackageStatus == PackageStatus.Suspended ||
                    package.PackageStatus.IsApproved())
                {
                    result &= PausePackageDownload(package);
                }
            }

            return result;
        }

        public bool PackageDownloadTimeLimitEnabled()
        {
            // Only the time-of-day parts of the configured start and end are compared; the dates
            // are ignored.
            DateTime timeStart = AgentController.Current.DownloadConfig.DownloadStartTime;
            DateTime timeEnd = AgentController.Current.DownloadConfig.DownloadEndTime;
            // Returns true when downloads are allowed right now: always when the limit is
            // disabled, and otherwise only strictly inside the window. A window from 22:00 to
            // 06:00 wraps midnight, so 23:00 and 05:00 are inside and 07:00 is not. Equal start
            // and end times always give false.
            if (AgentController.Current.DownloadConfig.DownloadTimeLimitEnable)
            {
                if (timeStart.TimeOfDay < timeEnd.TimeOfDay)
                {
                    if (DateTime.Now.TimeOfDay > timeStart.TimeOfDay && DateTime.Now.TimeOfDay < timeEnd.TimeOfDay)
                        return true;
                }
                else if (timeStart.TimeOfDay > timeEnd.TimeOfDay)
                {
                    if (DateTime.Now.TimeOfDay > timeStart.TimeOfDay || DateTime.Now.TimeOfDay < timeEnd.TimeOfDay)
                        return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same window test with inclusive bounds for a non-wrapping window; equal start and end
        /// times count as a window that is open only at that exact moment.
        /// </summary>
        private static bool InTimeRange(DateTime sartTime, DateTime endTime)
        {
            if (sartTime.TimeOfDay <= endTime.TimeOfDay)
                return DateTime.Now.TimeOfDay >= sartTime.TimeOfDay && DateTime.Now.TimeOfDay <= endTime.TimeOfDay;
            else
                return DateTime.Now.TimeOfDay > sartTime.TimeOfDay || DateTime.Now.TimeOfDay < endTime.TimeOfDay;
        }

        protected void LoadAll()
        {
            LogManager.Logger.Info("Loading packages...");
            try
            {
                // The cache is cleared before loading, so if LoadPackages throws the cache stays
                // empty or partly filled and LastUpdateSuccess becomes false.
                lock (syncRoot)
                {
                    localPackages.Clear();
                    using (PackageProvider provider = new PackageProvider())
                    {
                        localPackages.AddRange(LoadPackages(provider));
                    }
                }
                LastUpdateSuccess = true;
                LogManager.Logger.Info("All packages loaded");
            }
            catch (Exception ex)
            {
                LastUpdateSuccess = false;
                LogManager.Logger.Error("Failed to load packages", ex);
            }
        }

        /// <summary>
        /// get package by versionnum, fire no ensure coherent
        /// </summary>
        /// <param name="versionNumber"></param>
        /// <returns></returns>
        public PackageEntity GetPackageByVersion(string versionNumber)
        {
            LogManager.Logger.Info(string.Format("Search package by version, Version = {0}", versionNumber));

            // Packages may call Refresh, which takes syncRoot again on the same thread; Monitor
            // locks allow this re-entry. Returns the first matching package, or null.
            lock (syncRoot)
            {
                return Packages.FirstOrDefault(p => p.VersionNumber == versionNumber);
            }
        }


        /// <summary>
        /// Same lookup, but the category must also match, because a pretest and an upgrade package
        /// can share a version number.
        /// </summary>
        public PackageEntity GetPackageByVersion(string versionNumber, PackageCategory cate)
        {
            LogManager.Logger.Info(string.Format("Search package by version, Version = {0}, Category={1}", 
                versionNumber, cate));

            lock (syncRoot)
            {
                return Packages.FirstOrDefault(p => p.VersionNumber == versionNumber && p.PackageCategory == cate);
            }
        }

        protected void CancelPackages(PackageEntity newPackage)
        {
            lock (syncRoot)
            {
                // Walks the cached order and stops at the first package that is not in process, so
                // packages after it are never examined. In-process packages that the subclass rule
                // accepts are cancelled.
                foreach (PackageEntity oldPackage in Packages)
                {
                    if (!IsPackageInProcess(oldPackage))
                    {
                        LogManager.Logger.Info(
                            string.Format("The old package {0}({1}) is already processed", oldPackage.Component, oldPackage.Version));
                        break;
                    }
                    else if (IsPackageCancellable(oldPackage, newPackage))
                    {
                        CancelPackage(oldPackage);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the package before the first cached entry with a lower Version, keeping the
        /// cache in descending version order. Example: cached versions [5,3,1] plus 4 gives
        /// [5,4,3,1]; a version lower than all of them is appended.
        /// </summary>
        protected bool AddNewPackage(PackageEntity package, bool overwriteChildren = false)
        {
            lock (syncRoot)
            {
                bool added = false;
                for (int i = 0; i < localPackages.Count; i++)
                {
                    if (package.Version.CompareTo(localPackages[i].Version) > 0)
                    {
                        localPackages.Insert(i, package);
                        added = true;
                        break;
                    }
                }
                if (!added)
                    localPackages.Add(package);
            }

            // The cache was updated above before anything is persisted, and it is not rolled back
            // if saving fails.
            try
            {
                using (PersistTransaction tran = new PersistTransaction())
                {
                    try
                    {
                        bool result = false;
                        // The package row and its children are written in a single transaction, so
                        // a failed child save also discards the package row.
                        tran.StartTransaction();
                        using (PackageProvider pkg = new PackageProvider(tran))
                        {
                            result = pkg.Save(package, false);
                            result &= pkg.SaveAllChildren(package, overwriteChildren);
                        }

                        if (result)
                        {
                            LogManager.Logger.Info(
                                string.Format("New package saved, Package Type = {0}, Version = {1}",
                                package.PackageType, package.Version));
                            tran.CommitTransaction();

                            // Listeners are told only after a successful commit.
                            FirePackageChangedEvent(package, RSPCallBackOperation.Add);
                        }
                        else
                        {
                            LogManager.Logger.Error(
                                string.Format("Failed to save new package, Package Type = {0}, Version = {1}",
                                package.PackageType, package.Version));
                            tran.RollbackTransaction();
                        }
                        return result;
                    }
                    catch (PersistException ex)
                    {
                        tran.RollbackTransaction();
                        LogManager.Logger.Error(string.Format("Save package failed, package: {0} / {1}",
                           package.Version, package.VersionNumber), ex);
                        // The RemoteException raised here is caught by the outer handler below, so
                        // callers get false rather than an exception.
                        throw new RemoteException(ErrorCodes.SaveTaskAndAuditFailed);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(
                    string.Format("Failed to save new package, Package Type = {0}, Version = {1}", 
                    package.PackageType, package.Version), ex);
            }

            return false;
        }

        protected void CancelPackage(PackageEntity package)
        {
            LogManager.Logger.Warning(string.Format("The old package {0}({1}) is in process, discard it", package.Component, package.Version));
            // Deletes only the file for part 0 and then marks the package Rejected, which
            // listeners receive as a Delete.
            DeletePackageFile(package);
            UpdatePackageStatus(package, PackageStatus.Rejected);
        }

        /// <summary>
        /// The file path comes from the controller for the given part. A missing file counts as
        /// already removed, and failures are logged rather than thrown.
        /// </summary>
        private void DeletePackageFile(PackageEntity package, int part = 0)
        {
            string filePath = AgentController.Current.GetPackageFileName(package, part);

            if (File.Exists(filePath))
            {
                try
                {
                    File.Delete(filePath);
                    LogManager.Logger.Info("Delete download file successfully.");
                }
                catch(IOException)
                {
                    // An IOException usually means the file is still open, so deletion is retried
                    // once after one second.
                    LogManager.Logger.Info("File is using, wait for one second and try again");
                    Thread.Sleep(1000);
                    try
                    {
                        File.Delete(filePath);
                        LogManager.Logger.Info("Delete download file successfully.");
                    }
                    catch (Exception eAgain)
                    {
                        LogManager.Logger.Warning("Failed to delete download file: ", eAgain);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Warning("Can not delete old file: ", ex);
                }
            }
            else
            {
                LogManager.Logger.Info(string.Format("File {0} has been already removed.", filePath));
            }
        }

        /// <summary>
        /// The set of statuses treated as not yet finished. It includes Rejected, Failed and
        /// Downloaded, which CancelPackages and PackagesInProcess rely on.
        /// </summary>
        private bool IsPackageInProcess(PackageEntity package)
        {
            return (package.PackageStatus.IsWaitForApprove() ||
                    package.PackageStatus == PackageStatus.Suspended ||
                    package.PackageStatus == PackageStatus.Rejected ||
                    package.PackageStatus == PackageStatus.Paused ||
                    package.PackageStatus == PackageStatus.Downloading ||
                    package.PackageStatus == PackageStatus.Failed ||
                    package.PackageStatus == PackageStatus.Rejected ||
                    package.PackageStatus == PackageStatus.Downloaded ||
                    package.PackageStatus == PackageStatus.Downloading ||
                    package.PackageStatus.IsApproved() ||
                    package.PackageStatus == PackageStatus.WaitForDownloadingPretestPackage);
        }

        #region IManager Members

        /// <summary>
        /// Start the package manager
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool Start(ManagerMode mode)
        {
            this.mode = mode;
            // Only Full mode runs the subclass's InitAllPackages; other modes just record the
            // mode.
            if (this.mode == ManagerMode.Full)
            {
                InitAllPackages();
            }

            LogManager.Logger.Info(string.Format("Package manager ({0}) started", GetType().Name));

            return true;
        }

        /// <summary>
        /// Stop the package manager
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            LogManager.Logger.Info(string.Format("Package manager ({0}) stopped", GetType().Name));
            return true;
        }

        /// <summary>
        /// Initialize the package manager
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            // Fills the cache from storage, so this should run before Start if InitAllPackages
            // relies on cached packages.
            LoadAll();
            LogManager.Logger.Info(string.Format("Package manager ({0}) initialized", GetType().Name));
            return true;
        }

        /// <summary>
        /// Dispose resources
        /// </summary>
        public void Dispose()
        {
            LogManager.Logger.Info(string.Format("Package manager ({0}) disposed", GetType().Name));
        }
        #endregion
        /// <summary>
        /// Set by Start; it defaults to Full until Start is called.
        /// </summary>
        protected ManagerMode mode = ManagerMode.Full;
        /// <summary>
        /// Guards every read and write of localPackages.
        /// </summary>
        private object syncRoot = new object();
        /// <summary>
        /// The package cache. AddNewPackage keeps it in descending version order, while LoadAll
        /// takes whatever order LoadPackages returns.
        /// </summary>
        private List<PackageEntity> localPackages = new List<PackageEntity>();

        /// <summary>
        /// A separate lock used only to serialise callback notifications, so that firing them never
        /// holds the cache lock.
        /// </summary>
        private readonly object lockObject = new object();
    }
}
