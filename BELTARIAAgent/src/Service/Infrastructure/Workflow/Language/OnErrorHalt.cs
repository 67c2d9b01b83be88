/*
 * Three-state halt flag, so None, the default, stays distinct from an explicit True or False.
 */
namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Language
{
	public enum OnErrorHalt
	{
		None,
		True,
		False
	}
}
