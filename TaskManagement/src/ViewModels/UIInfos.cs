using BELTARIA.Studio.Backend.Class;
using StudioTask = BELTARIA.Studio.Class.Task.Task;
using Customer = BELTARIA.Studio.Class.Task.Customer;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// A task offered for assignment to a customer.
    /// </summary>
    public class AssignTask : ViewModelBase
    {
        private bool isChecked;

        public AssignTask(StudioTask task)
        {
            TaskEntity = task;
        }

        public StudioTask TaskEntity { get; private set; }

        public bool Checked { get { return isChecked; } set { Set(ref isChecked, value, "Checked"); } }
    }

    /// <summary>
    /// A row deciding one vendor task assignment: approve or reject, not both. Rows are locked
    /// (CanEdit false) while a generic approval decides for every system.
    /// </summary>
    public abstract class ApprovalUIInfo : ViewModelBase
    {
        private bool checkedApproved;
        private bool checkedRejected;

        protected ApprovalUIInfo(ApprovalStatus approval, bool canEdit)
        {
            checkedApproved = approval == ApprovalStatus.Approved;
            checkedRejected = approval == ApprovalStatus.Rejected;
            CanEdit = canEdit;
        }

        public bool CanEdit { get; set; }

        public bool CanChangeApprove { get { return CanEdit; } }

        public bool CanChangeReject { get { return CanEdit; } }

        public bool CheckedApproved { get { return checkedApproved; } set { Set(ref checkedApproved, value, "CheckedApproved"); } }

        public bool CheckedRejected { get { return checkedRejected; } set { Set(ref checkedRejected, value, "CheckedRejected"); } }

        /// <summary>
        /// Approved or Rejected as ticked; NotSet when neither is.
        /// </summary>
        public ApprovalStatus GetAssignment()
        {
            if (CheckedApproved)
                return ApprovalStatus.Approved;
            if (CheckedRejected)
                return ApprovalStatus.Rejected;
            return ApprovalStatus.NotSet;
        }
    }

    /// <summary>
    /// One customer's assignment of the vendor task being managed.
    /// </summary>
    public class CustomerUIInfo : ApprovalUIInfo
    {
        public CustomerUIInfo(Assignment assignment, bool canEdit)
            : base(assignment.Approval, canEdit)
        {
            AssignmentEntity = assignment;
            CustomerEntity = assignment.Customer;
        }

        public Customer CustomerEntity { get; private set; }

        public Assignment AssignmentEntity { get; private set; }
    }

    /// <summary>
    /// One vendor task assigned to the customer being managed.
    /// </summary>
    public class AssignedTaskUIInfo : ApprovalUIInfo
    {
        public AssignedTaskUIInfo(Assignment assignment)
            : base(assignment.Approval, assignment.Task.DefaultApproval == ApprovalStatus.NotSet)
        {
            Assignment = assignment;
        }

        public Assignment Assignment { get; private set; }
    }

    /// <summary>
    /// A vendor task of the vendor task tab.
    /// </summary>
    public class SAPTaskItem
    {
        public SAPTaskItem(StudioTask task)
        {
            Task = task;
        }

        public StudioTask Task { get; private set; }

        /// <summary>
        /// Software updates (agent or product updates) show their details on the second tab.
        /// </summary>
        public bool IsSoftwareUpdate
        {
            get
            {
                string category = Task.Category.ToString();
                return category == "RSPUpdate" || category == "B1Update";
            }
        }
    }
}
