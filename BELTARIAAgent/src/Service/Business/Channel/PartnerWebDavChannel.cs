/*
 * Uploads a task result's XML to a partner WebDAV folder and records the outcome on the result,
 * and separately serializes a list of tasks and packages to XML. For this channel type the base
 * Distribute skips the enablement check and the destination lookup, so DistributeResult runs
 * directly with null destinations. DistributeResult drops missing, ignored or already uploaded
 * results, uploads only when the agent's partner channel config is enabled, names the file through
 * GetSystemNumber, and then writes a result status that also depends on the SAP channel's state.
 * GenerateSAPTaskListXml fills a SAPTasksList through FillSAPTasksList, which picks a
 * FillPMRSAPTaskInfo overload for each entity by its runtime type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Business.Channel
{
    /// <summary>
    /// PartnerWebDav channel
    /// </summary>
    class PartnerWebDavChannel : Channel
    {
        /// <summary>
        /// Creates a PartnerWebDavChannel instance.
        /// </summary>
        public PartnerWebDavChannel()
            : base(ChannelType.PartnerWebDav)
        {
        }

        /// <summary>
        /// Get channel configuration settings for agent level.
        /// </summary>
        /// <returns>Partner WebDav channel configuration</returns>
        protected override AgentChannelConfig GetAgentChannel()
        {
            // ChannelService.GetAgentChannelByType has no PartnerWebDav case, so this call logs an
            // unsupported-type warning and returns null; the base Distribute does not call it for
            // this channel type.
            return ChannelService.GetAgentChannelByType(ChannelType.PartnerWebDav);
        }

        /// <summary>
        /// Get channel configuration setting
        /// </summary>
        /// <param name="taskID">task id</param>
        /// <returns>Task channel settings for Partner Web Dav</returns>
        protected override TaskChannelEntity GetTaskChannel(Int32 taskID)
        {
            // The base Distribute does not call this for PartnerWebDav, since it skips the
            // per-task channel lookup for this type.
            return AgentController.Current.GetChannelseByTaskIDandType(taskID, ChannelType.PartnerWebDav);
        }

        /// <summary>
        /// Distribute task result by Partner WebDav channel
        /// </summary>
        /// <param name="result">task result</param>
        /// <param name="destinations">list of destinations</param>
        /// <param name="manualExec">is manual execution</param>
        /// <returns>distribution result</returns>
        protected override DistributionResult DistributeResult(ResultEntity result, IList<String> destinations, Boolean manualExec = false)
        {
            LogManager.Logger.Debug("Distribute task result by SAPBackendChannel channel");
            // The task is needed for the file name, the log text and the system-number fallback,
            // so a result whose task cannot be found is dropped with status None.
            TaskEntity task = AgentController.Current.GetTaskEntityByID(result.TaskID);

            if (task == null)
            {
                LogManager.Logger.Warning(string.Format("Cannot find the task for result(ID={0})", result.TaskID));
                return new DistributionResult(ChannelType.PartnerWebDav, DistributionStatus.None);
            }

            // Results marked UploadIgnored are never sent, even on manual execution.
            if (result.Status == ResultStatus.UploadIgnored)
            {
                LogManager.Logger.Warning(string.Format("Result {0} of Task {1}({2}) is ignored.", result.ID, task.Name, task.Guid));
                return new DistributionResult(ChannelType.PartnerWebDav, DistributionStatus.None);
            }

            // Automatic runs skip results already uploaded to the partner, while a manual
            // execution uploads them again.
            if (!manualExec && result.UploadPartnerStatus == UploadChannelStatus.Succeeded)
            {
                LogManager.Logger.Warning(string.Format("Result {0} of Task {1}({2}) is ignored, because it was already successfully uploaded to Partner WebDAV.", result.ID, task.Name, task.Guid));
                return new DistributionResult(ChannelType.PartnerWebDav, DistributionStatus.None);
            }

            // upload stays false unless every step through the file upload finishes without an
            // exception, and it drives all of the status values written below.
            Boolean upload = false;
            Boolean isProviderMode = true;
            try
            {
                // When the partner channel is disabled, no upload is tried and upload stays false,
                // so the result is recorded with Failed1 and Failed is returned.
                if (AgentController.Current.ChannelConfig.PartnerChannel.Enabled)
                {
                    // Certificate auth puts the certificate on the connection and leaves the
                    // credential empty. Password auth sends the configured user name and password.
                    isProviderMode = AuthenticationType.Certificate == AgentController.Current.ChannelConfig.PartnerChannel.AuthType;
                    ConnectionSetting connSetting = new ConnectionSetting(AgentController.Current.ChannelConfig.PartnerChannel.WebDavAddress, isProviderMode);
                    if (!isProviderMode)
                    {
                        connSetting.Credential = new NetworkCredential() { UserName = AgentController.Current.ChannelConfig.PartnerChannel.UserName, Password = AgentController.Current.ChannelConfig.PartnerChannel.Password };
                    }
                    else
                    {
                        connSetting.Credential = new NetworkCredential() { UserName = String.Empty, Password = String.Empty };
                        try
                        {
                            // A missing certificate is only logged, so the connection goes ahead
                            // without a client certificate and any error that follows is caught by
                            // the outer handler.
                            connSetting.ClientCertificates.Add(CertificateUtility.GetCertificateBySerialNumber(AgentController.Current.ChannelConfig.PartnerChannel.CertificateSerialNumber));
                        }
                        catch (Exception ex)
                        {
                            LogManager.Logger.Error("Partner webdav certificate not found", ex);
                        }
                    }
                    connSetting.Proxy = AgentController.Current.GetProxy();
                    WebDavConnection conn = new WebDavConnection(connSetting);

                    // The target folder comes from the connection setting's ResultFolder, not from
                    // the destinations argument.
                    IFolder upFolder = conn.OpenFolder(conn.ConnectionSetting.ResultFolder);
                    // The name is system number, task Guid and the result's create time, with the
                    // current millisecond appended directly and not padded; at millisecond 7 the
                    // name ends in the time followed by "7.xml". Repeated uploads of one result
                    // therefore get different names.
                    String fileName = String.Format("{0}_{1}_{2}{3}.xml", GetSystemNumber(task, result), task.Guid, result.CreateTime.ToHighPrecisionString(), DateTime.Now.Millisecond.ToString());
                    IFile file = upFolder.CreateFile(fileName);
                    // When CreateFile returns null, no content is written, but the flag below is
                    // still set.
                    if (file != null)
                    {
                        // The result's XML text is sent as UTF-8 bytes from memory.
                        Stream content = new MemoryStream(Encoding.UTF8.GetBytes(result.XmlContent));
                        file.Upload(content);
                    }
                    upload = true;
                    LogManager.Logger.Info(string.Format("Upload Result {0} of Task {1}({2}) Successfully.", result.ID, task.Name, task.Guid));
                }
            }
            catch (Exception ex)
            {
                // Any failure in connecting, opening the folder or uploading ends up here and
                // leaves upload false.
                LogManager.Logger.Error(string.Format("Upload Result {0} of Task {1}({2}) failed.", result.ID, task.Name, task.Guid), ex);
            }

            ResultStatus status;
            // When the result is eligible for the SAP backend and that channel is enabled,
            // Uploaded needs both the earlier SAP success and this upload. For example, SAP
            // Succeeded with a failed partner upload gives Approved. The single & evaluates both
            // bools with the same result as &&.
            if (AgentController.Current.CanUploadedTaskResultToSAPBackend(result) && AgentController.Current.ChannelConfig.SapChannel.Enabled)
            {
                status = (result.UploadSAPStatus == UploadChannelStatus.Succeeded & upload) ? ResultStatus.Uploaded: ResultStatus.Approved;
            }
            else
            {
                // When SAP does not apply, the partner outcome alone decides between Uploaded and
                // Approved.
                status = upload ? ResultStatus.Uploaded : ResultStatus.Approved;
            }           

            UploadChannelStatus channelStatus = upload ? UploadChannelStatus.Succeeded : UploadChannelStatus.Failed1;
            // This writes this channel's success or fail status and leaves the other channel's
            // status as it is.
            AgentController.Current.UpdateResultStatus(result, status, channelStatus, UploadChannelStatus.NoChange);
            return new DistributionResult(ChannelType.PartnerWebDav, upload ? DistributionStatus.Distributed : DistributionStatus.Failed);
        }

        /// <summary>
        /// Picks the system number used in the file name. A SystemNumber attribute in the result
        /// XML wins, and a mismatch with the agent's current number is only logged. Without it, the
        /// agent-level number is used, unless the task is not a System task and its company uses a
        /// specific system ID.
        /// </summary>
        private String GetSystemNumber(TaskEntity task, ResultEntity result)
        {
            //Get System number live in result.xml, then check if it is match current, if not then log it.
            //then using current sytem number.

            //  System number priority  is:
            //  1. System number  in result file
            //  2. using the specific system number, otherwise using agent level
            //  3. if it is system wide, use the agent level.

            String sysNumber = String.Empty;
            // Unparsable XML or a missing attribute is silently ignored, and sysNumber stays empty
            // for the fallback below.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(result.XmlContent);
                XmlNode node = null;
                // This matches only a root Task element that carries a SystemNumber attribute.
                node = doc.SelectSingleNode("/Task[@SystemNumber]");
                if (node != null)
                {
                    String curSystemNumber = AgentController.Current.GetAgentLevelSystemNumber(true);
                    // A value that is blank after trimming leaves sysNumber empty, so the fallback
                    // still applies.
                    sysNumber = node.Attributes["SystemNumber"].Value.Trim();
                    if (sysNumber != curSystemNumber)
                    {
                        LogManager.Logger.Warning("Current system number does not match system number in result file.");
                    }
                }
            }
            catch (Exception)
            {
            }

            if (sysNumber == String.Empty)
            {
                sysNumber = AgentController.Current.GetAgentLevelSystemNumber(true);

                // System-category tasks always use the agent-level number.
                if (task.Category == TaskCategory.System)
                    return sysNumber;

                CompanyEntity comp = AgentController.Current.GetCompanyByID(result.CompanyID);

                // An unknown company, or one that does not use a specific system ID, falls back to
                // the agent-level number.
                if (comp == null || comp.UseSpecificSystemID == false)
                    return sysNumber;

                return comp.SystemNumber;
            }

            return sysNumber;
        }

        /// <summary>
        /// Serialize task - package list into xml text
        /// </summary>
        /// <param name="sysNum">agent level system number</param>
        /// <param name="installationNum">agent level installation number</param>
        /// <param name="sapPMREnabledTasks">all sap & pmr enabled tasks and packages</param>
        /// <param name="lastSuccessfullBackendRetrieval">last successfull backend retrieval time - report data time</param>
        /// <returns>serialized xml in string</returns>
        public static String GenerateSAPTaskListXml(String sysNum, String installationNum, IList<Entity> sapPMREnabledTasks, DateTime lastSuccessfullBackendRetrieval)
        {
            // This stays null when filling or serializing throws, so callers receive null on
            // failure.
            String taskListXml = null;
            try
            {
                LogManager.Logger.Info("Serializing SAP Task/Package List to XML.");
                SAPTasksList list = new SAPTasksList();
                FillSAPTasksList(list, sysNum, installationNum, sapPMREnabledTasks, lastSuccessfullBackendRetrieval);
                taskListXml = list.SerializeToXml(false);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to serialize SAP Task/Package List to XML.", ex);
            }
            return taskListXml;
        }

        /// <summary>
        /// Fill data with task and package list
        /// </summary>
        /// <param name="sapTaskList"></param>
        /// <param name="sysNum"></param>
        /// <param name="installationNum"></param>
        /// <param name="sapPMREnabledTasks"></param>
        /// <param name="lastSuccessfullBackendRetrieval"></param>
        public static void FillSAPTasksList(SAPTasksList sapTaskList, String sysNum, String installationNum, IList<Entity> sapPMREnabledTasks, DateTime lastSuccessfullBackendRetrieval)
        {
            sapTaskList.SystemNumber = sysNum;
            sapTaskList.InstallationNumber = installationNum;

            // The customer name is looked up by system and installation number and is empty when
            // no company matches.
            CompanyEntity comp = AgentController.Current.GetCompanyBySNIN(sysNum, installationNum);
            sapTaskList.CustomerName = comp == null ? "" : comp.Name;
            sapTaskList.LastSuccessfullBackendRetrieval = lastSuccessfullBackendRetrieval.ToCompactString();
            sapTaskList.TimeStamp = DateTime.Now.ToCompactString();
            foreach (Object entity in sapPMREnabledTasks)
            {
                PMRSAPTaskInfo taskInfo = new PMRSAPTaskInfo();
                // The dynamic cast lets the runtime pick the TaskEntity or PackageEntity overload.
                // An entity of any other type fails binding, and GenerateSAPTaskListXml catches
                // that failure and returns null.
                FillPMRSAPTaskInfo(taskInfo, entity as dynamic);
                sapTaskList.Tasks.Add(taskInfo);
            }
            // Sorting by TaskID makes the output order independent of the order of the input list.
            sapTaskList.Tasks.Sort((x, y) => x.TaskID.CompareTo(y.TaskID));
        }

        /// <summary>
        /// Method for fill up PMRSAPTaskInfo with TaskEntity
        /// </summary>
        /// <param name="taskInfo">Out parameter - PMRSAPTaskInfo</param>
        /// <param name="task">TaskEntity</param>
        public static void FillPMRSAPTaskInfo(PMRSAPTaskInfo taskInfo, TaskEntity task)
        {
            taskInfo.TaskID = task.Guid;
            taskInfo.Name = task.Name;
            taskInfo.Version = task.Version;
            taskInfo.LastChangeDate = task.PublishDate.ToCompactString();
            taskInfo.Description = task.Description;
            taskInfo.SetDocument(task.Document);
            taskInfo.Priority = task.Priority.ToString();
            taskInfo.Category = task.Category.ToString();
            taskInfo.Status = task.Status.ToString();
            taskInfo.ExecutionMode = task.ExecutionMode.ToString();
            taskInfo.Exclusive = task.Exclusive.ToString();
            taskInfo.RelatedNotes = task.Notes;

            // Generate flags
            taskInfo.Flags = 0;
            // Bit0 = 1 ( is not a on-demand task)
            if (task.ExecutionMode != ExecutionModeType.ManualOnly && task.Schedules != null && task.Schedules.Count > 0)
            {
                // Bit 0 is set only when the task is not ManualOnly and at least one schedule has
                // a recurrence type other than Disabled. The loop stops at the first such
                // schedule.
                foreach (ScheduleEntity schedule in task.Schedules)
                {
                    if (schedule.RecurrenceType == RecurrenceType.Disabled)
                        continue;
                    taskInfo.Flags |= 1;
                    break;
                }
            }

            // Is1toALL
            Boolean is1toALL = AgentController.Current.IsTaskAssignedToCompany(task, "*", false);
            // Is1toALL is 1 when IsTaskAssignedToCompany returns true for the "*" company
            // argument.
            taskInfo.Is1toALL = is1toALL == true ? 1 : 0;
        }

        /// <summary>
        /// Method for fill up PMRSAPTaskInfo with PackageEntity
        /// </summary>
        /// <param name="taskInfo">Out parameter - PMRSAPTaskInfo</param>
        /// <param name="package">PackageEntity</param>
        public static void FillPMRSAPTaskInfo(PMRSAPTaskInfo taskInfo, PackageEntity package)
        {
            // Package fields are mapped onto the task-info shape: the version text goes into
            // Description, and the package description goes into the document.
            taskInfo.TaskID = package.TaskGUID;
            taskInfo.Name = package.Component;
            taskInfo.Version = package.VersionNumber;
            taskInfo.LastChangeDate = package.DownloadDate.ToCompactString();
            taskInfo.Description = package.Version;
            taskInfo.SetDocument(package.Description);
            taskInfo.Priority = package.Priority.ToString();
            taskInfo.Category = package.PackageCategory.ToString();
            taskInfo.Status = package.PackageStatus.ToString();
            taskInfo.RelatedNotes = package.SAPNote;

            // Generate flags
            taskInfo.Flags = 0;
            // Flags is reset to 0 first and bit 0 is never set here, so a package's Flags is
            // always 2.
            taskInfo.Flags |= 2;    // Bit1 = 1 (task is a package)

            // Is1toALL
            taskInfo.Is1toALL = package.IsGeneric ? 1 : 0;
        }
    }
}
