/*
 * Writes a task result's XML to the agent's output folder. DistributeResult first looks up the
 * result's task and returns None if it is not found. Otherwise it requires the output folder to
 * exist, writes the converted XML to a file named after the result, and returns Distributed. A
 * failure is logged and rethrown, and once the task is known an audit entry records success or
 * failure.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Business.Notification;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Service.Globalization;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Service.Business.Channel
{
    class DirectoryChannel : Channel
    {
        public DirectoryChannel()
            : base(ChannelType.Directory)
        {
        }

        protected override AgentChannelConfig GetAgentChannel()
        {
            return ChannelService.GetAgentChannelByType(ChannelType.Directory);
        }

        /// <summary>
        /// Returns true whatever the agent and task channel settings are, so those settings never
        /// switch this channel off.
        /// </summary>
        protected override bool IsEnabled(AgentChannelConfig agentChannel, TaskChannelEntity taskChannel)
        {
            return true;
        }

        /// <summary>
        /// No destination list is produced: DistributeResult ignores its destinations argument and
        /// writes only to the output folder.
        /// </summary>
        protected override IList<string> GetDestinations(AgentChannelConfig agentChannel, TaskChannelEntity taskChannel)
        {
            return null;
        }

        protected override DistributionResult DistributeResult(ResultEntity result, IList<string> destinations, bool manualExec = false)
        {
            LogManager.Logger.Debug("Save task result to file");

            // Becomes true only after the file is written; the finally block reads it to choose
            // the audit text and level.
            var bOperSuccess = false;
            var task = AgentController.Current.GetTaskEntityByID(result.TaskID);
            
            if (task == null)
            {
                // No audit entry is written on this path, because the try/finally that writes it
                // is only entered for a known task.
                return new DistributionResult(ChannelType.Directory, DistributionStatus.None);
            }
            else // (task != null)
            {
                try
                {
                    string outDir = RSPBizUtilities.GetDirOutput();

                    RSPServerFileSystemHelper fileHelper = new RSPServerFileSystemHelper();
                    if (fileHelper.FolderExists(outDir) == false)
                    {
                        LogManager.Logger.Error(string.Format("Folder {0} is not writable, cannot save task result into it.", outDir));
                        throw new Exception(string.Format("Folder {0} is not writable, cannot save task result into it.", outDir));
                    }

                    // The full path is the output folder string followed directly by
                    // result.ToFileName(), so any separator has to come from the folder string
                    // itself.
                    outDir += result.ToFileName();

                    using (StreamWriter writer = new StreamWriter(outDir))
                    {
                        // The converted text is stored back on result before it is written, so
                        // afterwards the caller's ResultEntity holds the converted XML.
                        result.XmlContent = XmlDocumentHelper.ConvertBack(result.XmlContent);
                        writer.Write(result.XmlContent);
                    }

                    bOperSuccess = true;

                    return new DistributionResult(ChannelType.Directory, DistributionStatus.Distributed);
                }
                catch (Exception e)
                {
                    LogManager.Logger.Error("Fail to distribute result in directory channel", e);
                    // Rethrown after logging rather than turned into a status; the finally block
                    // still writes the Failed audit entry as the exception leaves.
                    throw;
                }
                finally
                {
                    string strContent = string.Format("{0} to distribute result {1}(Result ID= {2}, Task Guid ={3}) via Directory channel",
                                                        bOperSuccess ? "Successful" : "Failed", 
                                                        result.Name,
                                                        result.ID,
                                                        task.Guid);

                    AuditLogService.Instance.LogSystemOperation(bOperSuccess ? AuditType.Information : AuditType.Error, "Distribute result", strContent);
                }
            }
        }
    }
}
