/*
 * Sets or clears a corruption flag for a company, tied to the running healing task, based on an
 * exit code passed as the step's single string parameter. Execute checks the parameter count, the
 * database context and its company, and parses the parameter as an integer. A non-negative code
 * clears the flag and a negative one sets it. Setting the flag records the healing task's
 * priority. When the flag is newly set, a notification goes out, and its kind depends on the
 * task's "RepetitiveEnabled" parameter and on whether fixing history exists. Both paths do nothing
 * in special mode and report their outcome only through the step's result message.
 */
using BELTARIA.Agent.Service.Business.TaskManagement;
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using System.Windows.Forms.Design;
using BELTARIA.Agent.Service.Business.Utilities;

namespace BELTARIA.Agent.Service.Business.Steps
{
    [StepBelongTo(TaskCategory.Healing)]
    class CorruptionFlagSetterStep : InternalStep
    {
		public CorruptionFlagSetterStep(Task task, StepEntity stepEntity)
			: base(task, stepEntity)
		{ }

		protected override StepExecutionResult Execute(StepExecutionContext context)
		{
		    LogManager.Logger.Info("CorruptionFlagSetterStep executing, name = " + Name);
			try
			{
				List<StepParameterEntity> parameters = this.Parameters;
				// Exactly one parameter is accepted; zero or two both fail.
				if (parameters.Count != 1)
				{
				    LogManager.Logger.Warning("Invalid step parameters");
					// Each StepParameterException thrown in this block is caught below, logged
					// with the task and step names, stored as the result message and rethrown.
					throw new StepParameterException();
				}
				DatabaseTaskStepExecutionContext dbContext = context as DatabaseTaskStepExecutionContext;
				if (dbContext == null)
				{
				    LogManager.Logger.Warning("Invalid step execution context, DbStepExecutionContext required");
					throw new StepParameterException();
				}
				CompanyEntity company = dbContext.Company;
				if (company == null)
				{
				    LogManager.Logger.Warning("Cannot find the company entity, company database name = " + dbContext.DbName);
					throw new StepParameterException();
				}
				string taskGuid = this.Task.Guid;

                // The parameter is resolved through GetRefParameter before its type and value are
                // checked.
                var param = GetRefParameter(parameters[0]);
				if (param.Type != ParameterType.String)
				{
                    LogManager.Logger.Warning("Invalid step parameter type: " + param.Type);
					throw new StepParameterException();
				}
                int exitCode;
                // For example, "3" parses to 3 and clears the flag, "-1" sets it, and "abc" or
                // "2.5" fails TryParse and throws.
                if (!int.TryParse(param.Value, out exitCode))
				{
				    LogManager.Logger.Warning("Invalid step parameter value: " + param.Value);
					throw new StepParameterException();
				}

				// Zero counts as a clean exit, so only negative codes set the flag.
				if (exitCode >= 0)
				{
				   LogManager.Logger.Debug("Clearing corruption flag...");
					ResetCorruptionFlag(company, taskGuid);
				}
				else
				{
                    LogManager.Logger.Debug("Setting corruption flag...");
					SetCorruptionFlag(company, taskGuid, Task.Name);
				}
			}
			catch (StepParameterException e)
			{
                // Only StepParameterException is handled here; a StepException from
                // SetCorruptionFlag passes out without this log or result message.
                LogManager.Logger.Error(string.Format("Invalid Step Parameter! Task:{0} Step: {1}", this.Task.Name, this.Name));
				SetResultMessage(e);
				throw;
			}

			return GetExecutionResult();
		}

		private void SetCorruptionFlag(CompanyEntity company, string healingTaskGuid, string healingTaskName)
		{
			// In special mode the flag is left untouched and no result message is set.
			if (AgentController.Current.InSpecialMode)
			{
                LogManager.Logger.Warning("Unncessary to set corruption flag in SPECIAL mode");
				return;
			}

			// The guid is this step's own task, so the running task must be known to the
			// controller; if it is not, the StepException escapes Execute.
			TaskEntity healingTask = AgentController.Current.GetTaskEntityByGUID(healingTaskGuid);
			if (healingTask == null)
				throw new StepException("Healing task not found, Guid = " + healingTaskGuid);

			CorruptionFlagEntity flag = new CorruptionFlagEntity();
			flag.HealingTaskGUID = healingTaskGuid;
			flag.Priority = healingTask.Priority;

			// A false return is treated as "already set": only the message changes and no
			// notification is sent.
			bool firstSet = AgentController.Current.SetCorruptionFlag(company, flag);
			if (!firstSet)
			{
			    LogManager.Logger.Info(string.Format("Corruption flag already set, Corrective task: {0}, Company DB: {1}", healingTaskName, company.DbName));
				this.SetResultMessage(string.Format("The issue has been detected on database [{0}].", company.DbName));
			}
			else
			{
				this.SetResultMessage(string.Format("Update of [{0}] database is necessary.", company.DbName));

				ParameterEntity repetitiveEnabledParameter = RSPBizUtilities.GetTaskParameter(healingTask, "RepetitiveEnabled");

				// The default is true, so a missing parameter means repetitive. A present but
				// unparseable value such as "yes" makes bool.TryParse write false, which turns
				// repetition off.
				bool repetitiveEnabled = true;
				if (repetitiveEnabledParameter != null)
					bool.TryParse(repetitiveEnabledParameter.Value, out repetitiveEnabled);

				if (repetitiveEnabled)
				{
				    LogManager.Logger.Info(string.Format("Healing task IS repetitive enabled, Corrective task: {0}, Company DB: {1}", healingTaskName, company.DbName));
					// in this mode, notify every time when the corruption found
					NotificationService.Instance.NotifyHealingNeeded(healingTaskName, company);
				}
				else
				{
					// check whether it is the first time that the corruption found
					bool corrupted = AgentController.Current.GetHealingFixingHistory(healingTask.ID, company.DbName, healingTask.VersionNumber).Count > 0;

					if (!corrupted)
					{
					    LogManager.Logger.Info(string.Format("Healing task is NOT repetitive enabled, but the corruption is the first time found, Corrective task: {0}, Company DB: {1}", healingTaskName, company.DbName));
						// in this mode, notify only once if the corruption is the first time found
						NotificationService.Instance.NotifyHealingNeeded(healingTaskName, company);
					}
					else
					{
                        LogManager.Logger.Info(string.Format("Healing task is NOT repetitive enabled, and the corruption is NOT the first time found, Corrective task: {0}, Company DB: {1}", healingTaskName, company.DbName));
						// otherwise don't notify every time
						NotificationService.Instance.NotifyRepetitiveHealingNeeded(healingTaskName, company);
					}
				}
			}
		}

		private void ResetCorruptionFlag(CompanyEntity company, string healingTaskGuid)
		{
			if (AgentController.Current.InSpecialMode)
			{
                LogManager.Logger.Warning("Unncessary to reset corruption flag in SPECIAL mode");
				return;
			}

			// True yields the "updated" message and false the "not necessary" one.
			bool flagsExist = AgentController.Current.ResetCorruptionFlag(company, healingTaskGuid);
			if (flagsExist)
			{
				this.SetResultMessage(string.Format("Database [{0}] updated.", company.DbName));
			}
			else
			{
				this.SetResultMessage(string.Format("Update of [{0}] database is not necessary.", company.DbName));
			}
		}
	}
}
