/*
 * A single shared instance lists the vendor task assignments of the customer named by
 * SystemNumber. A caller sets SystemNumber and then calls InitializeContent, which rebuilds
 * AssignedTasks. ConfigCommand opens a task's management dialog and reloads the list when the
 * dialog returns true.
 */
using BELTARIA.TaskManagement.Views.RSPForm;
using System.Collections.ObjectModel;
using System.Linq;
using Customer = BELTARIA.Studio.Class.Task.Customer;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The vendor tasks assigned to one customer system and their approvals.
    /// </summary>
    public class BELTARIAAssignedSAPTasksViewModel : ViewModelBase
    {
        private static readonly BELTARIAAssignedSAPTasksViewModel instance = new BELTARIAAssignedSAPTasksViewModel();
        private bool isSelectApproveAll;
        private bool isSelectRejectAll;

        public static BELTARIAAssignedSAPTasksViewModel Instance
        {
            get { return instance; }
        }

        private BELTARIAAssignedSAPTasksViewModel()
        {
            // The command is enabled only when its parameter is an AssignedTaskUIInfo, so the cast
            // in ManageTask never meets another type.
            ConfigCommand = new ViewModelCommand("Config", ManageTask, p => p is AssignedTaskUIInfo);
        }

        /// <summary>
        /// Opens the approvals of the task row given as parameter for all systems.
        /// </summary>
        public ViewModelCommand ConfigCommand { get; private set; }

        public string SystemNumber { get; set; }

        public Customer Customer { get; private set; }

        public ObservableCollection<AssignedTaskUIInfo> AssignedTasks { get; } = new ObservableCollection<AssignedTaskUIInfo>();

        public bool IsSelectApproveAll { get { return isSelectApproveAll; } set { Set(ref isSelectApproveAll, value, "IsSelectApproveAll"); } }

        public bool IsSelectRejectAll { get { return isSelectRejectAll; } set { Set(ref isSelectRejectAll, value, "IsSelectRejectAll"); } }

        /// <summary>
        /// Loads the customer of SystemNumber and its vendor task assignments.
        /// </summary>
        public void InitializeContent()
        {
            // This matches on system number alone, so of several installations of one system the
            // first one loaded is taken; an unknown number leaves Customer null.
            Customer = Customer.LoadAllCustomers().FirstOrDefault(c => c.SystemNumber == SystemNumber);
            // The list is cleared before the null check, so rows of a previous system are not left
            // showing when no customer matches.
            AssignedTasks.Clear();
            if (Customer == null)
                return;
            foreach (var assignment in Customer.AssignedTasks.Values.Where(a => a.Task.FromSAP))
            {
                AssignedTasks.Add(new AssignedTaskUIInfo(assignment));
            }
        }

        private void ManageTask(object parameter)
        {
            AssignedTaskUIInfo info = (AssignedTaskUIInfo)parameter;
            // ShowDialog returns a nullable bool; only true reloads, so a cancelled dialog keeps
            // the current rows.
            if (new RSPManageSAPTaskForm(info.Assignment.Task).ShowDialog() == true)
                InitializeContent();
        }
    }
}
