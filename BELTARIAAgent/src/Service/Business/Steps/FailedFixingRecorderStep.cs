/*
 * Records that the healing task running this step failed to fix its issue. It marks the company's
 * corruption flags tied to the task's GUID as failed, or adds one such flag when none exists, then
 * saves the company through the agent controller. The step needs a database task step context that
 * carries a company. Any failure is logged, put in the result message and rethrown.
 */
using System;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.TaskManagement;

namespace BELTARIA.Agent.Service.Business.Steps
{
    /// <summary>
    /// Failed fixing recorder step class
    /// </summary>
    class FailedFixingRecorderStep:InternalStep
    {
        public FailedFixingRecorderStep(Task task, StepEntity stepEntity) : base(task,stepEntity)
        {
        }

        /// <summary>
        /// Call this step to record the failed fixing info
        /// </summary>
        /// <param name="context">Step execution context</param>
        /// <returns></returns>
        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            LogManager.Logger.Info("Executing failed fixing recorder step...");
            try
            {
                // Any other context type, including null, is rejected before the company is read.
                DatabaseTaskStepExecutionContext deContext = context as DatabaseTaskStepExecutionContext;
                if (deContext == null)
                {
                    LogManager.Logger.Warning("Invalid step execution context, DbStepExecutionContext required");
                    throw new StepParameterException();
                }

                CompanyEntity company = deContext.Company;
                if (company == null)
                {
                    LogManager.Logger.Warning("Cannot find company entity, database name = " + deContext.DbName);
                    throw new StepParameterException();
                }
                string guid = Task.Guid;
                bool matchingTaskFound = false;
                // There is no break, so every flag whose HealingTaskGUID equals the task GUID (an
                // ordinal, case-sensitive string comparison) is updated, and duplicates all get
                // the same failed state and time.
                foreach (CorruptionFlagEntity corruptionFlag in company.CorruptionFlags)
                {
                    if (corruptionFlag.HealingTaskGUID == guid)
                    {
                        corruptionFlag.LastFixingDateTime = DateTime.Now;
                        corruptionFlag.FixingFailedFlag = true;
                        matchingTaskFound = true;
                    }
                }

                // With no matching flag the failure is still recorded: a new flag is added whose
                // issue time and last fixing time are both the current local time.
                if (!matchingTaskFound)
                {
                    CorruptionFlagEntity corruptionFlag = new CorruptionFlagEntity();
                    corruptionFlag.HealingTaskGUID = guid;
                    corruptionFlag.IssueDateTime = DateTime.Now;
                    corruptionFlag.FixingFailedFlag = true;
                    corruptionFlag.LastFixingDateTime = DateTime.Now;
                    company.CorruptionFlags.Add(corruptionFlag);
                }

                // The company is saved only after its flags are updated, so the flags are
                // persisted together with it in one call.
                AgentController.Current.Save(company);

                SetResultMessage("Fixing failed. Issue still exists.");

                LogManager.Logger.Warning("Fixing failed. Issue still exists.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Error execute step! Task:{0} Step: {1}", Task.Name, Name));
                // The exception is kept in the result message before it is rethrown, so the caller
                // sees both the thrown error and the message.
                SetResultMessage(ex);
                throw;
            }
            return GetExecutionResult();
        }    
    }
}
