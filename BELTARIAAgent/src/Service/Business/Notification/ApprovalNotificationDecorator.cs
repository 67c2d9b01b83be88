/*
 * Wraps a single notification so that sending depends on an approval type. Notify logs and stops
 * when that type is Disabled, and otherwise forwards to the wrapped notification. The approval
 * settings are read once at construction and kept for subclasses, which override ApprovalType;
 * this base class reports Auto, so it never blocks.
 */
using BELTARIA.Agent.Service.Business.TaskManagement;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.Notification
{
    public class ApprovalNotificationDecorator : SingleNotificationDecorator
    {
        protected ApprovalConfig approvalConfig = null;

        public ApprovalNotificationDecorator(SingleNotification notification)
            : base(notification)
        {
            approvalConfig = AgentController.Current.ApprovalConfig;
            GeneralConfig nc = AgentController.Current.GeneralConfig;
            // Recipients is overridden in the decorator base, so this assignment lands on the
            // wrapped notification.
            this.Recipients = nc.Notification.Recipients;                       
        }

        public virtual ApprovalType ApprovalType
        {
            get { return ApprovalType.Auto; }
        }

        public override void Notify()
        {
            if (this.ApprovalType == ApprovalType.Disabled)
            {
                LogManager.Logger.Info("The approval notification is disabled. No approval notification will be sent.");
                return ;
            }

            base.Notify();
        }
    }
}
