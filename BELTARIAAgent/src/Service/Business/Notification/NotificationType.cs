
/*
 * Lists the channels a notification can use: email, SMS or a B1 alert. Email is 0 and therefore
 * the default.
 */
namespace BELTARIA.Agent.Service.Business.Notification
{
	public enum NotificationType
	{
		Email,
		SMS,
		B1Alert,
	}
}
