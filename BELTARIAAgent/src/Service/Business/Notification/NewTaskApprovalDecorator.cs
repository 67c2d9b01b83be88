using BELTARIA.Agent.Service.Business.TaskManagement;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.Notification
{
    /// <summary>
    /// This class is used to decorator the approval notification with new task reaction
    /// </summary>
    public class NewTaskApprovalDecorator : ApprovalNotificationDecorator
    {

        public NewTaskApprovalDecorator(ApprovalNotificationDecorator apprNotification)
            : base(apprNotification)
        {

        }

        public override ApprovalType ApprovalType
        {
            get
            {
                return this.approvalConfig.NewTaskApproval ;
            }
        }
    }
}
