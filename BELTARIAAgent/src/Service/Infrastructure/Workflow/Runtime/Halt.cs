/*
 * Halt statement: it always ends the workflow by setting HasHalt, and it decides whether that end
 * counts as an error.
 */
using System;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
    public class Halt : IPerformable
    {
        private HaltEntity haltEntity;

        public Halt(HaltEntity haltEntity)
        {
            this.haltEntity = haltEntity;

        }

        #region IPerformable" stuff

        public void Perform(SubWorkflow subWorkflow, WorkflowStack<SubWorkflow> processStack, WorkflowEntity workflowEntity,
            RuntimeContext context)
        {
            context.HasHalt = true;

            // With WithError, the message becomes a WFRuntimeException. Otherwise the exception is
            // cleared, so the halt ends the run without an error, even one left by earlier
            // statements.
            if (haltEntity.WithError)
            {
                LogManager.Logger.Debug("halt statement reached in {0} with error message:{1}", subWorkflow.SubWfEntity.Name, haltEntity.ErrorMessage);
                context.Exception = new WFRuntimeException(haltEntity.ErrorMessage);
            }
            else
                context.Exception = null;

        }

        #endregion
    }
}
