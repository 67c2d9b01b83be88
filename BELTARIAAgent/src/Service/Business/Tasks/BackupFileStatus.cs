/*
 * Per-file backup results. None is declared last, so the default value is Success, not None.
 */
namespace BELTARIA.Agent.Service.Business.Tasks
{
    public enum BackupFileStatus
	{
		Success,
		Fail,
		None
	}
}
