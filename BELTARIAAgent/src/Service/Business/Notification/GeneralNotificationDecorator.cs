/*
 * Wraps a single notification with the general notification settings. The constructor stores the
 * configured recipients on the wrapped notification. Notify forwards only when notification is
 * enabled in that configuration, and logs and returns otherwise.
 */
using BELTARIA.Agent.Service.Business.TaskManagement;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Utilities;

namespace BELTARIA.Agent.Service.Business.Notification
{
    /// <summary>
    /// This class is used to decorator the single notification with general configuration
    /// </summary>
    public class GeneralNotificationDecorator : SingleNotificationDecorator
    {

        private GeneralConfig generalConfig = null;
       
        public GeneralNotificationDecorator(SingleNotification snotifi)
            : base(snotifi)
        {
            generalConfig = AgentController.Current.GeneralConfig;
            this.Recipients = generalConfig.Notification.Recipients;
        }

        public override void Notify()
        {
            // The flag is read on every call from the config object captured in the constructor,
            // not from a value copied at that time.
            bool isNotificationEnabled = generalConfig.Notification.Enabled;
            if (!isNotificationEnabled)
            {
                LogManager.Logger.Info("The general notification is disabled.");
                return;
            }

            base.Notify();
        }
    }
}
