/*
 * Sends a task result by email, with the result's XML file and an HTML rendering of it attached.
 * The task's own email channel settings supply the destinations; when the task has none, or they
 * are at default level, the agent-wide recipients are used. DistributeResult first drops results
 * that task parameters say should not be mailed. It then fills template placeholders, picks a
 * template by whether the result has a company, substitutes the placeholders and hands subject,
 * body and attachments to SMTPService. Once the try block is entered, an audit entry records
 * whether sending succeeded.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using BELTARIA.Agent.Service.Business.Backend;
using BELTARIA.Agent.Service.Business.Notification;
using System.ComponentModel;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Service.Globalization;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.B1;
using SeldeRex.Entities;


namespace BELTARIA.Agent.Service.Business.Channel
{
    class EmailChannel : Channel
    {
        public EmailChannel()
            : base(ChannelType.Email)
        {
        }

        protected override AgentChannelConfig GetAgentChannel()
        {
            return ChannelService.GetAgentChannelByType(ChannelType.Email);
        }

        /// <summary>
        /// Looks up the email channel settings attached to this task; the result is null when the
        /// task has none, and GetDestinations treats that like default level.
        /// </summary>
        protected override TaskChannelEntity GetTaskChannel(int taskID)
        {
            return AgentController.Current.GetChannelseByTaskIDandType(taskID, ChannelType.Email);
        }

        protected override IList<string> GetDestinations(AgentChannelConfig agentChannel, TaskChannelEntity taskChannel)
        {
            // Re-reads the agent channel through GetAgentChannel instead of using the agentChannel
            // argument, and casts it to EmailChannelConfig to get its Recipients.
            EmailChannelConfig emailChannel = GetAgentChannel() as EmailChannelConfig;
            if (taskChannel == null || taskChannel.Level == ChannelLevelType.Default)
            {
                return emailChannel.Recipients;
            }
            else
                return taskChannel.Destinations;
        }
        
        protected override DistributionResult DistributeResult(ResultEntity result, IList<string> destinations, bool manualExec = false)
        {
            LogManager.Logger.Debug("Distribute task result by email");

            var bOperSuccess = false;
            var task = AgentController.Current.GetTaskEntityByID(result.TaskID);

            if (task == null)
            {
                return new DistributionResult(ChannelType.Email, DistributionStatus.None);
            }
            
            
            // Set only when the task Guid equals this fixed value; it selects the
            // backup-statistics branch further down.
            bool bIsDBBackupTask = (task.Guid == "0000000001");
            CompanyEntity company = AgentController.Current.GetCompanyByID(result.CompanyID); 
            // A succeeded result of a GenericHealthCheck task is dropped whenever the task
            // parameter EmailOnlyIfIssueFound reads as true (true is passed as the third
            // argument). These early returns happen before the try block, so they write no audit
            // entry.
            if (task.Category == TaskCategory.GenericHealthCheck && result.ExecuteStatus == ExecutionStatus.Succeeded)
            {
                bool bEmailOnlyIfIssueFound = RSPBizUtilities.GetSpecificParameterValue(task, "EmailOnlyIfIssueFound", true);
                if (bEmailOnlyIfIssueFound)
                {
                    LogManager.Logger.Warning(String.Format("Result {0} of Task {1}({2}) is ignored, because it is configured not to send repetitive results.", result.ID, task.Name, task.Guid));
                    return new DistributionResult(ChannelType.Email, DistributionStatus.None);
                }
            }
            
            // DISCOVERY or USER tasks
            if (task.Category == TaskCategory.System || task.Category == TaskCategory.GenericHealthCheck)
            {
                bool bEmailOnlyIfResultChanged = RSPBizUtilities.GetSpecificParameterValue(task, "EmailOnlyIfResultChanged", true);
                // For System and GenericHealthCheck tasks, a result whose Changed flag is false is
                // dropped when EmailOnlyIfResultChanged reads as true. A GenericHealthCheck result
                // that got past the check above still has to pass this one.
                if (bEmailOnlyIfResultChanged && !result.Changed)
                {
                    LogManager.Logger.Warning(String.Format("Result {0} of Task {1}({2}) is ignored, because it is configured not to send unchanged results.", result.ID, task.Name, task.Guid));
                    return new DistributionResult(ChannelType.Email, DistributionStatus.None);
                }
            }
            
            try
            {
                // The placeholder values collected here are later substituted into the template by
                // ApplyParameters.
                Dictionary<PlaceHolder, string> dictParameters = new Dictionary<PlaceHolder, string>();
                dictParameters[EmailTemplatePlaceholders.TaskName] = task.Name;
                dictParameters[EmailTemplatePlaceholders.ResultCreateTime] = DateUtility.ToLocalShortGeneralDisplayString(result.CreateTime);
                // The SystemID text depends only on whether a company was found for the result's
                // CompanyID.
                dictParameters[EmailTemplatePlaceholders.SystemID] = (company == null) ? ResourceHelper.Current.FormatResourceString(ServiceResources.Text_SysID_NoCompany) : ResourceHelper.Current.FormatResourceString(ServiceResources.Text_SysID_WithCompany);
                dictParameters[EmailTemplatePlaceholders.GeneralRating] = (!string.IsNullOrEmpty(result.GeneralRating)) ? string.Format(ServiceResources.Subject_OutgoingResultRating, RatingString.TranslateRating(result.GeneralRating)) : string.Empty;
                dictParameters[EmailTemplatePlaceholders.TaskExecutionError] = (!string.IsNullOrEmpty(task.LastExecutionStatus.ToString())) ? string.Format(ServiceResources.Subject_TaskResult, RatingString.TranslateRating(task.LastExecutionStatus.ToString())) : string.Empty;
                dictParameters[EmailTemplatePlaceholders.CompanyName] = (company == null) ? string.Empty : company.Name;                

                // The template name depends on the company: OutgoingSystemResult when there is
                // none, OutgoingDatabaseResult when there is one. A null template ends
                // distribution as Failed, and the finally block audits it as Failed.
                StringBuilder stringBuilder = EmailTemplateService.Instance.ReadTemplate((company == null) ? "OutgoingSystemResult" : "OutgoingDatabaseResult");
                if (stringBuilder == null) return new DistributionResult(ChannelType.Email, DistributionStatus.Failed);

                // generate result files
                List<string> attachedFiles = new List<string>();

                // For the flagged task the task name gets a suffix and the rating is replaced. For
                // example, task "Backup" with company database "DB1" becomes "Backup (DB1)", and
                // with no company it becomes "Backup (Instance)".
                if (bIsDBBackupTask)
                {
                    BackupStatisticEntity backupStatistic = AgentController.Current.GetBackupStatisticsByResult(result); 
                    if (company != null)
                    {
                        NotificationService.Instance.SetSystemIDTemplateParameters(dictParameters, company);
                    }
                    else
                    {
                        // Without a company, the system ID placeholders are filled from this
                        // result's backup statistics.
                        NotificationService.Instance.SetSystemIDTemplateParameters(dictParameters, backupStatistic);
                    }
                    dictParameters[EmailTemplatePlaceholders.TaskName] += string.Format(" ({0})", (company == null) ? "Instance" : company.DataBaseName);
                    dictParameters[EmailTemplatePlaceholders.GeneralRating] = NotificationService.Instance.GetDBBackupStatusStr(backupStatistic, result, company);
                }
                else
                {
                    if (company != null)
                    {
                        NotificationService.Instance.SetSystemIDTemplateParameters(dictParameters, company);
                    }
                    else
                    {
                        NotificationService.Instance.SetSystemIDTemplateParameters(dictParameters);
                    }
                }


                string fileXml = RSPBizUtilities.GetDirOutput();
                // Adds the platform directory separator only when the output folder does not
                // already end with one, so the attachment path is formed the same way in both
                // cases.
                if (!fileXml.EndsWith(Path.DirectorySeparatorChar.ToString())) fileXml += Path.DirectorySeparatorChar;
                fileXml += result.ToFileName();
                attachedFiles.Add(fileXml);

                //html
                string fileHtml = fileXml.Replace(".xml", ".html");
                // The HTML name replaces every ".xml" in the XML path, so out\r1.xml becomes
                // out\r1.html. An existing HTML file is reused; otherwise one is produced from the
                // XML, and the ref argument lets the transform change the path that gets attached.
                if (!File.Exists(fileHtml))
                {
                    RSPBizUtilities.TransformXmlReport2Html(fileXml, ref fileHtml, task);
                }
                attachedFiles.Add(fileHtml);
               
                // Placeholders are applied to the builder before the subject and body are read
                // from it, so both get the substituted text.
                NotificationService.Instance.ApplyParameters(stringBuilder, dictParameters);
                string subject = NotificationService.Instance.ReadSubject(stringBuilder);
                string body = NotificationService.Instance.ReadBody(stringBuilder);
                // The task Guid and Medium priority go with the mail, and destinations is passed
                // through unchanged.
                bOperSuccess = SMTPService.SendMail(destinations, subject, body, attachedFiles, task.Guid, NotificationPriority.Medium);

                // Distributed is returned only if SendMail reports true; the audit entry
                // reflects the same flag.
                return new DistributionResult(ChannelType.Email, bOperSuccess ? DistributionStatus.Distributed : DistributionStatus.Failed);
            }
            catch (Exception e)
            {
                // Exceptions are logged and reported as Failed rather than rethrown. An exception
                // raised before SendMail returns leaves bOperSuccess false, so the audit entry
                // says Failed.
                LogManager.Logger.Error("Send task execution success notification by EMail failed", e);
                return new DistributionResult(ChannelType.Email, DistributionStatus.Failed);
            }
            finally
            {
                // task is not null here, because the null case returned before the try block was
                // entered.
                string strContent = string.Format("{0} to distribute result {1}(Result ID= {2}, Task Guid ={3}) via Email channel",
                                                        bOperSuccess ? "Successful" : "Failed",
                                                        result.Name,
                                                        result.ID,
                                                        task.Guid);

                AuditLogService.Instance.LogSystemOperation(bOperSuccess ? AuditType.Information : AuditType.Error, "Distribute result", strContent);
            }
        }
    }
}
