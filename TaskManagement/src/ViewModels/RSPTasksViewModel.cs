/*
 * Singleton list behind the Tasks tab. InitializeContent loads every task and drops FromSAP ones
 * and simple ones. The static IsSimpleTask test is also what the Simple Tasks tab filters on.
 */
using System.Linq;
using StudioTask = BELTARIA.Studio.Class.Task.Task;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The Tasks tab: the tasks of the task database that are neither vendor tasks nor simple
    /// tasks.
    /// </summary>
    public class RSPTasksViewModel : SearchableListViewModel<StudioTask>
    {
        private static readonly RSPTasksViewModel instance = new RSPTasksViewModel();

        public static RSPTasksViewModel Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Unlike the Simple Tasks tab, the search here also matches the priority text.
        /// </summary>
        private RSPTasksViewModel()
            : base(t => new[] { t.TaskID, t.TaskName, t.Category.ToString(), t.Priority.ToString() })
        {
        }

        public System.Collections.ObjectModel.ObservableCollection<StudioTask> TaskList
        {
            get { return Items; }
        }

        /// <summary>
        /// Compares the category's enum name as text. A category named "SimplePowerShell" or
        /// "SQLSimpleTask" returns true; any other returns false.
        /// </summary>
        public static bool IsSimpleTask(StudioTask task)
        {
            string category = task.Category.ToString();
            return category == "SimplePowerShell" || category == "SQLSimpleTask";
        }

        public void InitializeContent()
        {
            SetItems(StudioTask.LoadTasks().Values.Where(t => !t.FromSAP && !IsSimpleTask(t)).ToList());
        }
    }
}
