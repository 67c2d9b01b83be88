/*
 * Runs a task that works on the agent rather than on a company database. It announces the start,
 * runs the task's steps once with a system step context and saves the outcome as a result entity.
 * It then records whether the run succeeded, fires the status and report events and distributes
 * the saved result. Runtime parameters from the execution parameters are applied before the steps
 * and reset afterwards, whether or not the steps throw.
 */
using System;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Service.Infrastructure.Function;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    /// <summary>
    /// A task that runs on the agent itself rather than on a company database (scheduled jobs,
    /// services, PowerShell): one workflow run with a system step context, one result, reported
    /// and distributed like a database task's.
    /// </summary>
    public class SystemTask : Task
    {
        public SystemTask(TaskEntity entity)
            : base(entity)
        {
        }

        public override void SubExecute(TaskExecutionParameters taskExecutionParameters)
        {
            CallbackHelper.FireTaskNotificationEvent(ExecutionStatus.StartRunning, Name);
            LogManager.Logger.Debug(string.Format("Start to execute the system task [{0}].", Name));

            PrepareRuntimeParameters(taskExecutionParameters);
            ExecutionStatus status = ExecutionStatus.Failed;
            string result = string.Empty;
            ResultEntity resultEntity = null;
            try
            {
                // A cancelled run saves no result, so it is neither reported with a result nor
                // distributed.
                status = ExecuteSteps(new SystemTaskStepExecutionContext(new EvaluateContext(this, null)), out result);
                if (status != ExecutionStatus.Cancelled)
                    resultEntity = SaveResult(status, result);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Execute system task " + Name + " failed", e);
                status = ExecutionStatus.Failed;
                // After an exception a result is saved only if the steps had already written one
                // through the out parameter.
                if (!string.IsNullOrEmpty(result))
                    resultEntity = SaveResult(status, result);
            }
            finally
            {
                ResetRuntimeParameters(taskExecutionParameters);
            }

            // Any status other than Succeeded, Cancelled included, is stored as Failed, while the
            // notification below still carries the actual status.
            UpdateLastExecutionStatus(status == ExecutionStatus.Succeeded ? ExecutionStatus.Succeeded : ExecutionStatus.Failed);
            CallbackHelper.FireTaskNotificationEvent(status, Name);
            CallbackHelper.FireTaskExecutionReportEvent(new PowerShellTaskReport(resultEntity, Entity, status));

            if (status != ExecutionStatus.Cancelled && resultEntity != null)
                Distribute(resultEntity);
        }

        private ResultEntity SaveResult(ExecutionStatus status, string resultXml)
        {
            ResultEntity resultEntity = GenerateResultEntity(string.Empty, status, resultXml, null);
            SaveResultEntity(resultEntity);
            return resultEntity;
        }
    }
}
