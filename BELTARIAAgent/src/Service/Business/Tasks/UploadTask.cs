/*
 * Uploads stored results through AgentController and records the outcome. SubExecute reads the
 * manual flag, grooms obsolete results, then picks either one requested result or all approved and
 * previously failed ones. It uploads them, sends notifications, updates the last execution status
 * and saves a result entity. On any exception it saves a failure result and rethrows.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Entities;
using System.Data.SqlClient;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Common.Logging;
using System.Text;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    public class UploadTask : SystemTask
    {
        public UploadTask(TaskEntity entity) : base(entity) { }

        public override void SubExecute(TaskExecutionParameters taskExecutionParameters)
        {

            PrepareRuntimeParameters(taskExecutionParameters);
            try
            {
                // Stays false when the IsManualExec parameter is absent.
                bool isManualExec = false;
                string isManualExecParm = string.Empty;
                if (taskExecutionParameters.Parameters.TryGetValue("IsManualExec", out isManualExecParm))
                {
                    AlertMessageConstants.FromValue(isManualExecParm, out isManualExec);
                }

                // Grooming also looks at New results, although the normal path uploads only
                // Approved and UploadFailed ones.
                List<ResultEntity> bufList = AgentController.Current.GetResultsByStatus(ResultStatus.Approved, ResultStatus.UploadFailed, ResultStatus.New);
                AgentController.Current.GroomObsoleteResults(bufList, isManualExec);

                // Read again after grooming instead of reusing bufList, and without New results.
                List<ResultEntity> resultEntityList = GetResults(taskExecutionParameters.Parameters);

                UploadResultReport report = AgentController.Current.UploadResults(resultEntityList, new UploadResultReport(Guid, Name), isManualExec);

                // Sent as Succeeded whenever UploadResults returns; the task's own status is
                // derived below from the report's FailureCount.
                CallbackHelper.FireTaskNotificationEvent(ExecutionStatus.Succeeded, this.Name);
                CallbackHelper.FireTaskExecutionReportEvent(report);
                ExecutionStatus executeStatus = GetTaskExeuctionStatus(report);
                this.UpdateLastExecutionStatus(executeStatus);
                // Saved with ExecutionStatus.Succeeded even when the report counts failures.
                SaveSuccessResult(report);
            }
            catch (Exception)
            {
                // Records a zeroed failure result before rethrowing, so the caller still sees the
                // original exception.
                SaveFailureResult();
                throw;
            }
        }

        private void SaveSuccessResult(UploadResultReport executeReport)
        {
            // Only the three general counters go into the XML; the PartnerWebDav and SAP figures
            // are left out.
            StringBuilder resultXml = new StringBuilder(string.Format("<Result Succeeded=\"True\"><ResultUpload SuccessCount=\"{0}\" FailureCount = \"{1}\" IgnoreCount = \"{2}\">",
                executeReport.SuccessCount, executeReport.FailureCount, executeReport.IgnoreCount));

            resultXml.AppendLine("</ResultUpload></Result>");
            SaveResult(resultXml.ToString(), ExecutionStatus.Succeeded);
        }

        private void SaveFailureResult()
        {
            SaveResult("<Result Succeeded = \"False\"><ResultUpload SuccessCount=\"0\" FailureCount = \"0\" IgnoreCount = \"0\"></ResultUpload></Result>", ExecutionStatus.Failed);
        }

        private void SaveResult(string xml, ExecutionStatus executeStatus)
        {
            ResultEntity entity = GenerateResultEntity("", executeStatus, xml, null);
            // Saved with status New, which GetResults leaves out of the normal upload selection.
            entity.Status = ResultStatus.New;
            SaveResultEntity(entity);
        }

        private ExecutionStatus GetTaskExeuctionStatus(UploadResultReport report)
        {
            // A null report or any failed upload marks the run Failed; ignored results do not.
            if ((report == null) || (report.FailureCount > 0))
                return ExecutionStatus.Failed;

            return ExecutionStatus.Succeeded;
        }

        private static List<ResultEntity> GetResults(IDictionary<string, string> runtimeParameters)
        {
            // A SpecialResultID uploads just that result; int.Parse throws FormatException on a
            // non-numeric value.
            if (runtimeParameters.ContainsKey("SpecialResultID"))
                return GetResults(int.Parse(runtimeParameters["SpecialResultID"]));

            return AgentController.Current.GetResultsByStatus(ResultStatus.Approved, ResultStatus.UploadFailed);
        }

        /// <summary>
        /// Returns an empty list when the ID is unknown. Throws RemoteException with
        /// BothChannelIsDisabled only when the task has an email channel that is disabled and the
        /// partner channel is disabled too; a task with no email channel skips that check.
        /// </summary>
        private static List<ResultEntity> GetResults(int resultID)
        {
            List<ResultEntity> resultEntityList = new List<ResultEntity>();

            #region 97244 - Upload task fails for Manual Report because it doesn't email the Partner
            ResultEntity resultEntity = AgentController.Current.GetResultsByID(resultID);
            if (resultEntity == null)
                return resultEntityList;

            TaskChannelEntity tcEmail = AgentController.Current.GetChannelseByTaskIDandType(resultEntity.TaskID, ChannelType.Email);
            AgentChannelConfig PartnerEmailChannelConfig = AgentController.Current.ChannelConfig.PartnerChannel;
            if (tcEmail != null && !tcEmail.Enabled && !PartnerEmailChannelConfig.Enabled)
            {
                throw new RemoteException(ErrorCodes.BothChannelIsDisabled);
            }
            #endregion

            resultEntityList.Add(resultEntity);
            return resultEntityList;
        }
    }
}
