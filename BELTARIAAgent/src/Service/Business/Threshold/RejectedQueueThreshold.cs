/*
 * Limits how many results sit in the Rejected state. RejectedQueueValve reports the configured
 * maximum as the threshold and the number of rejected results as the source.
 * RejectedQueueProxy.Trigger pairs it with SubtractValveAlgorithm in a ThresholdTriggerAgent and
 * attaches a RejectedQueueThreshodler. The listener treats the value it receives as a count and
 * deletes that many rejected results, lowest IDs first. For each one it removes the database row,
 * writes an audit entry and deletes the result's XML and HTML files from the output directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Threshold;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;

namespace BELTARIA.Agent.Service.Business.Threshold
{
    /// <summary>
    /// Check the max rejected result size
    /// </summary>
    public class RejectedQueueValve : IThresholdCapture
    {
        private ThresholdValue valve = new ThresholdValue();
        /// <summary>
        /// Configure the valve
        /// </summary>
        public ThresholdValue TargetThreshold
        {
            get
            {
                GeneralConfig config = AgentController.Current.GeneralConfig;
                valve.Value = config.RejectedResultMaxSize;
                // Any configured value below 1 falls back to the default, so a limit of 0 or less
                // is not used as is.
                if (valve.Value < 1)
                {
                    valve.Value = RSPConstants.RejectedResultMaxSizeDefault;
                }
                return valve;
            }
        }

        /// <summary>
        /// Get the source
        /// </summary>
        public long Source
        {
            get
            {
                List<ResultEntity> rejectedResults = AgentController.Current.GetResultsByStatus(ResultStatus.Rejected);
                // The source is a count of results, not a size in bytes.
                return rejectedResults.Count;
            }
        }
    }

    /// <summary>
    /// Delete rejected result comparer
    /// </summary>
    class TaskRejectResultCompare : IComparer<ResultEntity>
    {
        /// <summary>
        /// Orders by ID ascending; Action relies on this to delete the lowest IDs first.
        /// </summary>
        public int Compare(ResultEntity x, ResultEntity y)
        {
            if (x.ID < y.ID)
            {
                return -1;
            }
            else if (x.ID == y.ID)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
    }

    /// <summary>
    /// Threshold for task
    /// </summary>
    public class RejectedQueueThreshodler : IThresholdListener
    {
        public void Action(long source, ref long reduced)
        {
            if (source <= 0)
            {
                return;
            }

            List<ResultEntity> allReject = AgentController.Current.GetResultsByStatus(ResultStatus.Rejected);
            // Sorted ascending by ID, so the loop takes the lowest IDs. With IDs 20, 5, 12 and 9
            // and a source of 2, results 5 and 9 are deleted.
            allReject.Sort(new TaskRejectResultCompare());
            //Delete result
            using (ResultProvider provider = new ResultProvider())
            {
                // source is used directly as the number of results to delete and must not exceed
                // the number of rejected results, or allReject[i] goes out of range; reduced is
                // not updated here.
                for (int i = 0; i < source; ++i)
                {
                    ResultEntity re = allReject[i];
                    //log before del for local referance
                    DateTime createTime = re.CreateTime;
                    // The task name and GUID are read before the row is deleted, for the log line
                    // below.
                    var taskEntity = AgentController.Current.GetTaskEntityByID(re.TaskID);
                    String taskName = taskEntity.Name;          
                    String taskID = taskEntity.Guid;

                    //audit log and delete       
                    DateTime deleteTime = DateTime.Now;
                    provider.Delete(re);
                    AuditLogService.Instance.LogSystemOperation(AuditType.Information, "Delete Result", "Result " + re.Name + " (Result ID = " + re.ID + ") is deleted due to maximum rejected result count");

                    //logging
                    String dir = RSPBizUtilities.GetDirOutput();
                    // A separator is appended only when missing, so the file name joins correctly
                    // with or without a trailing one.
                    if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString())) dir += Path.DirectorySeparatorChar;
                    // The result's view copies carry its ID, as ResultManager.GetResultByPath names them.
                    dir = dir + re.ToFileName().Replace(".xml", "_" + re.ID + ".xml");
                    // For a result whose ToFileName is R.xml and whose ID is 7, the file is
                    // R_7.xml and its HTML copy is R_7.html; each is deleted only if it exists.
                    bool resultValid = false;
                    long resulttSize = 0;
                    if (File.Exists(dir))
                    {
                        resultValid = true;
                        FileInfo fileInfo = new FileInfo(dir);
                        resulttSize = fileInfo.Length;
                        File.Delete(dir);
                    }
                    bool htmlValid = false;
                    // Derived from the XML path, so it carries the same ID suffix.
                    String htmlDir = dir.Replace(".xml", ".html");
                    long htmlSize = 0;
                    if (File.Exists(htmlDir))
                    {
                        htmlValid = true;
                        FileInfo fileInfo = new FileInfo(htmlDir);
                        htmlSize = fileInfo.Length;
                        File.Delete(htmlDir); 
                    }
                    // The four branches differ only in whether each size or "not exist" is logged.
                    if (resultValid && htmlValid)
                    {
                        LogManager.Logger.Info(String.Format("Rejected Result Removed on {0}. Created on {1}. Task Name/ID:{2}/{3}," +
                            "Result Size: xml,{4} bytes. html,{5} bytes.", deleteTime, createTime,
                            taskName, taskID, resulttSize, htmlSize));
                    }
                    else if (resultValid)
                    {
                        LogManager.Logger.Info(String.Format("Rejected Result Removed on {0}. Created on {1}. Task Name/ID:{2}/{3}," +
                            "Result Size: xml,{4} bytes. html,{5}.", deleteTime, createTime,
                            taskName, taskID, resulttSize, "not exist"));
                    }
                    else if (htmlValid)
                    {
                        LogManager.Logger.Info(String.Format("Rejected Result Removed on {0}. Created on {1}. Task Name/ID:{2}/{3}," +
                            "Result Size: xml,{4}. html,{5} bytes.", deleteTime, createTime,
                            taskName, taskID, "not exist", htmlSize));
                    }
                    else
                    {
                        LogManager.Logger.Info(String.Format("Rejected Result Removed on {0}. Created on {1}. Task Name/ID:{2}/{3}," +
                            "Result Size: xml,{4}. html,{5}.", deleteTime, createTime,
                            taskName, taskID, "not exist", "not exist"));
                    }

                }
            }
        }
    }


    /// <summary>
    /// Reject task queue proxy
    /// </summary>
    public class RejectedQueueProxy : IThresholderProxy
    {
        /// <see cref="IThresholderProxy"/>
        public void Trigger(ref long reduced)
        {
            // A new agent is built per call; reduced is handed through to Notify, although this
            // listener does not change it.
            ThresholdTriggerAgent agent = new ThresholdTriggerAgent(
                             new RejectedQueueValve(), new SubtractValveAlgorithm());
            agent.Attach(new RejectedQueueThreshodler());
            agent.Notify(ref reduced);
        }
    }
}
