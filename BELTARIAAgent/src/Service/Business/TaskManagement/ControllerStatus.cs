/*
 * Serializable controller lifecycle states with values 0, 1, 2, 4 and 8. Unknow is 0 and therefore
 * the default.
 */
using System;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
	[Serializable]
	public enum ControllerStatus
	{
		Unknow = 0,
		Starting = 1,
		Started = 2,
		Stopping = 4,
		Stopped = 8
	}
}
