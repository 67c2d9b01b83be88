/*
 * Copies XML result files from a WebDAV folder into a local folder on a background thread. Start
 * checks or creates the local folder, sets the isRunning flag and launches DownloadWorker. Stop
 * clears the flag and aborts the thread. Each worker pass reads its settings from
 * ReportingServiceController.Current, lists the result folder oldest first and writes every .xml
 * resource whose local path stays inside the local folder. Between passes the worker waits
 * SyncResultInterval minutes, polling the flag so Stop ends the wait early.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELTARIA.Agent.Common;
using BELTARIA.Agent.Common.Logging;
using System.Threading;
using BELTARIA.Agent.Common.WebDav;

namespace SyveTia.ResultDownloader
{
    public class WebDavResultDownloader : IResultDownloader
    {
        private Thread DownloaderThread { get; set; }
        /// <summary>
        /// Shared by the caller and the worker thread; the worker checks it before each pass,
        /// before each resource and every 100 ms while waiting.
        /// </summary>
        private bool isRunning { get; set; }
        private string LocalFolder { get; set; }

        public WebDavResultDownloader(string localFolder)
        {
            LocalFolder = localFolder;
        }

        public bool Start()
        {
            LogManager.Logger.Info("Starting WebDav result downloader...");
            if (string.IsNullOrEmpty(LocalFolder))
            {
                LogManager.Logger.Warning("local folder cannot be empty");
                return false;
            }

            if (!Directory.Exists(LocalFolder))
            {
                Directory.CreateDirectory(LocalFolder);
            }

            try
            {
                // Set before the thread starts, otherwise the worker's while loop could exit at
                // once.
                this.isRunning = true;
                this.DownloaderThread = new Thread(this.DownloadWorker);
                this.DownloaderThread.Start();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("start result downloader failed.", ex);
                return false;
            }
            LogManager.Logger.Info("WebDav result downloader started");
            return true;
        }

        public bool Stop()
        {
            try
            {
                LogManager.Logger.Info("Stopping WebDav result downloader...");
                this.isRunning = false;
                if (DownloaderThread != null)
                {
                    DownloaderThread.Abort();
                }
                LogManager.Logger.Info("WebDav result downloader Stoped");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
            // Reports success even when aborting throws; the exception is only logged.
            return true;
        }

        private bool TryGetLocalPath(string name, out string path)
        {
            string baseFolder = Path.GetFullPath(LocalFolder);
            // Appending the separator makes the prefix check reject sibling folders that share the
            // same prefix, such as base "res" against "res2".
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFolder += Path.DirectorySeparatorChar;
            }
            // GetFullPath collapses ".." segments, so for LocalFolder "C:\data\res" the name
            // "..\a.xml" resolves to "C:\data\a.xml", which does not start with "C:\data\res\" and
            // yields false.
            path = Path.GetFullPath(Path.Combine(baseFolder, name));
            return path.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase);
        }

        private void DownloadWorker()
        {
            while (isRunning)
            {
                if (ReportingServiceController.Current.WebDAVConfig == null)
                {
                    continue;
                }
                try
                {
                    if (ReportingServiceController.Current.WebDAVConfig.Root != null)
                    {
                        ReportingServiceController.Current.WebDavConnection.OpenFolder(ReportingServiceController.Current.WebDAVConfig.Root);
                        var folder = ReportingServiceController.Current.WebDavConnection.OpenFolder(ReportingServiceController.Current.WebDAVConfig.ResultFolder);
                        if (folder != null)
                        {
                            var resources = folder.GetChildren(false);
                            resources = folder.Refresh();
                            if (resources != null)
                            {
                                if (resources.Length == 0)
                                {
                                    // Because this is inside try, the finally block still runs, so
                                    // the full interval wait applies before the next pass.
                                    continue;
                                }
                                List<IResource> workingResources = new List<IResource>();
                                workingResources.AddRange(resources);
                                // Ascending by LastModified, so older results are written to disk
                                // first.
                                workingResources.Sort((IResource res1, IResource res2) => { return res1.LastModified.CompareTo(res2.LastModified); });
                                foreach (var resource in workingResources)
                                {
                                    // The finally block still runs on return, but its wait loop
                                    // exits at once because isRunning is false.
                                    if(!isRunning)
                                        return;

                                    // Only plain resources, not collections, whose display name
                                    // ends in .xml in any letter case are downloaded.
                                    if (resource.ItemType == ItemType.Resource && resource.DisplayName.EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        string localPath;
                                        if (!TryGetLocalPath(resource.DisplayName, out localPath))
                                        {
                                            LogManager.Logger.Warning("Skipped result file outside local folder: " + resource.DisplayName);
                                            continue;
                                        }
                                        FileOperationUtility.Write(resource as IFile, localPath);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Download result failed.", ex);
                }
                finally
                {
                    // The interval is in minutes: a value of 5 gives 5 × 60 × 1000 = 300000 ms,
                    // slept in 3000 steps of 100 ms, each step checking isRunning.
                    for (long i = 0; isRunning && i < ReportingServiceController.Current.ReportingConfig.SyncResultInterval * 60 * 1000; i += 100)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
        }
    }
}
