/*
 * Singleton list behind the Simple Tasks tab. InitializeContent loads every task and keeps those
 * that are not FromSAP and that RSPTasksViewModel.IsSimpleTask accepts. The base list then filters
 * them by ID, name or category.
 */
using System.Linq;
using StudioTask = BELTARIA.Studio.Class.Task.Task;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The Simple Tasks tab: the simple PowerShell and SQL tasks of the task database.
    /// </summary>
    public class RSPSimpleTasksViewModel : SearchableListViewModel<StudioTask>
    {
        private static readonly RSPSimpleTasksViewModel instance = new RSPSimpleTasksViewModel();

        public static RSPSimpleTasksViewModel Instance
        {
            get { return instance; }
        }

        private RSPSimpleTasksViewModel()
            : base(t => new[] { t.TaskID, t.TaskName, t.Category.ToString() })
        {
        }

        public System.Collections.ObjectModel.ObservableCollection<StudioTask> TaskList
        {
            get { return Items; }
        }

        public void InitializeContent()
        {
            // This is the Tasks tab's filter with the simple-task test inverted, so each
            // non-FromSAP task lands in exactly one of the two tabs.
            SetItems(StudioTask.LoadTasks().Values.Where(t => !t.FromSAP && RSPTasksViewModel.IsSimpleTask(t)).ToList());
        }
    }
}
