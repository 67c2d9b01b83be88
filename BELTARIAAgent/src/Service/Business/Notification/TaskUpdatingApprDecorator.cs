using BELTARIA.Agent.Service.Business.TaskManagement;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.Notification
{
    /// <summary>
    /// This class is used to decorator the approval notification with task updating reaction
    /// </summary>
    public class TaskUpdatingApprDecorator : ApprovalNotificationDecorator
    {

        public TaskUpdatingApprDecorator(ApprovalNotificationDecorator apprNotification)
            : base(apprNotification)
        {

        }

        public override ApprovalType ApprovalType
        {
            get
            {
                return this.approvalConfig.UpdateTaskApproval;
            }
        }
    }
}
