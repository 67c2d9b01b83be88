/*
 * Passes the value of its single input parameter to the task's callback helper as an
 * external-viewer event, then returns the ordinary execution result.
 */
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.Steps
{
	internal class ExternalViewerStep : InternalStep
	{
		public ExternalViewerStep(Task task, StepEntity stepEntity)
			: base(task, stepEntity)
		{ }

		protected override StepExecutionResult Execute(StepExecutionContext context)
		{
			LogManager.Logger.Info("External Viewer executing, name = " + Name);

			List<StepParameterEntity> parameters = this.Parameters;
			// Exactly one parameter is required, and it must be an input; anything else throws
			// before the event fires.
			if (parameters.Count != 1 || parameters[0].DirectionType != ParaDirectionType.Input
				)
			{
				LogManager.Logger.Warning("Invalid step parameters");
				throw new StepParameterException();
			}

            var param = GetRefParameter(parameters[0]);
			// The value is passed on without any null or empty check.
			string path = param.Value;

			Task.CallbackHelper.FireExternalViewerEvent(path);

			return GetExecutionResult();
		}
	}
}
