using BELTARIA.Studio.Class.Task;

namespace BELTARIA.Studio.Backend.Class
{
    /// <summary>
    /// A task assigned to a customer (D_TaskAssignment) with the customer's approval, which is
    /// kept in the assignment's task configuration.
    /// </summary>
    public class Assignment
    {
        public Customer Customer { get; set; }

        public Task Task { get; set; }

        public bool IsGeneric { get; set; }

        public System.DateTime AssignedDateTime { get; set; }

        public ApprovalStatus Approval { get; set; }

        /// <summary>
        /// Stores Approval in the assignment's task configuration.
        /// </summary>
        public void SaveTaskConfig()
        {
            TaskConfiguration configuration = TaskConfigurationManager.GetTaskConfiguration(Task.TaskID, Customer.SystemNumber)
                ?? TaskConfiguration.Load(Task.TaskID, Customer.SystemNumber)
                ?? new TaskConfiguration { TaskID = Task.TaskID, SystemNumber = Customer.SystemNumber };
            configuration.Approval = Approval;
            configuration.Save();
            TaskConfigurationManager.SaveTaskConfiguration(configuration.ID, configuration);
        }
    }
}
