/*
 * Three ascending priority levels. Low is 0 and therefore the default, and High is 2.
 */
namespace BELTARIA.Agent.Service.Business.Notification
{
	public enum NotificationPriority
	{
		Low,
		Medium,
		High
	}
}
