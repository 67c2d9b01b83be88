/*
 * Performs a sub-workflow, given the SubWorkflow stack, the workflow entity and the runtime
 * context.
 */
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
	public interface IPerformable
	{
		void Perform(SubWorkflow subWorkflow, WorkflowStack<SubWorkflow> processStack, WorkflowEntity workflowEntity, RuntimeContext context);
	}
}
