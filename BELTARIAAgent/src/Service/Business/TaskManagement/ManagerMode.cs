namespace BELTARIA.Agent.Service.Business.TaskManagement
{
	/// <summary>
	/// The workflow mode that RSP will apply when it is running
	/// </summary>
	public enum ManagerMode
	{
		/// <summary>
		/// Workflow manager is unavailable
		/// </summary>
		Limited = 0,

		/// <summary>
		/// Workflow manager is available
		/// </summary>
		Full = 1,

		/// <summary>
		/// The special purpose of maintainence workfow mode
		/// for task step report.
		/// </summary>
		Special = 2
	}
}
