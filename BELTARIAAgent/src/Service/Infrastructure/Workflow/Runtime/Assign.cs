/*
 * Workflow assign statement: it passes its parameter name and expression to the context's
 * evaluator, which stores the expression's result in that parameter. It never sets halt or
 * exception flags itself.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Service.Properties;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
    public class Assign : IPerformable
    {
        private AssignEntity assignEntity;

        public Assign(AssignEntity assignEntity)
        {
            this.assignEntity = assignEntity;
        }

        #region IPerformable" stuff

        public void Perform(SubWorkflow subWorkflow, WorkflowStack<SubWorkflow> processStack, WorkflowEntity workflowEntity,
            RuntimeContext context)
        {
            LogManager.Logger.Info("Perform assign {0} to {1}", assignEntity.Expression, assignEntity.Parameter);
            context.Evaluator.Assign(assignEntity.Parameter, assignEntity.Expression);
        }

        #endregion
    }
}
