/*
 * Step that asks the client for confirmation through a special event and records the answer. A
 * result of zero or more counts as confirmed, and a negative one as canceled. Either way the
 * result is reported as Successful with the matching message, and the task itself is not cancelled
 * here. If the step has exactly one parameter and it is an output, the raw integer is written to
 * it so that later steps can use it.
 */
using System.Collections.Generic;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.Steps
{
    /// <summary>
    /// Lists the categories this step is marked as not belonging to; see StepNotBelongTo.Contains.
    /// </summary>
    [StepNotBelongTo(TaskCategory.ContentUploadRequest, TaskCategory.ContentUploadRequest, TaskCategory.System, TaskCategory.RSPUpdate)]
    class UserConfirmationStep : InternalStep
    {
        public UserConfirmationStep(Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            LogManager.Logger.Info("Executing user confirmation step, Name = " + this.Name);

            int ret = this.Task.CallbackHelper.FireSpecialEvent(SpecialEventType.UserConfirmation);

            List<StepParameterEntity> parameters = this.Parameters;
            // Any parameter layout other than a single output parameter leaves the result
            // unpublished, without error.
            if (null != parameters && parameters.Count == 1 && parameters[0].DirectionType == ParaDirectionType.Output)
            {
                ParameterEntity outParameter = this.GetRefParameter(parameters[0]);
                outParameter.Value = ret.ToString();
            }

            string msg = string.Empty;
            // Example: a result of 0 gives User confirmed and -1 gives User canceled.
            if (ret >= 0)
                msg = "User confirmed";
            else
                msg = "User canceled";

            this.SetResultMessage(msg);

            return this.GetExecutionResult();

        }
    }
}
