/*
 * Workflow break statement: it only raises context.LoopBreak, which the enclosing Loop reads,
 * clears and uses to leave its repetition.
 */
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
    public class Break : IPerformable
    {

        private BreakEntity breakEntity;

        public Break(BreakEntity breakEntity)
        {
            this.breakEntity = breakEntity;
        }

        public void Perform(SubWorkflow subWorkflow, WorkflowStack<SubWorkflow> processStack, WorkflowEntity workflowEntity,
            RuntimeContext context)
        {
            context.LoopBreak = true;
        }
    }
}
