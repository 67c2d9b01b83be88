/*
 * Holds, in one shared instance, the tasks offered for assignment to a customer, that customer,
 * and whether assigning is allowed. Replacing TaskList or changing CanAssign notifies bindings.
 */
using System.Collections.ObjectModel;
using Customer = BELTARIA.Studio.Class.Task.Customer;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The tasks offered for assignment to one customer.
    /// </summary>
    public class RSPCustomerAssignTaskViewModel : ViewModelBase
    {
        private static readonly RSPCustomerAssignTaskViewModel instance = new RSPCustomerAssignTaskViewModel();
        private bool canAssign;
        private ObservableCollection<AssignTask> taskList;

        public static RSPCustomerAssignTaskViewModel Instance
        {
            get { return instance; }
        }

        public ObservableCollection<AssignTask> TaskList { get { return taskList; } set { Set(ref taskList, value, "TaskList"); } }

        /// <summary>
        /// This is a plain auto-property, so setting Customer raises no change notice, unlike
        /// TaskList and CanAssign.
        /// </summary>
        public Customer Customer { get; set; }

        public bool CanAssign { get { return canAssign; } set { Set(ref canAssign, value, "CanAssign"); } }
    }
}
