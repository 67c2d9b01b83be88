/*
 * Approval choices: None, auto-approve or auto-reject. None is 0 and therefore the default.
 */
namespace BELTARIA.Agent.Service.Business.Tasks
{
	public enum ApproveAction
	{
		None,
		AutoApprove,
		AutoReject
	}
}
