/*
 * What an error handler calls: nothing, a step or a sub. None is 0 and therefore the default.
 */
namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Language
{
	public enum OnErrorCallType
	{
		None,
		CallStep,
		CallSub
	}
}
