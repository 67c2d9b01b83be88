/*
 * Runs a background polling loop over a local result folder. Start generates overview report data
 * once, then starts a thread that lists the folder, drops files not newer than the newest creation
 * time already queued, passes the rest in creation-time order to a ResultProcessInfo handler
 * through AddXML and regenerates the report data after each batch. When nothing new is found the
 * thread sleeps up to a minute in 100 ms steps, so the flag cleared by Stop is noticed quickly;
 * Stop also aborts the thread. The handler and the time mark are renewed periodically, and the
 * handler is disposed when the thread exits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BELTARIA.Agent.Common.Logging;


namespace SyveTia.ResultProcessor
{
    /// <summary>
    /// class for result processing
    /// </summary>
    public class ResultProcessor
    {
        #region member variables
        /// <summary>
        /// result folder
        /// </summary>
        private string LocalFolder { get; set; }
        /// <summary>
        /// Sibling of the result folder named FailedTaskResults, handed to each handler instance;
        /// empty when the result folder path has no separator.
        /// </summary>
        private string FailedTasksFolder { get; set; }

        /// <summary>
        /// wait time
        /// </summary>
        private const int waitTime = 60000;
        /// <summary>
        /// is service is running or not
        /// </summary>
        private bool isRunning { get; set; }

        /// <summary>
        /// thread for result processing
        /// </summary>
        private Thread ResultProcesserThread { get; set; }
        /// <summary>
        /// Hours after which the worker disposes and recreates its handler.
        /// </summary>
        private const int RESET_INTERVAL = 12; //params for release object from memory

        #endregion

        #region constructor & destructor

        /// <summary>
        /// Construtor
        /// alloc local folder
        /// </summary>
        /// <param name="resultFolder">local result folder</param>
        public ResultProcessor(string resultFolder)
        {
            // From here on, relative paths resolve against the executable's folder rather than the
            // directory the process was started in.
            Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            LocalFolder = resultFolder;
            int index = resultFolder.LastIndexOf(Path.DirectorySeparatorChar);
            // Cuts the path at its last separator: "D:\data\results" gives
            // "D:\data\FailedTaskResults", while a trailing separator, as in "D:\data\results\",
            // gives "D:\data\results\FailedTaskResults".
            FailedTasksFolder = index == -1 ? string.Empty : string.Format(@"{0}{1}FailedTaskResults", resultFolder.Substring(0,index), Path.DirectorySeparatorChar).Trim();
            if (!string.IsNullOrEmpty(FailedTasksFolder) && !Directory.Exists(FailedTasksFolder))
            {
                Directory.CreateDirectory(FailedTasksFolder);
            }
        }
        #endregion

        /// <summary>
        /// Start result processing
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            LogManager.Logger.Info("Starting result processor...");
            if (string.IsNullOrEmpty(LocalFolder))
            {
                LogManager.Logger.Warning("local folder cannot be empty.");
                return false;
            }

            try
            {
                LogManager.Logger.Debug("Starting result processor...");
                isRunning = true;
                // Report data is generated once synchronously before the worker starts, so an
                // exception from it makes Start return false without starting the thread.
                GenerateReportData();
                ResultProcesserThread = new Thread(new ThreadStart(ResultWorker));
                ResultProcesserThread.Start();
                LogManager.Logger.Debug("Result processor started.");
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Starting of result processor failed.", ex);
                return false;
            }
        }

        /// <summary>
        /// Stop result processing
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            try
            {
                LogManager.Logger.Debug("Stopping result processor...");
                // Clearing the flag lets the loop and its sleep end on their own; Abort then
                // interrupts work in progress, and the worker's outer finally disposes the
                // handler.
                isRunning = false;
                if (ResultProcesserThread != null)
                { ResultProcesserThread.Abort(); }
                LogManager.Logger.Debug("Result processor stopped");
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Stopping of result processor failed.", ex);
                return false;
            }
        }
        private void ResultWorker()
        {
            ResultProcessInfo resultHandler = null;
            bool needToSleep = false;

            try
            {
                resultHandler = new ResultProcessInfo();
                resultHandler.FailedTasksFolder = FailedTasksFolder;
                DateTime lastCreationTime = DateTime.MinValue;
                DateTime startingTime = DateTime.Now; //params for release object from memory
                while (isRunning)
                {
                    try
                    {
                        needToSleep = false;
                        // TimeSpan.Hours is the hour component of the elapsed time; once it
                        // reaches RESET_INTERVAL the handler finishes pending work and is
                        // replaced, and lastCreationTime is cleared so the next listing takes
                        // every file in the folder again.
                        if ((DateTime.Now - startingTime).Hours >= RESET_INTERVAL)
                        {
                            LogManager.Logger.Info(String.Format("Process is running for more than {0} hours ... performing reset.",RESET_INTERVAL));
                            resultHandler.FinishWorkInProgress();
                            resultHandler.Dispose();
                            resultHandler = null;
                            GC.Collect();
                            resultHandler = new ResultProcessInfo();
                            resultHandler.FailedTasksFolder = FailedTasksFolder;
                            lastCreationTime = DateTime.MinValue;
                            startingTime = DateTime.Now;
                        }

                        DirectoryInfo di = new DirectoryInfo(LocalFolder);
                        List<FileInfo> lstTaskFile = new List<FileInfo>(di.GetFiles());

                        // On the first pass, and after a reset, no time mark exists and every
                        // listed file is taken.
                        if (lastCreationTime != DateTime.MinValue)
                        {
                            int fileCount = lstTaskFile.Count;
                            if (fileCount > 0)
                            {
                                // Files created at or before the newest creation time already
                                // handed over are dropped from this pass.
                                lstTaskFile.RemoveAll(fi => DateTime.Compare(fi.CreationTimeUtc, lastCreationTime) <= 0); //ignore  the already processed 
                                int ignoredFileCount = fileCount - lstTaskFile.Count;

                                LogManager.Logger.Debug(string.Format("{0} result files ignored", ignoredFileCount));
                                // If the handler is idle while files at or before the mark still
                                // remain in the folder, the full listing replaces the filtered one
                                // and those files are passed to AddXML again.
                                if (!resultHandler.IsWorking && ignoredFileCount > 0)
                                {
                                    LogManager.Logger.Warning(string.Format("{0} files were skipped before", ignoredFileCount));
                                    //reload results again 
                                    lstTaskFile = new List<FileInfo>(di.GetFiles());
                                }
                            }
                        }

                        if (lstTaskFile.Count == 0)
                        {
                            needToSleep = true;
                            LogManager.Logger.Debug("Scheduling next batch of results for processing: no new result files to schedule - sleeping ...");
                            // continue still runs the finally block below, which performs the
                            // sleep.
                            continue;
                        }

                        // sort tasks by time
                        lstTaskFile.Sort((f1, f2) => f1.CreationTimeUtc.CompareTo(f2.CreationTimeUtc));

                        LogManager.Logger.Info(string.Format("{0} results need to be processed", lstTaskFile.Count));

                        foreach (FileInfo fileInfo in lstTaskFile)
                        {
                            if (!isRunning)
                            {
                                return;
                            }
                            resultHandler.AddXML(fileInfo.FullName);
                            // A result of 1 means this file is newer than the current mark.
                            if (DateTime.Compare(fileInfo.CreationTimeUtc, lastCreationTime) == 1)//keep last creation time
                            { lastCreationTime = fileInfo.CreationTimeUtc; }
                        }

                        // generate overview report data
                        GenerateReportData();

                        lstTaskFile = null;
                        GC.Collect();
                        LogManager.Logger.Debug("Results process finished");
                    }
                    catch (IOException ex)
                    {
                        LogManager.Logger.Warning("Results process finished", ex);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error("Results process finished", ex);
                    }
                    finally
                    {
                        // Only an empty listing sets needToSleep; after a batch or an exception
                        // the loop scans again without waiting.
                        if (needToSleep)
                        {
                            long time = 0;
                            while (isRunning && time < waitTime)
                            {
                                Thread.Sleep(100);
                                time += 100;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on normal loop exit, on the early return inside a batch and when Abort
                // raises ThreadAbortException in this thread.
                resultHandler.Dispose();
                resultHandler = null;
                GC.Collect();
            }
        }

        private void GenerateReportData()
        {
            OverviewDataGenerator generator = new OverviewDataGenerator(PathUtility.OverviewDataFolder);
            generator.GenerateReportingData();
        }
    }
}
