/*
 * Parameter kinds grouped by tens digit: 1x for state, 2x for stateless and 3x for runtime. Null
 * is 0, and SystemRuntime (30) is declared after TaskRuntime (31).
 */
namespace BELTARIA.Agent.Service.Business.TaskManagement
{
	public enum ParameterKind
	{
		Null					= 00,

		TaskState				= 11,
		SessionState			= 12,

		TaskStateless			= 21,

		TaskRuntime				= 31,
		SystemRuntime			= 30
	}
}
