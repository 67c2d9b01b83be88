namespace BELTARIA.Agent.Service.Business.TaskManagement
{
	/// <summary>
	/// RSP Mode indicates that RSP applies the specific interval for the specific situation.
	/// For normal situation, it is "Normal"; when the "Emergency" mode is set, it will use a different
	/// smaller polling interval to process the specific irregular case.
	/// </summary>
	public enum RSPMode
	{
		/// <summary>
		/// Normal is the first member, so an unset RSPMode reads as Normal.
		/// </summary>
		Normal,		// RSP is at the normal running situation.
		Emergency	// RSP is at the emergency situation, it will use the different polling interval and RSP mode.
	}
}
