using BELTARIA.TaskManagement.Views.BELTARIAForm;
using System.Collections.ObjectModel;
using System.Linq;
using StudioTask = BELTARIA.Studio.Class.Task.Task;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The approvals of one vendor task: generic (for every system) or per customer system.
    /// </summary>
    public class RSPManageSAPTaskViewModel : ViewModelBase
    {
        private static readonly RSPManageSAPTaskViewModel instance = new RSPManageSAPTaskViewModel();
        private bool isGenericApproved;
        private bool isGenericRejected;
        private bool isSelectApproveAll;
        private bool isSelectRejectAll;

        public static RSPManageSAPTaskViewModel Instance
        {
            get { return instance; }
        }

        private RSPManageSAPTaskViewModel()
        {
            ConfigCommand = new ViewModelCommand("Config", ShowAssignedTasks, p => p is CustomerUIInfo);
        }

        /// <summary>
        /// Opens the vendor tasks of the customer row given as parameter.
        /// </summary>
        public ViewModelCommand ConfigCommand { get; private set; }

        public StudioTask Task { get; set; }

        public ObservableCollection<CustomerUIInfo> CustomerList { get; } = new ObservableCollection<CustomerUIInfo>();

        public bool IsGenericApproved { get { return isGenericApproved; } set { Set(ref isGenericApproved, value, "IsGenericApproved"); } }

        public bool IsGenericRejected { get { return isGenericRejected; } set { Set(ref isGenericRejected, value, "IsGenericRejected"); } }

        public bool IsSelectApproveAll { get { return isSelectApproveAll; } set { Set(ref isSelectApproveAll, value, "IsSelectApproveAll"); } }

        public bool IsSelectRejectAll { get { return isSelectRejectAll; } set { Set(ref isSelectRejectAll, value, "IsSelectRejectAll"); } }

        /// <summary>
        /// One row per customer the task is assigned to; rows are locked while a generic approval
        /// is set.
        /// </summary>
        public void InitializeContent()
        {
            CustomerList.Clear();
            bool canEdit = !IsGenericApproved && !IsGenericRejected;
            foreach (var assignment in Task.Assignments.OrderBy(a => a.Customer.SystemNumber))
            {
                CustomerList.Add(new CustomerUIInfo(assignment, canEdit));
            }
        }

        private void ShowAssignedTasks(object parameter)
        {
            CustomerUIInfo info = (CustomerUIInfo)parameter;
            new BELTARIAAssignedSAPTasksForm(info.CustomerEntity.SystemNumber).ShowDialog();
        }
    }
}
