/*
 * Groups notifications so that one Notify call sends each added notification in the order it was
 * added. An empty group returns at once.
 */
using System.Collections.Generic;

using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Notification
{
    public class MultiNotifications : Notification
    {
        private IList<Notification> notifications = null;

        public MultiNotifications()
        {
            notifications = new List<Notification>();
        }

        #region implements method
        public override void Notify()
        {
            if (notifications == null || notifications.Count == 0)
            {
                return;
            }
            // A notification that throws ends the loop, so the entries after it are not sent.
            foreach (Notification ni in notifications)
            {
               ni.Notify();
            }
        }
        #endregion


        public void AddNotification(Notification notification)
        {
            // The same notification added twice is notified twice.
            notifications.Add(notification);
        }

        /// <summary>
        /// Empties the group so the instance can be filled again.
        /// </summary>
        public void Clear()
        {
            notifications.Clear();
        }
    }
}
