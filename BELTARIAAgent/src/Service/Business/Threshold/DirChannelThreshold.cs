/*
 * Frees space in the directory channel once its limit is exceeded. Action receives the amount to
 * free and lists the output directory's files. It picks files in creation-time order until their
 * sizes reach that amount, then deletes them while adding their sizes to the caller's reduced
 * counter. Next it deletes the matching database results for the XML files. Finally it sends one
 * notification covering the freed size and the creation-time span. The channel configs are read
 * once in the constructor, so an existing instance does not see later config changes.
 */
using BELTARIA.Agent.Common.Utilities.Threshold;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Service.Business.Config.Channel;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Business.Threshold
{
    /// <summary>
    /// Threshold for directory channel
    /// </summary>
    public class DirChannelThreshold : IThresholdListener
    {
        /// <summary>
        /// Read once in the constructor and used only for the recipient list in each per-file log
        /// line.
        /// </summary>
        private EmailChannelConfig emailChannel;
        private DirectoryChannelConfig directoryChannel;
        private string taskID;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="taskID">Task ID</param>
        public DirChannelThreshold(String taskID)
        {
            ChannelConfig channelConfig = AgentController.Current.ChannelConfig;
            emailChannel = channelConfig.EmailChannel;
            directoryChannel = channelConfig.DirectoryChannel;
            this.taskID = taskID;
        }

        /// <summary>
        /// Notify the field, when threshold is reached!
        /// </summary>
        /// <param name="source">The source value to compare against the threshold</param>
        /// <param name="reduced">Reduced size</param>
        public void Action(long source, ref long reduced)
        {
            // A zero or negative amount means nothing is listed, deleted or notified.
            if (source <= 0)
            {
                return;
            }

            String dirPath = RSPBizUtilities.GetDirOutput();
            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
            // Copied into a List so GetFilesReadyForRemove can sort it in place.
            List<FileInfo> filesTBRemoved = new List<FileInfo>(dirInfo.GetFiles());
            // The same list object flows through the next three calls. RemoveFiles drops any file
            // it failed to delete, so entity removal and the notification skip those files.
            List<FileInfo> removedFiles = GetFilesReadyForRemove(filesTBRemoved, source);
            RemoveFiles(removedFiles, ref reduced);
            RemoveEntities(removedFiles);
            Notify(removedFiles);
        }

        /// <summary>
        /// Remove the files to minimize the size to be deleted
        /// </summary>
        /// <param name="files">The files</param>
        /// <param name="sizeToFree">The size needs to be removed</param> 
        /// <returns>The files which are ready to remove</returns>
        private List<System.IO.FileInfo> GetFilesReadyForRemove(List<FileInfo> files, long sizeToFree)
        {
            List<System.IO.FileInfo> removedFiles = new List<System.IO.FileInfo>();

            // There is nothing to pick when no amount or no files are given, and an empty list is
            // returned in all three cases.
            if (sizeToFree == 0 || files == null || files.Count == 0)
            {
                LogManager.Logger.Warning("Empty file list");
                return removedFiles;
            }
			
            try
            {
                //Comparer by creation time
                ResultFileComparerByActualCreateTime comparerByModifyTime = new ResultFileComparerByActualCreateTime();

                // Sorting in place reorders the caller's list too; files are then taken in the
                // comparer's creation-time order.
                files.Sort(comparerByModifyTime);

                long directorySize = 0;

                foreach (FileInfo file in files)
                {
                    //to be deleted
                    if (!file.Exists)
                    {
                        // Files that vanished since the listing are neither counted nor returned.
                        continue;
                    }

                    directorySize += file.Length;
                    removedFiles.Add(file);

                    // Files are taken until the running total first reaches the amount, so the
                    // last one may overshoot. With sorted sizes 4, 3 and 5 and 6 to free, the
                    // first two are chosen, because 4 + 3 = 7 reaches 6.
                    if (directorySize >= sizeToFree)
                    {
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                // Files gathered before the exception are still returned and go on to deletion.
                LogManager.Logger.Error("Failed to get the result files to be deleted", exp);
            }

            return removedFiles;
        }

        /// <summary>
        /// Log removed the result, save in the audit log
        /// </summary>
        /// <param name="result">Delete result</param>
        private void LogInAuditLog(ResultEntity result)
        {
            try
            {
                //Log in audit log
                TaskEntity task = AgentController.Current.GetTaskByID(result.TaskID).Entity;
                AuditLogService.Instance.LogResultDeleteOperation(
                    AuditType.Information, task.Name, task.Guid, result.ID.ToString(), result.CreateTime);
            }
            catch (Exception exp)
            {
                LogManager.Logger.Error("Failed to save audit log", exp);
            }
        }

        /// <summary>
        /// Remove the files
        /// </summary>
        /// <param name="reduced">Reduced size</param>
        /// <param name="files">The files needed to remove</param>
        private void RemoveFiles(List<System.IO.FileInfo> files, ref long reduced)
        {
            if (files == null || files.Count == 0)
            {
                return;
            }

            //Remove file
            foreach (FileInfo file in new List<FileInfo>(files))
            {
                // The loop walks a copy because a failed delete removes that file from the
                // original list, which a foreach over the original would not survive. Files that
                // no longer exist stay in the list and add nothing to reduced.
                if (file.Exists)
                {
                    try
                    {
                        reduced += file.Length;
                        file.Delete();
                        LogInLogFile(file);
                    }
                    catch (System.Exception exp)
                    {
                        // Dropping the file keeps RemoveEntities from deleting its database result
                        // and keeps Notify from counting it.
                        files.Remove(file);
                        LogManager.Logger.Error("Failed to delete task result file", exp);
                    }
                }
            }
        }

        /// <summary>
        /// Remove results related entities
        /// </summary>
        /// <param name="files">The files</param>
        private void RemoveEntities(List<FileInfo> files)
        {
            if (files == null)
            {
                LogManager.Logger.Error("Empty file list");
                return;
            }

            LogManager.Logger.Info("Removing result entitied relating to the TO BE DELETED result files");

            try
            {
                using (ResultProvider provider = new ResultProvider())
                {
                    foreach (FileInfo file in files)
                    {
                        // Only XML files map to database results; the extension test ignores case.
                        if (file.Extension.ToLower() != ".xml")
                        {
                            LogManager.Logger.Debug(string.Format("File {0} is not XML file, ignore it", file.Name));
                            continue;
                        }

                        //Get name
                        String name = file.Name;

                        //Get create time
                        int pos1 = name.LastIndexOf('_');
                        // The name must read <name>_<timestamp>.<ext>. The text between the last
                        // underscore and the last dot is parsed as yyyyMMddHHmmssFFF, and the text
                        // before the last underscore is the result name, so Report_A_<stamp>.xml
                        // gives Report_A. A name with no underscore makes the later Substring
                        // throw, and the catch then ends the loop for the remaining files.
                        int pos2 = name.LastIndexOf('.');
                        DateTime createTime = DateUtility.ParseExact(name.Substring(pos1 + 1, pos2 - pos1 - 1), "yyyyMMddHHmmssFFF");
                        
                        //Get the file name without creation time 
                        name = name.Substring(0, pos1);

                        // Single quotes in the name are doubled so it stays inside the SQL string
                        // literal; the row must match both name and creation time.
                        ResultEntity result = provider.GetEntity(String.Format("WHERE \"Name\" = N'{0}' AND \"CreateTime\" = '{1}'", name.Replace("'", "''"), DateUtility.ToLocalInternalString(createTime)));
                        // A missing row is only logged, since the file itself has already been
                        // deleted.
                        if (result == null)
                        {
                            LogManager.Logger.Warning(string.Format("Cannot find the result in database, Name_DbName = {0}, CreateTime = {1}", name, createTime));
                        }
                        else
                        {
                            LogManager.Logger.Debug(String.Format("Delete the result in database, result: {0}", result));
                            if (!provider.Delete(result))
                            {
                                LogManager.Logger.Error(String.Format("Failed to delete result, result: {0}", result));
                            }
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                LogManager.Logger.Error("Cannot delete result entities", exp);
            }
        }

        /// <summary>
        /// Log removed the result file in log file
        /// </summary>
        /// <param name="deletedFile">Deleted file</param>
        private void LogInLogFile(FileInfo deletedFile)
        {
            //Get the recipients of email channel
            String recipients = RSPBizUtilities.ListToString(emailChannel.Recipients, ";");
            
            //Log
            String log = string.Format("Removing result files in directory channel:\r\nConfigured limitation:      {0} bytes" +
                "\r\nFile name:                  {1} bytes,{2}" +
                "\r\nTask ID:                    {3}" +
                "\r\nList of email recipients:   {4}" +
                "\r\nDate/Time:                  {5}", directoryChannel.MaximumSize * RSPConstants.MEGABYTE, deletedFile.Length, deletedFile.FullName,
                taskID != null ? taskID : string.Empty, recipients, DateUtility.ToLocalInternalString(System.DateTime.Now));

            // The limit is reported in bytes, MaximumSize times MEGABYTE, next to the deleted
            // file's length and full path.
            LogManager.Logger.Debug(log);
        }

        /// <summary>
        /// Notify the service that result which might deleted because of threshold exceeded
        /// </summary>
        /// <param name="files">Removed files</param>
        private void Notify(List<FileInfo> files)
        {
            // No notification is sent when nothing was removed.
            if (files == null || files.Count == 0)
            {
                return;
            }

            long freedSize = 0;
            // The first file seeds both ends of the range and the loop widens it: creation times
            // 3, 1 and 5 give a range from 1 to 5.
            DateTime fromDate = files[0].CreationTime;
            DateTime toDate = files[0].CreationTime;

            foreach (FileInfo f in files)
            {
                // The freed size is summed from the surviving list, not taken from reduced.
                freedSize += f.Length;

                DateTime curTime = f.CreationTime;
                if (fromDate > curTime)
                {
                    fromDate = curTime;
                }
                if (toDate < curTime)
                {
                    toDate = curTime;
                }
            }
            // The limit goes out in megabytes as configured, while freedSize is in bytes.
            NotificationService.Instance.NotifyDirectoryChannelExceeded(directoryChannel.MaximumSize, freedSize, fromDate, toDate);
        }
    }
}
