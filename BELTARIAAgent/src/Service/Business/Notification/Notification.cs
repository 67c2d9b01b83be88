/*
 * Base of the notification types. It holds subject, body and priority, with Medium as the default
 * priority. Notify does nothing here. The members are virtual so decorators can redirect them.
 */
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Notification
{
    public class Notification
    {
        private string subject;

        private string body;

        private NotificationPriority priority = NotificationPriority.Medium;

        public virtual void Notify()
        {
            return;
        }

        public virtual string Subject { get => subject; set => subject = value; }

        public virtual string Body { get => body; set => body = value; }

        public virtual NotificationPriority Priority { get => priority; set => priority = value; }
    }
}
