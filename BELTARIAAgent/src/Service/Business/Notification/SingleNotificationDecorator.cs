/*
 * Base for notification decorators. It wraps another single notification and forwards Notify and
 * each property read and write to it, so a decorator keeps no message state of its own. Subclasses
 * gate the call to base.Notify or set properties, and the values end up on the wrapped
 * notification. Decorators can be stacked, since the wrapped object may itself be a decorator.
 */
using System.Collections.Generic;

using BELTARIA.Agent.Common.Entities;


namespace BELTARIA.Agent.Service.Business.Notification
{
    /// <summary>
    /// A single notification implements.
    /// </summary>
    public class SingleNotificationDecorator : SingleNotification
    {
        private SingleNotification decoratee;

        public SingleNotificationDecorator(SingleNotification snotifi)
        {
            decoratee = snotifi;
        }

        #region implements method
        public override void Notify()
        {
            decoratee.Notify();
        }

        public override string Subject { get { return decoratee.Subject; } set { decoratee.Subject = value; } }

        public override string Body { get { return decoratee.Body; } set { decoratee.Body = value; } }

        public override NotificationPriority Priority { get { return decoratee.Priority; } set { decoratee.Priority = value; } }

        public override System.Collections.Generic.IList<string> Recipients { get { return decoratee.Recipients; } set { decoratee.Recipients = value; } }
        #endregion
    }
}
