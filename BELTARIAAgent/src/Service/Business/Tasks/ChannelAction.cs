/*
 * Channel actions. None is 0 and therefore the default, Enabled is 1 and Disabled is 2.
 */
namespace BELTARIA.Agent.Service.Business.Tasks
{
	public enum ChannelAction
	{
		None,
		Enabled,
		Disabled
	}
}
