/*
 * Lists distribution states. None is declared last (value 3), so default(DistributionStatus) is
 * Disabled.
 */
namespace BELTARIA.Agent.Service.Business.Channel
{
	public enum DistributionStatus
	{
		Disabled,
		Distributed,
		Failed,
		None
	}
}
