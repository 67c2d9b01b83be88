/*
 * Adds a recipient list, null until set, to the base notification; the list is virtual so
 * decorators can forward it.
 */
using System.Collections.Generic;

using BELTARIA.Agent.Service.Business.TaskManagement;

using BELTARIA.Agent.Common.Entities;


namespace BELTARIA.Agent.Service.Business.Notification
{
    public class SingleNotification : Notification
    {

        private IList<string> recipients = null;

        protected NotificationType notfificationType;

        public virtual IList<string> Recipients { get => recipients; set => recipients = value; }
    }
}
