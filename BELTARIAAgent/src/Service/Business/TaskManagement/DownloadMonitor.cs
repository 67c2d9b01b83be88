/*
 * Runs a background loop that downloads approved update packages over HTTP into the configured
 * download folder, resumes partial files, and reports progress, completion and errors through
 * events. Run polls the controller. When downloading is switched off or no package is active, it
 * sleeps and from time to time asks the controller to resume suspended and failed packages;
 * otherwise it runs pretests for B1 packages and then calls DownloadPackage for each approved
 * package. DownloadPackage walks each file part, compares expected sizes with what is already on
 * disk, resolves a URL through GetDownloadUrl and hands off to DownloadFileWithRetry, which
 * repeats DownloadFile and resumes from the current file length. Package and part status, sizes
 * and error codes are written back through AgentController.Current at each stage, and
 * DownloadingEnabled is checked again between steps so that a status change stops the transfer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Threading;
using BELTARIA.Agent.Service.Business.Backend;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Utilities;
using Threading = BELTARIA.Agent.Common.Utilities.Threading;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities.Threading;
using BELTARIA.Agent.Service.Infrastructure;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Runs as a worker thread of the agent's own Threading.Thread type. Run loops while the
    /// inherited Enabled flag is true and checks it again before each sleep and each package, so a
    /// stop request takes effect between packages.
    /// </summary>
    public class DownloadMonitor : BELTARIA.Agent.Common.Utilities.Threading.Thread
    {
        /// <summary>
        /// Idle time in milliseconds after which failed packages are handed back to the controller
        /// for another attempt: 15 * 60 * 1000 = 900000 ms.
        /// </summary>
        readonly int RESUMEFAILED_WAITTIME = 15 * 60 * 1000;
        /// <summary>
        /// Pause in milliseconds between polls of Run while nothing can be downloaded; it is also
        /// the amount added to ResumeFailedWaitTime on each idle pass.
        /// </summary>
        readonly int WAITTIME = 2000;
        /// <summary>
        /// Size of the read buffer for the response stream, so each Read call returns at most 10 *
        /// 1024 = 10240 bytes.
        /// </summary>
        readonly int BUFFER_SIZE = 10 * 1024;        

        /// <summary>
        /// Milliseconds slept in the idle branch of Run since failed packages were last resumed. It
        /// grows only in that branch and resets to zero when it passes RESUMEFAILED_WAITTIME, so
        /// time spent downloading does not count toward the next resume.
        /// </summary>
        private int ResumeFailedWaitTime = 0;

        #region Download Events
        /// <summary>
        /// Raised on the download thread when a transfer throws; handlers run synchronously before
        /// the part and package are marked Failed.
        /// </summary>
        public event EventHandler<DownloadErrorEventArgs> DownloadError;
        /// <summary>
        /// Raised when a transfer starts, each time another Utility.SIZE_FIREEVENT bytes arrive,
        /// when a part of a multi-file package finishes, and when a file is found already complete.
        /// </summary>
        public event EventHandler<DownloadProgressEventArgs> DownloadProgressChanged;
        /// <summary>
        /// Raised when a whole package is done, and also when DownloadFile stops because the
        /// package left the downloading or approved states.
        /// </summary>
        public event EventHandler<DownloadCompleteEventArgs> DownloadCompleted;
        #endregion

        /// <summary>
        /// Configuration values are read from AgentController.Current.DownloadConfig on every
        /// access rather than cached, so each check in the loops sees the settings as they are at
        /// that moment.
        /// </summary>
        private string DownloadPath { get { return AgentController.Current.DownloadConfig.DownloadPath; } }
        private string LoginUsername { get { return AgentController.Current.DownloadConfig.DownloadUser; } }
        private string LoginPassword { get { return AgentController.Current.DownloadConfig.DownloadPassword; } }
        private bool DownloadSpeedEnabled { get { return AgentController.Current.DownloadConfig.DownloadSpeedLimitEnable; } }
        private int DownloadSpeedLimit { get { return AgentController.Current.DownloadConfig.DownloadSpeedLimit; } }
        private bool DownloadTimeEnabled { get { return AgentController.Current.DownloadConfig.DownloadTimeLimitEnable; } }
        private DateTime StartTime { get { return AgentController.Current.DownloadConfig.DownloadStartTime; } }
        private DateTime EndTime { get { return AgentController.Current.DownloadConfig.DownloadEndTime; } }

        public DownloadMonitor(string name)
            : base(name, true)
        {

        }

        /// <summary>
        /// Each On method raises its event only when a handler is attached, so with no subscribers
        /// the call does nothing.
        /// </summary>
        protected void OnProgressChanged(DownloadProgressEventArgs e)
        {
            if (DownloadProgressChanged != null)
                DownloadProgressChanged(this, e);
        }

        protected void OnDownloadCompleted(DownloadCompleteEventArgs e)
        {
            if (DownloadCompleted != null)
                DownloadCompleted(this, e);
        }

        protected void OnDownloadError(DownloadErrorEventArgs e)
        {
            if (DownloadError != null)
                DownloadError(this, e);
        }

        /// <summary>
        /// Determines if download is enabled, only if at least one package is in progress, waiting for pretest or approved.
        /// </summary>
        private bool DownloadEnabled
        {
            get                   
            {
                // Combines the RSP, B1 and pretest lists and returns true once any package is
                // downloading, waiting for a pretest or approved. Run takes the idle branch when
                // this is false and the download branch when it is true.
                bool result = AgentController.Current.GetAllRSPPackages()
                    .Union(AgentController.Current.GetAllB1Packages())
                    .Union(AgentController.Current.GetAllPretestPackages())
                    .Any(p => p.PackageStatus == PackageStatus.Downloading 
                        || p.PackageStatus == PackageStatus.WaitForPretest || p.PackageStatus.IsApproved());
                return result;
            }
        }

        /// <summary>
        /// Prepares packages left from an earlier run. Failed RSP and B1 packages go back to
        /// WaitForDownloadingUpgradePackage unless the matching action is DoNothing, and the file
        /// of each invalid RSP package is deleted. It changes only statuses and files; the
        /// downloading itself happens later in Run.
        /// </summary>
        public void Initialize()
        {
            if (AgentController.Current.DownloadConfig.RSPAction != DownloadAction.DoNothing)
            {                
                ResumeFailedPackages(AgentController.Current.GetAllRSPPackages());
            }

            if (AgentController.Current.DownloadConfig.B1Action != DownloadAction.DoNothing)
            {                
                ResumeFailedPackages(AgentController.Current.GetAllB1Packages());
            }

            foreach (PackageEntity package in AgentController.Current.GetAllRSPPackages())
            {
                if (package.PackageStatus == PackageStatus.Invalid)
                {
                    DeleteInvalidPackage(package);
                }
            }
        }

        /// <summary>
        /// Does nothing for a null list. Otherwise it moves each Failed package to
        /// WaitForDownloadingUpgradePackage and logs its version, and leaves packages in any other
        /// status untouched.
        /// </summary>
        private void ResumeFailedPackages(IList<PackageEntity> list)
        {
            if (list == null)
                return;

            foreach (PackageEntity package in list)
            {
                if (package.PackageStatus == PackageStatus.Failed)
                {
                    LogManager.Logger.Info("Resume downloading failed package: " + package.Version);
                    AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.WaitForDownloadingUpgradePackage);
                }
            }
        }

        public override void Run()
        {
            while (Enabled)
            {
                // With downloading switched off in the configuration, the thread only sleeps in
                // WAITTIME steps and checks again, without resuming or downloading anything.
                if (!AgentController.Current.DownloadConfig.DownloadEnable)
                {
                    if (!Enabled)
                        return;

                    Common.Utilities.Threading.Thread.Sleep(WAITTIME);

                    continue;
                }

                // No package is active. Inside the allowed time window, or when no window is
                // configured, the controller is asked to resume suspended downloads. After about
                // fifteen minutes of such idling it is also asked to resume failed ones.
                if (!DownloadEnabled)
                {
                    if (!DownloadTimeEnabled || IsTimeInAllowedRange())
                        AgentController.Current.ResumePackageDownload();

                    if (!Enabled)
                        return;

                    Common.Utilities.Threading.Thread.Sleep(WAITTIME);

                    ResumeFailedWaitTime += WAITTIME;

                    // Example: each idle pass adds 2000 ms, so after 450 passes the total is
                    // exactly 900000, which is not greater than the limit. The 451st pass reaches
                    // 902000, resets the counter and calls ResumeFailedPackage if the time window
                    // allows.
                    if (ResumeFailedWaitTime > RESUMEFAILED_WAITTIME)
                    {
                        ResumeFailedWaitTime = 0;
                        if (!DownloadTimeEnabled || IsTimeInAllowedRange())                        
                            AgentController.Current.ResumeFailedPackage();                        
                    }
                }
                else
                {
                    // This branch has no sleep, so after one pass over the pretest and download
                    // lists the loop starts the next pass at once. Any exception from a pretest or
                    // a download, including the RemoteException that DownloadPackage and
                    // DownloadFileWithRetry throw, is only logged here and the thread keeps
                    // running.
                    try
                    {
                        // Pretests run only when the B1 action includes a pretest, and they run
                        // before the downloads of the same pass.
                        if (AgentController.Current.DownloadConfig.B1Action == DownloadAction.PretestAndNotification
                            || AgentController.Current.DownloadConfig.B1Action == DownloadAction.PretestAndDownload)
                        {
                            foreach (PackageEntity package in AgentController.Current.GetAllPretestPackages())
                            {
                                if (!Enabled)
                                    return;

                                if (package.PackageStatus == PackageStatus.WaitForPretest)
                                    InvokePretest(package);
                            }
                        }

                        // ToArray materializes the combined lists before the first download, so
                        // the set of packages walked in this pass is fixed at that point.
                        foreach (PackageEntity package in AgentController.Current.GetAllRSPPackages()
                            .Union(AgentController.Current.GetAllPretestPackages())
                            .Union(AgentController.Current.GetAllB1Packages()).ToArray())
                        {
                            if (!Enabled)
                                return;

                           
                            // Each approved package is downloaded to completion, failure or stop
                            // before the next one starts, because DownloadPackage runs on this
                            // same thread.
                            if (package.PackageStatus.IsApproved())
                                DownloadPackage(package);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Executes the pretest task for the referenced B1 package and updates its status according to the configured action.
        /// </summary>
        private void InvokePretest(PackageEntity package)
        {
            // The pretest package refers to a B1 package. An ID of 0 means no reference was found,
            // and the pretest is skipped without changing any status.
            int refPackageID = AgentController.Current.GetB1Package(package.ID);

            if (refPackageID == 0)
                return;            

            // The pretest package shows PerformingPretest while the task runs on this thread. The
            // finally block puts it back to WaitForPretest even when the task throws; the
            // exception then goes up to Run, which logs it, and the status mapping below is
            // skipped.
            try
            {
                AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.PerformingPretest);

                AgentController.Current.ExecuteTaskWithCurrentThread("0001223455", AgentController.Current.GetExecutionParameters(refPackageID));                
            }
            finally
            {
                AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.WaitForPretest);                
            }

            // The outcome is read from the referenced B1 package after the task, not from the
            // pretest package, whose status was just reset.
            PackageEntity pkgResult = AgentController.Current.GetPackageByID(refPackageID);

            // PretestAndDownload moves a B1 package that is approved or waiting for approval
            // straight to WaitForDownloadingUpgradePackage. PretestAndNotification only turns
            // Approved into WaitforApprove. Any other action leaves the status as the task left
            // it.
            switch (AgentController.Current.DownloadConfig.B1Action)
            {
                case DownloadAction.PretestAndDownload:
                    if (pkgResult.PackageStatus.IsWaitForApprove() || pkgResult.PackageStatus == PackageStatus.Approved)
                    {
                        AgentController.Current.UpdatePackageStatus(refPackageID, PackageStatus.WaitForDownloadingUpgradePackage);
                        LogManager.Logger.Info(string.Format("B1 package {0} has been approved after pretest is executed.", pkgResult.Version));
                    }
                    break;

                case DownloadAction.PretestAndNotification:
                    if (pkgResult.PackageStatus == PackageStatus.Approved)
                    {
                        AgentController.Current.UpdatePackageStatus(refPackageID, PackageStatus.WaitforApprove);
                    }
                    break;
            }

            LogManager.Logger.Info(string.Format("B1 package {0} has been pretested.", package.Version));
        }

        /// <summary>
        /// Compares only the time of day of now, StartTime and EndTime, and ignores the dates. When
        /// start is not after end, the window is the closed interval between them; otherwise the
        /// window wraps past midnight. Example: start 22:00 and end 06:00 allow 23:30 and 05:00 but
        /// not 12:00, while start 08:00 and end 18:00 allow 12:00, with both ends included.
        /// </summary>
        private bool IsTimeInAllowedRange()
        {
            TimeSpan now = DateTime.Now.TimeOfDay;

            if (StartTime.TimeOfDay <= EndTime.TimeOfDay)
                return now >= StartTime.TimeOfDay
                    && now <= EndTime.TimeOfDay;
            else if (StartTime.TimeOfDay > EndTime.TimeOfDay)
                return now >= StartTime.TimeOfDay
                    || now <= EndTime.TimeOfDay;

            return false;
        }

        private void DeleteInvalidPackage(PackageEntity package)
        {
            // Deletes only the file that GetPackageFileName returns for part index 0. A missing
            // file is logged as a warning and nothing else happens.
            string zipFilePath = AgentController.Current.GetPackageFileName(package, 0);

            if (!File.Exists(zipFilePath))
            {
                LogManager.Logger.Warning(string.Format("Package {0} does not exist", package.Component));
                return;
            }

            LogManager.Logger.Info(string.Format("Deleting package file: {0}", zipFilePath));
            File.Delete(zipFilePath);
        }    
        
        /// <summary>
        /// Download package
        /// Will first try find a Local download URL, then query the backend by file key and finally by fast key
        /// </summary>
        /// <param name="package"></param>
        public void DownloadPackage(PackageEntity package)
        {           

            // A multi-file package is handled one part at a time, in index order, with one file
            // per part. Any other package is treated as a single part with index 0.
            int iPackageFileCounter = (RSPBizUtilities.IsMultipleFilePckg(package)) ? package.PackageParts.Count : 1;           
          
            for (int i = 0; i < iPackageFileCounter; i++)
            {
                long localFileLength = 0L;

                string packageFile = AgentController.Current.GetPackageFileName(package, i);               

                // Checked before each part, so a package whose status changes between parts stops
                // without further work.
                if (!DownloadingEnabled(package))
                    return;

                // An existing file is treated as a partial download, and its length becomes the
                // resume offset for the HTTP range request.
                if (File.Exists(packageFile))
                {
                    LogManager.Logger.Info("The file is partly downloaded.");
                    localFileLength = new FileInfo(packageFile).Length;
                }
               
                #region Check if package has already been downloaded
                // A package with no positive total size, or a multi-file part with a negative
                // size, is marked Invalid and the whole call stops. Initialize later deletes the
                // file of an invalid RSP package.
                if (package.TotalSize <= 0 || (RSPBizUtilities.IsMultipleFilePckg(package) && package.PackageParts[i].TotalSize < 0))
                {
                    LogManager.Logger.Warning("Invalid package, the file size should not be equal with or smaller than 0.");
                    package.SetPackagePartStatus(i, PackagePartStatus.Invalid);
                    AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Invalid);
                    return;
                }

                // For a multi-file part, a local file at least as long as the part's expected size
                // counts as finished only if a download size above zero was recorded, and then the
                // loop moves to the next part without a request. Example: part size 5000, a
                // 5000-byte file and DownloadSize 5000 give Downloaded; the same file with
                // DownloadSize 0 goes on to a download request.
                if (RSPBizUtilities.IsMultipleFilePckg(package) && localFileLength >= package.PackageParts[i].TotalSize && package.PackageParts[i].DownloadSize > 0)
                {
                    string message = string.Format("[package ID {0} part {1}] Downloaded size is equal or greater than total size, it is supposed to be fully downloaded."
                       , package.ID, i);

                    LogManager.Logger.Info(message);
                    AgentController.Current.UpdatePackagePartStatus(package, i, PackagePartStatus.Downloaded);
                    continue;
                }
                else if (localFileLength >= package.TotalSize && package.DownloadSize > 0 && package.HasAllPartsDownloaded())
                {
                    LogManager.Logger.Info("Downloaded size is equal or greater than total size, it is supposed to be fully downloaded.");
                    OnProgressChanged(new DownloadProgressEventArgs(localFileLength, package.TotalSize, "The package has been already downloaded", package,i));
                    AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Downloaded);
                    OnDownloadCompleted(new DownloadCompleteEventArgs(package));
                    return;
                }
                #endregion

                #region Get package download URL
                string url = null;
                try
                {
                    // Any exception while resolving the URL marks the part and the package Failed
                    // and stores an error code string. Only a RemoteException is rethrown to the
                    // caller; other exceptions end this call after logging.
                    url = GetDownloadUrl(package, i);                    
                }
                catch (Exception ex)
                {
                    package.SetPackagePartStatus(i, PackagePartStatus.Failed);
                    AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Failed);

                    // The error text starts as the generic network code. A RemoteException
                    // replaces it with text built from its detail code and parameters, and a
                    // BackendFaultException replaces it with its reason code when
                    // TryGetReasonErrorCode finds one.
                    int iErrorCode = ErrorCode.NERWORK_GENERIC_ERROR;                  

                    String sPackageDownloadErrMsg = string.Format("{0}", iErrorCode);

                    RemoteException re = ex as RemoteException;
                    BackendFaultException bfex = ex as BackendFaultException;

                    if (re != null)
                    {
                        sPackageDownloadErrMsg = string.Format("{0}" + Environment.NewLine, re.Detail.ErrorCode);
                        foreach (object par in re.Detail.Parameters)
                        {
                            //Write Content to string [Error code]
                            sPackageDownloadErrMsg = string.Format("{0}{1},{2}" + Environment.NewLine, sPackageDownloadErrMsg, sPackageDownloadErrMsg, par.ToString()); ;
                        }

                    }
                    else if (bfex != null && bfex.TryGetReasonErrorCode(ref iErrorCode))
                    {                        
                        sPackageDownloadErrMsg = string.Format("{0}", iErrorCode);
                    }

                    package.SetPackagePartErrorCode(i, sPackageDownloadErrMsg);

                    AgentController.Current.UpdatePackageErrorCode(package.ID, sPackageDownloadErrMsg);

                    LogManager.Logger.Error(string.Format("Failed to get the download URL for package: {0}", package.Component), ex);
                    if (ex is RemoteException) throw;
                    return;
                }
                #endregion

                #region Start downloading file...
                // When no source gives a URL, the part is recorded as a network failure and the
                // call returns without throwing.
                if (string.IsNullOrEmpty(url))
                {
                    LogManager.Logger.Info("Empty package download url");

                    package.SetPackagePartErrorCode(i, ErrorCode.NERWORK_GENERIC_ERROR.ToString());

                    package.SetPackagePartStatus(i, PackagePartStatus.Failed);
                    AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Failed);

                    AgentController.Current.UpdatePackageErrorCode(package.ID, string.Format("{0}", ErrorCode.NERWORK_GENERIC_ERROR));
                    return;
                }

                // The resolved URL is stored for this part before the transfer starts.
                AgentController.Current.UpdatePackageDownloadURL(package.ID, url, i);

                // A missing configured download folder fails the part with INVALID_DL_LOC and
                // throws a RemoteException, which ends the loop over the remaining parts. A normal
                // return from DownloadFileWithRetry moves on to the next part.
                if (System.IO.Directory.Exists(AgentController.Current.DownloadConfig.DownloadPath))
                {
                    //Download file from internet and write to local with max retry count 5.
                    DownloadFileWithRetry(url, localFileLength, package, i);
                }
                else
                {
                    LogManager.Logger.Info("Download path {0} does not exist.", AgentController.Current.DownloadConfig.DownloadPath);

                    package.SetPackagePartErrorCode(i, ErrorCode.INVALID_DL_LOC.ToString());
                    package.SetPackagePartStatus(i, PackagePartStatus.Failed);
                    AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Failed);
                    AgentController.Current.UpdatePackageErrorCode(package.ID, string.Format("{0}", ErrorCode.INVALID_DL_LOC));

                    throw new RemoteException(ErrorCode.INVALID_DL_LOC);
                    #endregion
                }
            }
        }
        
        /// <summary>
        /// Get package download URL
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        private string GetDownloadUrl(PackageEntity package,int part)
        {
            // Tries three sources in order and keeps the first non-empty result: the local URL
            // file, then the backend lookup by file key, then by fast key. Parts above 0 use the
            // keys of their own entry in PackageParts, while part 0 uses the keys on the package
            // itself. Backend exceptions go up to the catch in DownloadPackage, and an empty
            // result is treated there as a failure.
            LogManager.Logger.Info(string.Format("Getting the download URL for package: {0}", package.Component));

            // Check local download URL file
            string url = GetLocalDownloadUrl(package, part);
            if (!string.IsNullOrEmpty(url))
                return url;

            // Check SSS for File Key
            string FileKey = part > 0 ? package.PackageParts[part].FileKey : package.FileKey;
            if (!string.IsNullOrWhiteSpace(FileKey))
            {
                url = BackendService.GetInstance().GetPatchURL(null, null, FileKey, PackageURLKeyType.FILEKEY);
            }

            // Check SSS for Quick Key
            string FastKey = part > 0 ? package.PackageParts[part].FastKey : package.FastKey;
            // The fast key is queried only when the file key lookup was skipped or returned
            // nothing.
            if (string.IsNullOrEmpty(url) && !string.IsNullOrWhiteSpace(FastKey))
            {
                url = BackendService.GetInstance().GetPatchURL(null, null, FastKey, PackageURLKeyType.FASTKEY);
            }

            LogManager.Logger.Info("Package Download URL found: " + url);

            return url;
        }

        private string GetLocalDownloadUrl(PackageEntity package, int part)
        {
            if (package == null)
                return null;

            LogManager.Logger.Info("Checking if local download URL is configured");

            // The local override is a text file named LocalDownloadURL.txt in the configuration
            // folder. A missing or empty file means there is no override, so GetDownloadUrl falls
            // back to the backend.
            string localUrlFile = Utility.ConfigurationFolder + @"LocalDownloadURL.txt";

            if (!File.Exists(localUrlFile))
                return null;

            LogManager.Logger.Info(String.Format("Local download URL file is found: {0}", localUrlFile));

            StringBuilder sbFileContent = RSPBizUtilities.ReadTextFile(localUrlFile);

            if (sbFileContent == null || sbFileContent.ToString() == "")
                return null;

            string url = String.Empty;

            // The file content serves as the base address, followed by the version number and a
            // zip named after the package category, with _part added for parts above 0. Example:
            // part 2 gives base/VersionNumber/Category_2.zip and part 0 gives
            // base/VersionNumber/Category.zip.
            if (part > 0)
                url = String.Format(@"{0}/{1}/{2}_{3}.zip", sbFileContent, package.VersionNumber, package.PackageCategory.ToString(),part.ToString());
            else
                url = String.Format(@"{0}/{1}/{2}.zip", sbFileContent, package.VersionNumber, package.PackageCategory.ToString());

            LogManager.Logger.Info(String.Format("Local download URL is found: {0}", url));

            return url;
        }
      
        /// <summary>
        /// Download package, retry 5 times when exceptions are thrown.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="startPoint"></param>
        /// <param name="package"></param>
        private void DownloadFileWithRetry(string url, long startPoint, PackageEntity package, int part)
        {
            // Allows one attempt plus five retries, with a 5000 ms wait after each failure,
            // including the last one before giving up. Trace: failures one to five raise
            // retryCount to 1 through 5 and loop again. The sixth failure makes it 6, which is
            // greater than 5, so the part and package are marked Failed with the generic network
            // code, DownloadError is raised and a RemoteException is thrown.
            int retryInterval = 5000;
            int retryCount = 0; // Will retry up to 5 times

            while (true)
            {
                try
                {                
                    // A normal return from DownloadFile ends the loop, and that includes its early
                    // returns when the package is stopped, suspended or out of space; only
                    // exceptions lead to another attempt. Before throwing, each failing
                    // DownloadFile call has already raised DownloadError and marked the part
                    // Failed.
                    DownloadFile(url, startPoint, package, part);

                    break;
                }
                catch (Exception ex)
                {                   
                    retryCount++;
                    Common.Utilities.Threading.Thread.Sleep(retryInterval);

                    if (retryCount > 5)
                    {
                        LogManager.Logger.Error(string.Format("Failed to download package: {0}", package.Component), ex);
                                                
                        OnDownloadError(new DownloadErrorEventArgs(ex, string.Format("Exception occured during downloading and copying file from {0}.", url), package));

                        package.SetPackagePartErrorCode(part, ErrorCode.NERWORK_GENERIC_ERROR.ToString());
                        package.SetPackagePartStatus(part, PackagePartStatus.Failed);
                        AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Failed);
                        AgentController.Current.UpdatePackageErrorCode(package.ID, string.Format("{0}", ErrorCode.NERWORK_GENERIC_ERROR));

                        throw new RemoteException(ErrorCode.NERWORK_GENERIC_ERROR);
                    }

                    // The failed attempt may have written part of the data: go on from the end of the file.
                    FileInfo partFile = new FileInfo(AgentController.Current.GetPackageFileName(package, part));
                    startPoint = partFile.Exists ? partFile.Length : 0;
                }
            }
        }


        /// <summary>
        /// Download file from url
        /// </summary>
        /// <param name="url"></param>
        /// <param name="startPoint"></param>
        /// <param name="package"></param>
        private void DownloadFile(string url, long startPoint, PackageEntity package, int part)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            string zipFilePath = AgentController.Current.GetPackageFileName(package, part);

            // The outer catch turns every exception from connecting, reading, writing or the size
            // check into DownloadError, a Failed status and a RemoteException with the generic
            // network code. That includes the RemoteExceptions thrown inside this try. The finally
            // block closes the response on every path.
            try
            {
                bool requestEstablished = false;
                // retryCount limits how often a 401 from a different address is followed. Attempts
                // run with retryCount 5 down to 0, six in all, and on the last one
                // AllowAutoRedirect is off. When all six pass without a connection, the
                // post-decrement leaves retryCount at -1, which is the value the redirect limit
                // message below tests.
                int retryCount = 5;
                do
                {
                    try
                    {
                        // Create a web request and connect to where our files are
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                        request = (HttpWebRequest)WebRequest.Create(url);

                        request.AddRange(startPoint);//request file to start at the bit that we've saved up until (start at this point)

                        request.Credentials = new NetworkCredential(LoginUsername, LoginPassword);
                        request.AllowAutoRedirect = retryCount > 0;
                        request.Proxy = AgentController.Current.GetProxy();
                        request.CookieContainer = new CookieContainer();

                        /// check if patch is still active - only then continue download
                        if (!DownloadingEnabled(package))                           
                            return;

                        // A response from an earlier attempt of this loop is closed before a new
                        // one is requested.
                        if (response != null) response.Close();
                        response = (HttpWebResponse)request.GetResponse();

                        requestEstablished = true;
                        break;
                    }
                    catch (WebException ex)
                    {                        
                        // A 401 whose response address equals the requested URL is treated as an
                        // authentication failure and ends the attempt. A 401 from another address
                        // replaces url with that address and continues, which in a do-while jumps
                        // to the loop condition and so uses up one retry. Any other web error
                        // stops the loop with no connection.
                        if (ex.Status == WebExceptionStatus.ProtocolError)
                        {
                            HttpWebResponse errorResponse = ex.Response as HttpWebResponse;
                            if (errorResponse != null && errorResponse.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                if (url == errorResponse.ResponseUri.AbsoluteUri) // Unauthorized
                                {
                                    LogManager.Logger.Error(string.Format("Unauthorized user"), ex);
                                    throw new RemoteException(ErrorCode.ERROR_NETWORK_AUTH);
                                }
                                url = errorResponse.ResponseUri.AbsoluteUri;
                                CookieCollection cookies = errorResponse.Cookies;
                                // Not authorized, retry authenticating
                                continue;
                            }
                        }

                        LogManager.Logger.Warning(string.Format("Failed to establish remote connection"), ex);
                        break;
                    }
                } while (!requestEstablished && retryCount-- > 0);

                if (retryCount < 0)
                    LogManager.Logger.Error("Maximum number of redirections reached");

                if (!requestEstablished)
                    throw new RemoteException(ErrorCode.ERROR_NETWORK_INITIALIZATION);

                // Without an Accept-Ranges: bytes header, the server is assumed to ignore the
                // range, so startPoint falls back to 0.
                string ranges = response.Headers["Accept-Ranges"];

                if (ranges != null && ranges.Trim().ToLower().Equals("bytes"))
                {
                    LogManager.Logger.Info("The http server support Range headers");
                }
                else
                {
                    LogManager.Logger.Info("The http server does not support Range headers");
                    startPoint = 0;
                }

                if (!DownloadingEnabled(package))
                {
                    return;
                }

                // When startPoint is 0, OpenOrCreate writes from offset zero over any existing
                // bytes. A nonzero startPoint appends after the bytes already on disk.
                using (FileStream output = new FileStream(zipFilePath, startPoint == 0 ? FileMode.OpenOrCreate : FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    // For a range request, ContentLength is the number of bytes still to come, so
                    // the full part size is contentLength + startPoint. Example: 4000 bytes on
                    // disk and a 6000-byte response give a recorded size of 10000.
                    long contentLength = response.ContentLength;
                    package.SetPackagePartSize(part, contentLength + startPoint);

                    // A multi-file package records its package TotalSize after the part size is
                    // set; a single-file package records its own full file size.
                    if (RSPBizUtilities.IsMultipleFilePckg(package))
                        AgentController.Current.UpdatePackageSize(package.ID, package.TotalSize);
                    else
                        AgentController.Current.UpdatePackageSize(package.ID, contentLength + startPoint);

                    OnProgressChanged(new DownloadProgressEventArgs(0, contentLength, "Start download process...", package, part));
                    package.SetPackagePartStatus(part, PackagePartStatus.Downloading);
                    AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Downloading);

                    int bytesSize;
                    // totalSize counts the bytes of the whole file, including those resumed from
                    // disk. bytesSaved counts only the bytes of this session and drives the
                    // progress and speed calculations.
                    long totalSize = startPoint;
                    byte[] downBuffer = new byte[BUFFER_SIZE];
                    long bytesSaved = 0;
                    int progressCount = 1;
                    DateTime dtStart = DateTime.Now;

                    using (Stream input = response.GetResponseStream())
                    {
                        while ((bytesSize = input.Read(downBuffer, 0, downBuffer.Length)) > 0)
                        {
                            // When the controller returns false from
                            // PackageDownloadTimeLimitEnabled and the package does not ignore time
                            // limits, the package is suspended and the method returns. The bytes
                            // written so far stay in the file for a later resume, and the part is
                            // not marked downloaded.
                            if (!AgentController.Current.PackageDownloadTimeLimitEnabled(package.ID) && !package.IgnoreTimeLimit)
                            {
                                AgentController.Current.SuspendPackageDownload(package.ID);
                                LogManager.Logger.Warning(string.Format("Download time exceed the limit, start time: {0} end time: {1}.", StartTime.TimeOfDay, EndTime.TimeOfDay));
                                return;
                            }

                            // A status change away from downloading or approved ends the read
                            // loop, and the check after the loop then returns.
                            if (!DownloadingEnabled(package))
                            {
                                break;
                            }

                            totalSize += bytesSize;
                            bytesSaved += bytesSize;

                            // Free space is checked after the counters are raised but before the
                            // buffer is written. When the folder limit is hit, the current buffer
                            // is dropped, all downloads are paused and a notification is sent.
                            if (!AgentController.Current.IsAvailableSpaceInDownloadFolder())
                            {
                                LogManager.Logger.Error("Maximum patch download folder size reached, pauase all downloads");
                                AgentController.Current.PauseAllPackageDownload();
                                NotificationService.Instance.NotifyPDDownloadDirectoryExceeded();
                                return;
                            }
                            else
                            {
                                output.Write(downBuffer, 0, bytesSize);

                                // Fires a progress event each time bytesSaved passes the next
                                // multiple of Utility.SIZE_FIREEVENT, so events come per that many
                                // bytes rather than per 10 KB read.
                                if (bytesSaved > Utility.SIZE_FIREEVENT * progressCount)
                                {
                                    OnProgressChanged(new DownloadProgressEventArgs(totalSize, contentLength - startPoint, "Download in progress...", package, part));
                                    ++progressCount;
                                }

                                // limiting download speed
                                if (AgentController.Current.DownloadConfig.DownloadSpeedLimitEnable)
                                    ApplyDownloadSpeed(bytesSaved, dtStart);

                            }
                        }
                    }

                    // A stop during reading raises DownloadCompleted and returns before the size
                    // check, so the part keeps its current status.
                    if (!DownloadingEnabled(package))
                    {
                        OnDownloadCompleted(new DownloadCompleteEventArgs(package));
                        return;
                    }

                    // A stream that ended before the expected size counts as a failed attempt. The
                    // exception is caught below and becomes a RemoteException, and
                    // DownloadFileWithRetry then retries from the current file length.
                    if ((RSPBizUtilities.IsMultipleFilePckg(package) && totalSize < package.PackageParts[part].TotalSize)
                    || (!RSPBizUtilities.IsMultipleFilePckg(package) && totalSize < package.TotalSize))
                    {
                        throw new Exception("Download file size is less than total size.");
                    }
                }

                // The part is marked Downloaded. A single-file package is marked Downloaded at
                // once, while a multi-file package waits for AllPartsDownloaded below.
                AgentController.Current.UpdatePackagePartStatus(package, part, PackagePartStatus.Downloaded);

                if (!RSPBizUtilities.IsMultipleFilePckg(package))
                {
                    AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Downloaded);
                }

                // copy temp file to Download path
                string destFileName = AgentController.Current.GetPackageFileName(package, part);
                if (File.Exists(destFileName)) File.Delete(destFileName);
                File.Move(zipFilePath, destFileName);

                /// Wrap up downloading if all parts downloaded

                if (AllPartsDownloaded(package))
                {
                    // A multi-file package becomes Downloaded only here, once every part reports
                    // Downloaded, and DownloadCompleted fires for any finished package.
                    if (RSPBizUtilities.IsMultipleFilePckg(package))
                    {
                        AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Downloaded);
                    }

                    OnDownloadCompleted(new DownloadCompleteEventArgs(package));
                }
                else
                {
                    // An unfinished multi-file package instead gets a full-progress event for the
                    // part just finished, with its total size reported as both done and expected.
                    if (RSPBizUtilities.IsMultipleFilePckg(package))
                        OnProgressChanged(new DownloadProgressEventArgs(package.PackageParts[part].TotalSize, package.PackageParts[part].TotalSize, "Package part downloaded.", package, part));
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to download package: {0}", package.Component), ex);

                OnDownloadError(new DownloadErrorEventArgs(ex, string.Format("Exception occured during downloading and copying file from {0} to {1}.", url, zipFilePath), package));

                package.SetPackagePartStatus(part, PackagePartStatus.Failed);
                package.SetPackagePartErrorCode(part, ErrorCode.NERWORK_GENERIC_ERROR.ToString());
                AgentController.Current.UpdatePackageStatus(package.ID, PackageStatus.Failed);
                AgentController.Current.UpdatePackageErrorCode(package.ID, string.Format("{0}", ErrorCode.NERWORK_GENERIC_ERROR));

                throw new RemoteException(ErrorCode.NERWORK_GENERIC_ERROR);
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }
        }
             
       
        /// <summary>
        /// 下载速度限制
        /// </summary>
        /// <param name="bytesSaved"></param>
        /// <param name="dtStart"></param>
        private static void ApplyDownloadSpeed(long bytesSaved, DateTime dtStart)
        {
            // Blocks the download thread until the average rate since dtStart is within the limit.
            // The rate is bytesSaved / 1024 / elapsed seconds, in KB per second, and it is
            // measured again after each one-second sleep. Example: 2048000 bytes after 10 s is 200
            // KB/s; with a limit of 100 the thread sleeps until 20 s have passed, when the rate
            // falls to 100 and the method returns.
            int DownloadSpeedLimit = AgentController.Current.DownloadConfig.DownloadSpeedLimit;

            int currentSpeed;

            /// will loop until current speed is below limit - saving the CPU
            do
            {
                TimeSpan ts = DateTime.Now - dtStart;
                // An elapsed time of exactly zero would make the rate a division by zero, so the
                // method first sleeps one second and measures again.
                if (ts.TotalSeconds == 0)
                {
                    Common.Utilities.Threading.Thread.Sleep(1000);
                    ts = (DateTime.Now - dtStart);
                }

                currentSpeed = (int)(bytesSaved / 1024d / ts.TotalSeconds);

                if (currentSpeed <= DownloadSpeedLimit) 
                    return;

                Common.Utilities.Threading.Thread.Sleep(1000);
            }
            while (currentSpeed > DownloadSpeedLimit);

        }

        private bool DownloadingEnabled(PackageEntity package)
        {
            // Reads the status stored on the package object itself. DownloadPackage and
            // DownloadFile call this between steps to stop work once the package is neither
            // downloading nor approved.
            return (package.PackageStatus == PackageStatus.Downloading
                || package.PackageStatus.IsApproved());
        }

        private bool AllPartsDownloaded(PackageEntity package)
        {
            //if single part, will always return true
            if (RSPBizUtilities.IsMultipleFilePckg(package))
            {
                // Reads the PartStatus of every part, and DownloadFile calls it after the current
                // part has been marked Downloaded.
                foreach (PackagePartEntity part in package.PackageParts)
                {
                    if (part.PartStatus != PackagePartStatus.Downloaded)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
