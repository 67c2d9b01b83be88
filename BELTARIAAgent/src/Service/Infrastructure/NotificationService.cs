/*
 * Builds and sends e-mail notifications for agent events such as task approvals, execution
 * failures, company list changes, package updates, directory size limits and content uploads. Each
 * Notify method fills a map from PlaceHolder to text, usually adds host, installation number,
 * system number and database server through SetSystemIDTemplateParameters, and loads a named
 * template from EmailTemplateService. When that template is null, the method returns early with
 * false or nothing. ApplyParameters replaces the placeholders in the template text.
 * SendNotification then uses the first line as the subject and the rest as the body, sets them on
 * a decorated EmailNotification and calls Notify. Send errors are logged and become false rather
 * than being thrown, and a lazily created shared instance is reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Extensions;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Notification;
using BELTARIA.Agent.Service.Globalization;
using BELTARIA.Agent.Service.Business.B1;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// Keeps no state between calls apart from the shared instance. Each Notify call builds its own
    /// parameter map, so placeholder values never carry over from one notification to the next.
    /// </summary>
    internal class NotificationService
    {
        #region Public Properies

        /// <summary>
        /// The object is created on the first read and the same one is returned on every later
        /// read. Nothing here clears it.
        /// </summary>
        public static NotificationService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NotificationService();
                }

                return instance;
            }
        }

        #endregion

        #region Private Methods
        private Dictionary<PlaceHolder, string> GetTemplateParameters()
        {
            return new Dictionary<PlaceHolder, string>();
        }

        /// <summary>
        /// Replaces every occurrence of each key's Value text in the template, in the dictionary's
        /// enumeration order. A replacement value that itself contains another placeholder's text
        /// can be replaced again by a later entry. Placeholders with no entry in the map stay in
        /// the template as written.
        /// </summary>
        public void ApplyParameters(StringBuilder template, Dictionary<PlaceHolder, string> parameters)
        {

            foreach (KeyValuePair<PlaceHolder, string> it in parameters)
            {
                template.Replace(it.Key.Value, it.Value);
            }
        }

        /// <summary>
        /// Takes the first line of the filled template as the subject and trims it. For "  Disk
        /// alert \r\nBody" the subject is "Disk alert". For empty text, ReadLine returns null and
        /// Trim throws, and SendNotification catches this as a failed send.
        /// </summary>
        public string ReadSubject(StringBuilder template)
        {
            using (StringReader reader = new StringReader(template.ToString()))
            {
                return reader.ReadLine().Trim();
            }
        }

        /// <summary>
        /// The body is everything after the first line, trimmed at both ends. Parameters are
        /// applied before this split, so a value with a line break inside the first line moves text
        /// into the body.
        /// </summary>
        public string ReadBody(StringBuilder template)
        {
            using (StringReader reader = new StringReader(template.ToString()))
            {
                // Skips the subject line so that it does not appear again in the body.
                reader.ReadLine();
                return reader.ReadToEnd().Trim();
            }
        }

        /// <summary>
        /// Sends the "SystemError" template, with the message followed by every exception in the
        /// inner-exception chain. It returns nothing, so the caller cannot tell whether the mail
        /// went out.
        /// </summary>
        public void NotifySysemException(string message, Exception exception)
        {
            string errorMessage = message + "\n";

            // Walks outer to inner. For "Sync failed" with an exception that wraps one inner
            // exception, the text is "Sync failed\n", then the outer exception's ToString and
            // "\n", then the inner one's ToString and "\n". A null exception leaves only the
            // message line.
            while (exception != null)
            {
                errorMessage += exception + "\n";
                exception = exception.InnerException;
            }

            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.Error, errorMessage }
            };

            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("SystemError");
            // A missing template ends the call quietly. Nothing is logged at this point.
            if (template == null) return;

            ApplyParameters(template, parameters);

            SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// Fills the task fields and system IDs, then sends the "NewTaskApproval" template. It
        /// returns false when the template is missing, otherwise the result of SendNotification.
        /// </summary>
        public bool NotifyNewTaskApproval(TaskEntity taskEntity)
        {
            var parameters = new Dictionary<PlaceHolder, string>();

            SetTaskTemplateParameters(taskEntity, parameters);
            // The execution-result placeholder gets ServiceResources.Subject_TaskResult formatted
            // with the translated rating of LastExecutionStatus, or an empty string when the
            // status text is empty. The same expression is repeated in the other task and upload
            // notifications.
            parameters[EmailTemplatePlaceholders.TaskExecutionError] = !string.IsNullOrEmpty(taskEntity.LastExecutionStatus.ToString()) ? string.Format(ServiceResources.Subject_TaskResult, taskEntity.LastExecutionStatus.ToString().TranslateRating()) : string.Empty;
            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("NewTaskApproval");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            // The EmailNotification is wrapped first in the approval decorator and then in the
            // new-task decorator. The subject and body are set on the outermost object.
            return SendNotification(template, new NewTaskApprovalDecorator(new ApprovalNotificationDecorator(new EmailNotification())));
        }

        /// <summary>
        /// Same steps as NotifyNewTaskApproval, but it uses the "UpdateTaskApproval" template and
        /// the task-updating approval decorator.
        /// </summary>
        public bool NotifyTaskUpdateApproval(TaskEntity taskEntity)
        {
            var parameters = new Dictionary<PlaceHolder, string>();

            SetTaskTemplateParameters(taskEntity, parameters);
            parameters[EmailTemplatePlaceholders.TaskExecutionError] = !string.IsNullOrEmpty(taskEntity.LastExecutionStatus.ToString()) ? string.Format(ServiceResources.Subject_TaskResult, taskEntity.LastExecutionStatus.ToString().TranslateRating()) : string.Empty;
            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("UpdateTaskApproval");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new TaskUpdatingApprDecorator(new ApprovalNotificationDecorator(new EmailNotification())));
        }

        /// <summary>
        /// Only the service-name placeholder is filled, from GetFullAddress(true). No system ID
        /// values are added, so those placeholders stay in the "DatabaseServiceOffline" text as
        /// written.
        /// </summary>
        public bool NotifyDatabaseServiceOffline(B1ConnectionEntity b1ConnectionEntity)
        {
            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.ServiceName, b1ConnectionEntity.GetFullAddress(true) }
            };

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("DatabaseServiceOffline");
            if (template != null)
            {
                ApplyParameters(template, parameters);

                return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
            }

            return false;
        }

        public bool NotifyImmediateContentUploadFinished(CurUploadRequestEntity curUploadRequestEntity)
        {
            // The file size is the sum of all content sizes, starting from 0L. For sizes 1024 and
            // 3072 the total is 4096, which FormatSize then renders. The WebDAV directory is
            // "uri/directory/folder", joined with '/'. The decryption key is placed in the mail
            // text.
            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.ContentCount, curUploadRequestEntity.Contents.Count.ToString() },
                { EmailTemplatePlaceholders.ContentFileSize, curUploadRequestEntity.Contents.Select(it => it.Size).Aggregate(0L, (total, it) => total + it).FormatSize() },
                { EmailTemplatePlaceholders.ContentRequestPriority, curUploadRequestEntity.Priority.ToString() },
                { EmailTemplatePlaceholders.ContentWebDavServer, curUploadRequestEntity.Information.WebDavUri },
                { EmailTemplatePlaceholders.ContentWebDavDirectory, string.Format("{0}/{1}/{2}", curUploadRequestEntity.Information.WebDavUri, curUploadRequestEntity.Information.WebDavDirectory, curUploadRequestEntity.GetFolderName()) },
                { EmailTemplatePlaceholders.ContentDecryptionKey, curUploadRequestEntity.EncryptionKey },
                { EmailTemplatePlaceholders.TaskDescription, curUploadRequestEntity.Task.Description }
            };

            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("ImmediateContentUploadFinished");
            // Both templates are loaded before either one is used. The "ContentUploadFinished"
            // template gets the same parameters as the immediate one.
            StringBuilder template2 = EmailTemplateService.Instance.ReadTemplate("ContentUploadFinished");

            parameters[EmailTemplatePlaceholders.TaskExecutionError] = !string.IsNullOrEmpty(curUploadRequestEntity.Task.LastExecutionStatus.ToString()) ? string.Format(ServiceResources.Subject_TaskResult, curUploadRequestEntity.Task.LastExecutionStatus.ToString().TranslateRating()) : string.Empty;

            // Without the general upload template, neither mail is sent and the method returns
            // false.
            if (template2 == null) return false;

            ApplyParameters(template2, parameters);

            // The general mail is sent first, and its result is ignored.
            SendNotification(template2, new CurNotificationDecorator(new EmailNotification(), curUploadRequestEntity, true, false));
            // If only the immediate template is missing, the general mail has already been sent
            // but the method still returns false.
            if (template == null) return false;

            ApplyParameters(template, parameters);

            // The second mail is sent with High priority, and the method returns only this send's
            // result.
            return SendNotification(template, new CurNotificationDecorator(new EmailNotification() { Priority = NotificationPriority.High }, curUploadRequestEntity, false, true));
        }

        /// <summary>
        /// Uses the task fields, system IDs and execution result with the "MandatoryParameter"
        /// template, through the general decorator.
        /// </summary>
        public bool NotifyTaskMandatoryParameter(TaskEntity taskEntity)
        {
            var parameters = new Dictionary<PlaceHolder, string>();

            SetTaskTemplateParameters(taskEntity, parameters);
            parameters[EmailTemplatePlaceholders.TaskExecutionError] = !string.IsNullOrEmpty(taskEntity.LastExecutionStatus.ToString()) ? string.Format(ServiceResources.Subject_TaskResult, taskEntity.LastExecutionStatus.ToString().TranslateRating()) : string.Empty;
            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("MandatoryParameter");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// The execute time is the local time when this method runs, not when the task ran. The log
        /// folder path comes from Utility.GetLogFolder.
        /// </summary>
        public void NotifyTaskExecutionFailure(string taskName, string errorMessage, CompanyEntity company)
        {
            var parameters = new Dictionary<PlaceHolder, string>();

            parameters[EmailTemplatePlaceholders.TaskName] = taskName;
            parameters[EmailTemplatePlaceholders.TaskExecuteTime] = DateTime.Now.ToLocalShortGeneralDisplayString();
            parameters[EmailTemplatePlaceholders.TaskExecutionError] = errorMessage;
            parameters[EmailTemplatePlaceholders.LogFolder] = Utility.GetLogFolder();
            parameters[EmailTemplatePlaceholders.CompanyName] = company.Name != string.Empty ? company.Name : string.Empty;
            // The company overload fills the system IDs and then sets the company's database name
            // and name. If a connection is found for the company, it also sets that connection's
            // address as the database server.
            SetSystemIDTemplateParameters(parameters, company);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("ExecutionFailed");
            if (template == null) return;

            ApplyParameters(template, parameters);

            SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// A null result skips the notification entirely. The time placeholder uses the result's
        /// CreateTime, not the current time.
        /// </summary>
        public void NotifyNewResultToApprove(TaskEntity taskEntity, ResultEntity resultEntity, CompanyEntity company)
        {
            if (resultEntity == null) return;

            var parameters = new Dictionary<PlaceHolder, string>();

            parameters[EmailTemplatePlaceholders.TaskExecuteTime] = resultEntity.CreateTime.ToLocalShortGeneralDisplayString();
            parameters[EmailTemplatePlaceholders.TaskName] = taskEntity.Name;
            parameters[EmailTemplatePlaceholders.TaskCategory] = taskEntity.Category.ToString();
            parameters[EmailTemplatePlaceholders.TaskDescription] = taskEntity.Description;
            parameters[EmailTemplatePlaceholders.ResultDescription] = resultEntity.Description;
            parameters[EmailTemplatePlaceholders.ResultStatus] = resultEntity.Status.ToString();
            // The system and company values are set before the execution result and company name,
            // so those two later assignments are the final values.
            SetSystemIDTemplateParameters(parameters, company);

            parameters[EmailTemplatePlaceholders.TaskExecutionError] = !string.IsNullOrEmpty(taskEntity.LastExecutionStatus.ToString()) ? string.Format(ServiceResources.Subject_TaskResult, taskEntity.LastExecutionStatus.ToString().TranslateRating()) : string.Empty;
            parameters[EmailTemplatePlaceholders.CompanyName] = company.Name != string.Empty ? company.Name : string.Empty;

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("OutgoingApproval");
            if (template == null) return;

            ApplyParameters(template, parameters);

            // The mail goes through the result-approval decorator, which wraps the approval
            // decorator.
            SendNotification(template, new ResultApprovalDecorator(new ApprovalNotificationDecorator(new EmailNotification())));
        }

        /// <summary>
        /// Sends "HealingNeeded" with the task name, company name, company database and system IDs.
        /// It is the same as the repetitive variant except for the template name.
        /// </summary>
        public void NotifyHealingNeeded(string taskName, CompanyEntity company)
        {
            var parameters = new Dictionary<PlaceHolder, string>();

            parameters[EmailTemplatePlaceholders.TaskName] = taskName;
            parameters[EmailTemplatePlaceholders.CompanyName] = company.Name;
            SetSystemIDTemplateParameters(parameters, company);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("HealingNeeded");
            if (template == null) return;

            ApplyParameters(template, parameters);

            SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// Same steps as NotifyHealingNeeded, but with the "RepetitiveHealingNeeded" template.
        /// </summary>
        public void NotifyRepetitiveHealingNeeded(string taskName, CompanyEntity company)
        {
            var parameters = new Dictionary<PlaceHolder, string>();

            parameters[EmailTemplatePlaceholders.TaskName] = taskName;
            parameters[EmailTemplatePlaceholders.CompanyName] = company.Name;
            SetSystemIDTemplateParameters(parameters, company);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("RepetitiveHealingNeeded");
            if (template == null) return;

            ApplyParameters(template, parameters);

            SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// A null or empty list sends nothing.
        /// </summary>
        public void NotifyNewCompanyFound(List<CompanyEntity> companies)
        {
            if (companies == null || companies.Count < 1) return;

            // Each company becomes one line, "Name (DbName)". For companies A/DB1 and B/DB2 the
            // text is "A (DB1)", a newline, then "B (DB2)". The final Trim removes the trailing
            // newline.
            StringBuilder companyList = new StringBuilder();
            foreach (CompanyEntity company in companies)
            {
                companyList.Append(company.Name).Append(" (").Append(company.DbName).Append(")").AppendLine();
            }

            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.CompanyList, companyList.ToString().Trim() },
            };
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("NewCompanyFound");
            if (template == null) return;

            ApplyParameters(template, parameters);

            SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// Same list format as NotifyNewCompanyFound, but sent with the "CompanyRemoved" template.
        /// </summary>
        public void NotifyCompanyRemoved(List<CompanyEntity> companies)
        {
            if (companies == null || companies.Count < 1) return;

            StringBuilder companyList = new StringBuilder();
            foreach (CompanyEntity company in companies)
            {
                companyList.Append(company.Name).Append(" (").Append(company.DbName).Append(")").AppendLine();
            }

            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.CompanyList, companyList.ToString().Trim() },
            };
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("CompanyRemoved");
            if (template == null) return;

            ApplyParameters(template, parameters);

            SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        public void NotifyDirectoryChannelExceeded(int maximumSize, long totalDirectorySize, DateTime startDate, DateTime endDate)
        {
            // The byte total is divided by RSPConstants.MEGABYTE as a float and shown with two
            // decimals. A total of 2.5 times MEGABYTE appears as "2.50", using the current
            // culture's decimal separator. The maximum size is passed through as given.
            float totalDirSize = (float)totalDirectorySize / RSPConstants.MEGABYTE;

            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.MaximumSize, maximumSize.ToString() },
                { EmailTemplatePlaceholders.Directory, Business.Utilities.RSPBizUtilities.GetDirOutput() },
                { EmailTemplatePlaceholders.DirectorySize, totalDirSize.ToString("0.00") },
                { EmailTemplatePlaceholders.StartDate, startDate.ToLocalShortGeneralDisplayString() },
                { EmailTemplatePlaceholders.EndDate, endDate.ToLocalShortGeneralDisplayString() },
            };
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("DirSizeExceeded");
            if (template == null) return;

            ApplyParameters(template, parameters);

            SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// Only the execution-result placeholder is filled. No task or system ID values are set for
        /// the "NewCertificate" template.
        /// </summary>
        public bool NotifyNewCertificateTask(TaskEntity taskEntity)
        {
            var parameters = new Dictionary<PlaceHolder, string>();
            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("NewCertificate");
            if (template == null) return false;

            parameters[EmailTemplatePlaceholders.TaskExecutionError] = !string.IsNullOrEmpty(taskEntity.LastExecutionStatus.ToString()) ? string.Format(ServiceResources.Subject_TaskResult, taskEntity.LastExecutionStatus.ToString().TranslateRating()) : string.Empty;
            ApplyParameters(template, parameters);

            SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
            // Returns true once the template is found, whatever SendNotification reports.
            return true;
        }

        public bool NotifyNewCurRequestApproval(CurUploadRequestEntity request)
        {
            // Returns false without sending when the request or its task is null.
            if (request == null || request.Task == null) return false;

            var parameters = new Dictionary<PlaceHolder, string>();
            SetTaskTemplateParameters(request.Task, parameters);

            parameters[EmailTemplatePlaceholders.TaskExecutionError] = !string.IsNullOrEmpty(request.Task.LastExecutionStatus.ToString()) ? string.Format(ServiceResources.Subject_TaskResult, request.Task.LastExecutionStatus.ToString().TranslateRating()) : string.Empty;

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("NewCurRequestApproval");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// Fills the package fields and system IDs for the "NewUpdateFound" template.
        /// </summary>
        public bool NotifyNewUpdateFound(PackageEntity package)
        {
            var parameters = new Dictionary<PlaceHolder, string>();
            SetPackageTemplateParameters(parameters, package);
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("NewUpdateFound");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        public bool NotifyDownloadFinished(PackageEntity package)
        {
            // The download path comes from the agent's current download configuration, not from
            // the package.
            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.PackageComponent, package.Component },
                { EmailTemplatePlaceholders.PackageVersion, package.Version },
                { EmailTemplatePlaceholders.PackageDownloadPath, AgentController.Current.DownloadConfig.DownloadPath }
            };
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("PackageDownloadFinished");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        public bool NotifyPDDownloadDirectoryExceeded()
        {
            // Both sizes are printed with a " MB" suffix appended to the values returned by
            // AgentController.
            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.PackageDownloadPath, AgentController.Current.DownloadConfig.DownloadPath },
                { EmailTemplatePlaceholders.PackageDownloadCurrentFolderSize, string.Format("{0} MB", AgentController.Current.GetDownloadFolderSize()) },
                { EmailTemplatePlaceholders.PackageDownloadMaximumFolderSize, string.Format("{0} MB", AgentController.Current.DownloadConfig.MaximumDirectorySize) }
            };
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("PDDirSizeExceeded");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// The five methods below differ only in the template name passed to
        /// SendPackageNotification.
        /// </summary>
        public bool NotifyNewUpdateDownloadedWithManualInstallation(PackageEntity package)
        {
            return SendPackageNotification(package, "ManualInstallation");
        }

        public bool NotifyNewUpdateDownloadFinished(PackageEntity package)
        {
            return SendPackageNotification(package, "NewUpdateDownloaded");
        }

        public bool NotifyNewUpdateInstalled(PackageEntity package)
        {
            return SendPackageNotification(package, "NewUpdateInstalled");
        }

        public bool NotifyDownloadedUpdateRemoved(PackageEntity package)
        {
            return SendPackageNotification(package, "UpdateRemoved");
        }

        public bool NotifyInstalledUpdateInvalid(PackageEntity package)
        {
            return SendPackageNotification(package, "InstalledUpdateInvalid");
        }

        public bool NotifyUpdateDownloadFailed(PackageEntity package)
        {
            // The error text is the resource message for the package's ErrorCodeInt. The package
            // and system ID values are added after it.
            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.Error, ResourceHelper.Current.GetServiceExceptionMessage(package.ErrorCodeInt) }
            };
            SetPackageTemplateParameters(parameters, package);
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("DownloadFailed");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        public bool NotifyContentUploadFinished(CurUploadRequestEntity request)
        {
            // A null request returns false. A request with no contents reports a count of 0 and a
            // size of 0.
            if (request == null) return false;

            long totalSize = 0;
            foreach (var it in request.Contents)
                totalSize += it.Size;

            // Here the server placeholder is the URI and directory joined with no separator, and
            // the directory placeholder holds only the folder name. The immediate variant above
            // builds these values differently.
            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.ContentCount, request.Contents.Count.ToString() },
                { EmailTemplatePlaceholders.ContentFileSize, totalSize.FormatSize() },
                { EmailTemplatePlaceholders.ContentRequestPriority, request.Priority.ToString() },
                { EmailTemplatePlaceholders.ContentWebDavServer, request.Information.WebDavUri + request.Information.WebDavDirectory },
                { EmailTemplatePlaceholders.ContentWebDavDirectory, request.GetFolderName() },
                { EmailTemplatePlaceholders.TaskDescription, request.Task.Description },
            };
            SetSystemIDTemplateParameters(parameters);

            parameters[EmailTemplatePlaceholders.TaskExecutionError] = !string.IsNullOrEmpty(request.Task.LastExecutionStatus.ToString()) ? string.Format(ServiceResources.Subject_TaskResult, request.Task.LastExecutionStatus.ToString().TranslateRating()) : string.Empty;

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("ContentUploadFinished");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            // Both flags passed to the upload decorator are true here. The immediate variant
            // splits them across its two mails.
            return SendNotification(template, new CurNotificationDecorator(new EmailNotification(), request, true, true));
        }

        public bool NotifyContentUploadFailed(CurUploadRequestEntity request)
        {
            if (request == null) return false;

            // Each list stays "N/A" when no matching content is in error.
            string databaseLists = "N/A";
            // The database list takes contents whose type reports IsDatabase and whose status is
            // Error. The Cast requires every selected ContentDetails to be a DbContentDetails;
            // otherwise InvalidCastException is thrown before any mail is built.
            var databaseEntities = request.Contents.Where(it => it.Type.IsDatabase() && it.Status == CurContentStatus.Error).ToList();
            if (databaseEntities.Count != 0)
            {
                // The list starts with RSPCharHelper.NewLine, then adds one line per entry:
                // RSPCharHelper.Tab, the name, then NewLine. For databases A and B it reads
                // NewLine, Tab A NewLine, Tab B NewLine.
                databaseLists = databaseEntities.Select(it => it.ContentDetails).Cast<DbContentDetails>().Aggregate(RSPCharHelper.NewLine, (current, it) => current + RSPCharHelper.Tab + it.DatabaseName + RSPCharHelper.NewLine);
            }

            string logLists = "N/A";
            // The log list uses failed B1Log contents and shows their file names.
            var logEntities = request.Contents.Where(it => it.Type == CurContentType.B1Log && it.Status == CurContentStatus.Error).ToList();
            if (logEntities.Count != 0)
            {
                logLists = logEntities.Aggregate(RSPCharHelper.NewLine, (current, it) => current + RSPCharHelper.Tab + it.FileName + RSPCharHelper.NewLine);
            }

            string fileLists = "N/A";
            // The file list selects the same failed B1Log contents and shows the PcName from each
            // one's B1LogContentDetails.
            var fileEntities = request.Contents.Where(it => it.Type == CurContentType.B1Log && it.Status == CurContentStatus.Error).ToList();
            if (fileEntities.Count != 0)
            {
                fileLists = fileEntities.Select(it => it.ContentDetails).Cast<B1LogContentDetails>().Aggregate(RSPCharHelper.NewLine, (current, it) => current + RSPCharHelper.Tab + it.PcName + RSPCharHelper.NewLine);
            }

            // The server placeholder joins the URI and directory with
            // Path.AltDirectorySeparatorChar, which is '/'.
            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.Error, ResourceHelper.Current.GetServiceExceptionMessage(request.ErrorCode) },
                { EmailTemplatePlaceholders.TaskGUID, request.Task.Guid },
                { EmailTemplatePlaceholders.TaskName, request.Task.Name },
                { EmailTemplatePlaceholders.ContentWebDavServer, request.Information.WebDavUri + Path.AltDirectorySeparatorChar + request.Information.WebDavDirectory },
                { EmailTemplatePlaceholders.ContentWebDavDirectory, request.GetFolderName() },
                { EmailTemplatePlaceholders.TaskDescription, request.Task.Description },
                { EmailTemplatePlaceholders.Contents_Databases, databaseLists },
                { EmailTemplatePlaceholders.Contents_Logs, logLists },
                { EmailTemplatePlaceholders.Contents_Files, fileLists }
            };

            parameters[EmailTemplatePlaceholders.TaskExecutionError] = !string.IsNullOrEmpty(request.Task.LastExecutionStatus.ToString()) ? string.Format(ServiceResources.Subject_TaskResult, request.Task.LastExecutionStatus.ToString().TranslateRating()) : string.Empty;
            // The system ID values are added after the content values. They fill the host,
            // installation number, system number and database server placeholders.
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("ContentUploadFailed");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new CurNotificationDecorator(new EmailNotification(), request, true, true));
        }

        /// <summary>
        /// A null package returns false. The package category selects both the version text and the
        /// template.
        /// </summary>
        public bool NotifyInstalledPackageObsolete(PackageEntity package)
        {
            if (package == null) return false;

            // For the RSP category, the version is the agent's own version from
            // Utility.VersionNumber. For any other category, it is the package's VersionNumber.
            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.PackageVersion, package.PackageCategory == PackageCategory.RSP ? Utility.FormatVersion(Utility.VersionNumber) : package.VersionNumber },
            };
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate(package.PackageCategory == PackageCategory.RSP ? "RSPVersionObsolete" : "B1VersionObsolete");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// Only the system ID values are filled. The package is not read.
        /// </summary>
        public bool NotifyUpgradeWait(PackageEntity package)
        {
            var parameters = new Dictionary<PlaceHolder, string>();
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("UpgradeWait");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        public bool NotifyUpgradeSuccessfully(PackageEntity package)
        {
            // Shows the package's VersionNumber next to the agent's full version from
            // Utility.GetFullVersion.
            var parameters = new Dictionary<PlaceHolder, string>()
            {
                { EmailTemplatePlaceholders.PackageVersion, package.VersionNumber },
                { EmailTemplatePlaceholders.PackageCurrentVersion, Utility.GetFullVersion() }
            };
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate("UpgradeSuccessfully");
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// Shared by the package notifications that need only the package fields and system IDs.
        /// The result is false when the template is missing or the send fails.
        /// </summary>
        private bool SendPackageNotification(PackageEntity package, string templateName)
        {
            var parameters = new Dictionary<PlaceHolder, string>();
            SetPackageTemplateParameters(parameters, package);
            SetSystemIDTemplateParameters(parameters);

            StringBuilder template = EmailTemplateService.Instance.ReadTemplate(templateName);
            if (template == null) return false;

            ApplyParameters(template, parameters);

            return SendNotification(template, new GeneralNotificationDecorator(new EmailNotification()));
        }

        /// <summary>
        /// Fills the task name, category, version, priority, publish date and description, and ends
        /// with the system ID values.
        /// </summary>
        private void SetTaskTemplateParameters(TaskEntity taskEntity, Dictionary<PlaceHolder, string> parameters)
        {
            parameters[EmailTemplatePlaceholders.TaskName] = taskEntity.Name;
            parameters[EmailTemplatePlaceholders.TaskCategory] = taskEntity.Category.ToString();
            parameters[EmailTemplatePlaceholders.TaskVersion] = taskEntity.Version;
            parameters[EmailTemplatePlaceholders.TaskPriority] = taskEntity.Priority.ToString();
            parameters[EmailTemplatePlaceholders.TaskPublishDate] = taskEntity.PublishDate.ToLocalShortGeneralDisplayString();
            parameters[EmailTemplatePlaceholders.TaskDescription] = taskEntity.Description;
            SetSystemIDTemplateParameters(parameters);
        }

        /// <summary>
        /// Fills the package fields. Priority and upgrade mode are shown through ToString, and the
        /// size through FormatSize.
        /// </summary>
        private void SetPackageTemplateParameters(Dictionary<PlaceHolder, string> parameters, PackageEntity package)
        {
            parameters[EmailTemplatePlaceholders.PackageComponent] = package.Component;
            parameters[EmailTemplatePlaceholders.PackageVersion] = package.Version;
            parameters[EmailTemplatePlaceholders.PackageCurrentVersion] = GetCurrentVersion(package);
            parameters[EmailTemplatePlaceholders.PackagePriority] = package.Priority.ToString();
            parameters[EmailTemplatePlaceholders.PackageSize] = package.TotalSize.FormatSize();
            parameters[EmailTemplatePlaceholders.PackageSapNoteUrl] = package.SAPNoteURL;
            parameters[EmailTemplatePlaceholders.PackageUpgradeMode] = package.UpgradeMode.ToString();
            parameters[EmailTemplatePlaceholders.PackageDescription] = package.Description;
        }

        private string GetCurrentVersion(PackageEntity package)
        {
            return Utility.FormatVersion();
        }

        /// <summary>
        /// The plain overload runs first so that its database server value can then be replaced by
        /// the company's connection address. If no connection is found, the value from
        /// GetDatabaseServer stays.
        /// </summary>
        public void SetSystemIDTemplateParameters(Dictionary<PlaceHolder, string> parameters, CompanyEntity company)
        {
            SetSystemIDTemplateParameters(parameters);

            parameters[EmailTemplatePlaceholders.CompanyDatabaseName] = company.DbName;
            parameters[EmailTemplatePlaceholders.CompanyName] = company.Name;

            var b1ConnectionEntity = AgentController.Current.GetB1ConnectionEntityByCompany(company);
            if (b1ConnectionEntity != null)
            {
                parameters[EmailTemplatePlaceholders.DatabaseServer] = b1ConnectionEntity.Address;
            }
        }

        /// <summary>
        /// Like the company overload, but the database name and server come from the backup record,
        /// and the server is always overwritten.
        /// </summary>
        public void SetSystemIDTemplateParameters(Dictionary<PlaceHolder, string> parameters, BackupStatisticEntity backupResult)
        {
            SetSystemIDTemplateParameters(parameters);

            parameters[EmailTemplatePlaceholders.CompanyDatabaseName] = backupResult.DbName;
            parameters[EmailTemplatePlaceholders.DatabaseServer] = backupResult.Server;
        }

        /// <summary>
        /// The three helper getters return an empty string on error, so a notification can still be
        /// sent when an ID lookup fails.
        /// </summary>
        public void SetSystemIDTemplateParameters(Dictionary<PlaceHolder, string> parameters)
        {
            parameters[EmailTemplatePlaceholders.HostName] = Business.Utilities.RSPBizUtilities.GetHostName();
            parameters[EmailTemplatePlaceholders.InstallationNumber] = GetAgentLevelInstallationNumber();   // the Agent Level Installation Number
            parameters[EmailTemplatePlaceholders.SystemNumber] = GetAgentLevelSystemNumber();             // the Agent Level System Number
            parameters[EmailTemplatePlaceholders.DatabaseServer] = GetDatabaseServer();
        }

        /// <summary>
        /// Picks one status text and checks the failures in a fixed order: DBCC, validity, database
        /// backup, file backup. Only when none of them is Fail does it use the result's execute
        /// status. For example, a validity Fail combined with a file backup Fail gives the validity
        /// text. The result is read only in the last two branches.
        /// </summary>
        public string GetDBBackupStatusStr(BackupStatisticEntity bkHistory, ResultEntity result, CompanyEntity company)
        {
            string strStatus = "";

            //If [DBCC RESULT] = Fail, will show “DBCC Fail”.
            if (bkHistory.DBCCStatus == ActionResultStatus.Fail)
            {
                strStatus = ServiceResources.BKHistory_DBCCFail;
            }
            //If [DB Validity Last Execution] = Fail, will show “Validity Fail”.
            else if (bkHistory.ValidityStatus == ActionResultStatus.Fail)
            {
                strStatus = ServiceResources.BKHistory_ValidityFail;
            }
            //If [DB Backup Last Execution (Instance Backup)] = Fail, 
            else if (bkHistory.DBBackupStatus == ActionResultStatus.Fail)
            {
                // Without a company, a database backup failure is reported as an instance backup
                // failure.
                if (company == null)
                {
                    strStatus = ServiceResources.BKHistory_InstanceBKFail;
                }
                else
                {
                    // An MSSQL connection gives the export-failure text. Any other server type, or
                    // no connection found, gives the database backup failure text.
                    B1ConnectionEntity b1Connection = AgentController.Current.GetB1ConnectionEntityByCompany(company);
                    if (b1Connection != null && b1Connection.DbServerType == DbServerType.MSSQL)
                        strStatus = ServiceResources.BKHistory_DBExportFail;
                    else
                        strStatus = ServiceResources.BKHistory_DBBKFail;
                }
            }
            //If [File Backup Last Execution (File Backup)] = Fail, 
            else if (bkHistory.FileBackupStatus == ActionResultStatus.Fail)
            {
                strStatus = ServiceResources.BKHistory_FileBKFail;
            }
            else if (result.ExecuteStatus == ExecutionStatus.Succeeded)
            {
                strStatus = ServiceResources.Result_Success;
            }
            else
            {
                strStatus = ServiceResources.Result_Failed;
            }

            return strStatus;
        }

        /// <summary>
        /// Asks AgentController with true. Any exception is logged and turned into an empty string.
        /// </summary>
        private string GetAgentLevelInstallationNumber()
        {
            string asID;
            try
            {
                asID = AgentController.Current.GetAgentLevelInstallationNumber(true);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("failed to get agent level installation number", e);
                asID = "";
            }

            return asID;
        }

        /// <summary>
        /// Same pattern as the installation number: a failure is logged and yields an empty string.
        /// </summary>
        private string GetAgentLevelSystemNumber()
        {
            string asSN;
            try
            {
                asSN = AgentController.Current.GetAgentLevelSystemNumber(true);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("failed to get agent level system number", e);
                asSN = "";
            }

            return asSN;
        }

        /// <summary>
        /// Any exception from AgentController is logged, and an empty server name is used instead.
        /// </summary>
        private string GetDatabaseServer()
        {
            string aggDbServer;

            try
            {
                aggDbServer = AgentController.Current.GetDatabaseServer();
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("failed to get database server", e);
                aggDbServer = "";
            }

            return aggDbServer;
        }

        /// <summary>
        /// Sets the subject and body on the outermost notification, so the wrapping decorators see
        /// them before Notify runs.
        /// </summary>
        private bool SendNotification(StringBuilder email, Business.Notification.Notification notification)
        {
            try
            {
                notification.Subject = ReadSubject(email);
                notification.Body = ReadBody(email);

                // Only the subject is logged at debug level. The body is not written to the log.
                LogManager.Logger.Debug("Sending notification...\r\nSubject: {0}", notification.Subject);
                notification.Notify();
                return true;
            }
            catch (Exception e)
            {
                // Any error from the template split or from Notify is logged, and false is
                // returned instead of the error being thrown.
                LogManager.Logger.Error("Failed to send email notification", e);
                return false;
            }
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Stays null until the first read of Instance.
        /// </summary>
        private static NotificationService instance = null;

        #endregion

    }
}
