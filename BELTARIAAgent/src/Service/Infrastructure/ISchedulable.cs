/*
 * Runnable item that also exposes a name, a guid string and its ScheduleEntity.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities.Threading;

namespace BELTARIA.Agent.Service.Infrastructure
{
	public interface ISchedulable : Runnable
	{
		string Name { get; }
		string Guid { get; }
		ScheduleEntity ScheduleInfo { get; }
	}
}
