/*
 * Singleton view model for the task tab. The constructor builds a fixed list of filter items in
 * three groups: status, category and priority. It subscribes to the agent's task-change callback
 * and then loads the tasks. RefreshTaskList caches every task that is not hidden, recounts each
 * filter item through Matches and then calls FilterCurrentTaskListBySearchText. That method
 * rebuilds TaskList from the cache and keeps the selection by guid. CanSave compares the
 * CurrentTask edit buffer with the task by serialized content, and Save writes that buffer back
 * and reloads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.Commands.Task;
using BELTARIA.Agent.Console.Views.RSPWizard;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// The task tab: the agent's tasks filtered by category and search text, the selected task's
    /// editable details (schedule, parameters, channels) and the task commands.
    /// </summary>
    public class RSPTasksListViewModel : RSPBasicViewModel
    {
        /// <summary>
        /// Lock object for the double-checked creation in Instance.
        /// </summary>
        private static readonly object lockFlag = new object();
        private static RSPTasksListViewModel instance;

        private List<TaskEntity> allTasks = new List<TaskEntity>();
        private ObservableCollection<UITaskItem> taskList = new ObservableCollection<UITaskItem>();
        private UITaskItem selectedTaskItem;
        private UITaskCategoryItem taskCategorySelectedItem;
        private int taskDetailSelectedTabIndex;
        private string searchText;

        public static RSPTasksListViewModel Instance
        {
            get
            {
                // The outer check avoids taking the lock once the instance exists. The inner check
                // stops two threads that both passed the outer check from each creating an
                // instance.
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        if (instance == null)
                        {
                            instance = new RSPTasksListViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        private RSPTasksListViewModel()
        {
            // Every status item gets this same second argument. The category and priority groups
            // below each share their own string in the same way.
            string status = GeneralResources.TaskStatus_Active;
            // AllItem is kept so the TaskCategorySelectedItem setter can fall back to it. Its All
            // tag reaches the default branch of Matches, which accepts every task.
            TaskCategoryItems.Add(AllItem = new UITaskCategoryItem(GeneralResources.General_Text_All, string.Empty, UITaskTag.All));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Status_Incoming, status, UITaskTag.IncomingTask));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Status_Active, status, UITaskTag.ActiveTask));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Status_Inactive, status, UITaskTag.InActiveTask));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Status_Rejected, status, UITaskTag.RejectedTask));
            string category = GeneralResources.TaskCategory_System;
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Category_HealthCheck, category, UITaskTag.HealthCheckTask));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Category_DBMaintenance, category, UITaskTag.DBMaintenanceTask));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Category_System, category, UITaskTag.SystemTask));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Category_Healing, category, UITaskTag.HealingTask));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Category_SimplePowerShell, category, UITaskTag.SimplePowershell));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Category_SimpleSQL, category, UITaskTag.SimpleSQL));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.Task_Category_PowerShell, category, UITaskTag.PowerShell));
            string priority = GeneralResources.TaskPriority_Medium;
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.TaskPriority_LowItem, priority, UITaskTag.LowTask));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.TaskPriority_MediumItem, priority, UITaskTag.MediumTask));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.TaskPriority_HighItem, priority, UITaskTag.HighTask));
            TaskCategoryItems.Add(new UITaskCategoryItem(GeneralResources.TaskPriority_VeryHighItem, priority, UITaskTag.VeryHighTask));
            // Assigns the field directly, so the setter's notification and filter call do not run
            // before any tasks are loaded.
            taskCategorySelectedItem = AllItem;

            // In the designer no controller services are touched, so the lists stay empty.
            if (!IsInDesignMode)
            {
                // Without a callback channel the list only reloads through explicit
                // RefreshTaskList calls. The handler is never removed, so it lives as long as this
                // singleton.
                if (AgentConsoleController.Instance.taskCallBack != null)
                {
                    AgentConsoleController.Instance.taskCallBack.TaskChanged += OnTaskChanged;
                }
                // RefreshTaskList catches its own errors, so construction completes even when the
                // agent cannot be reached.
                RefreshTaskList();
            }
        }

        /// <summary>
        /// Raised to bring a detail page of the selected task to the front (e.g. its configuration
        /// when a run needs parameters).
        /// </summary>
        public event Action<TaskDetailCategory> NavigatedTaskDetailPage;

        public ObservableCollection<UITaskCategoryItem> TaskCategoryItems { get; } = new ObservableCollection<UITaskCategoryItem>();

        public UITaskCategoryItem AllItem { get; private set; }

        public ObservableCollection<UITaskItem> TaskList
        {
            get { return taskList; }
            set
            {
                taskList = value;
                OnPropertyChanged("TaskList");
            }
        }

        public UITaskItem SelectedTaskItem
        {
            get { return selectedTaskItem; }
            set
            {
                selectedTaskItem = value;
                OnPropertyChanged("SelectedTaskItem");
            }
        }

        public UITaskCategoryItem TaskCategorySelectedItem
        {
            get { return taskCategorySelectedItem; }
            set
            {
                // A null selection becomes All, and the current search text is applied again right
                // away.
                taskCategorySelectedItem = value ?? AllItem;
                OnPropertyChanged("TaskCategorySelectedItem");
                FilterCurrentTaskListBySearchText(SearchText);
            }
        }

        /// <summary>
        /// Edit buffer read by CanSave and written by Save. Save dereferences it, so a null value
        /// makes Save throw; the error is shown and then rethrown.
        /// </summary>
        public TaskDetail CurrentTask { get; set; }

        public int TaskDetailSelectedTabIndex
        {
            get { return taskDetailSelectedTabIndex; }
            set
            {
                taskDetailSelectedTabIndex = value;
                OnPropertyChanged("TaskDetailSelectedTabIndex");
            }
        }

        public string SearchText
        {
            get { return searchText; }
            set
            {
                // Setting the text does not filter the list; callers must call
                // FilterCurrentTaskListBySearchText.
                searchText = value;
                OnPropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// One row per company of every configured database server; schedules and channels are
        /// assigned per system number of these companies.
        /// </summary>
        public ObservableCollection<B1InstanceCompanyEntity> B1InstanceCompanies { get; private set; } = new ObservableCollection<B1InstanceCompanyEntity>();

        public RunTaskCommand RunTask { get; } = new RunTaskCommand();
        public SaveTaskCommand SaveTask { get; } = new SaveTaskCommand();
        public ActiveTaskCommand ActiveTask { get; } = new ActiveTaskCommand();
        public RSPCommand ExecuteRetrieveTask { get; } = new WizardCommand(TaskWizardFactory.FireRetrieveTaskWizard);
        public RSPCommand UploadResultTask { get; } = new WizardCommand(TaskWizardFactory.FireResultUploadWizard);
        public RSPCommand ExecuteCURTask { get; } = new WizardCommand(TaskWizardFactory.FireContentUploadWizard);
        public RSPCommand ImportCertificate { get; } = new WizardCommand(TaskWizardFactory.FireCertificateWizard);

        public void RefreshB1InstanceCompanies()
        {
            // The whole collection is replaced rather than edited, so the change must be announced
            // for the binding to pick up the new instance.
            B1InstanceCompanies = RSPData.ExchangeToB1InstanceCompanyEntity(RSPAgentConsoleData.Instance.B1ConnectionEntities);
            OnPropertyChanged("B1InstanceCompanies");
        }

        /// <summary>
        /// Reloads all tasks from the agent, recounts the categories and reapplies the filter.
        /// </summary>
        public void RefreshTaskList()
        {
            try
            {
                ITaskServiceChannel taskService = AgentConsoleController.Instance.TaskService;
                // Hidden tasks are left out of both the list and every count. If GetAllTasks
                // throws, allTasks keeps its previous contents.
                allTasks = taskService.GetAllTasks().Where(t => t.status != TaskStatus.Hidden).ToList();
                foreach (UITaskCategoryItem item in TaskCategoryItems)
                {
                    // Counts ignore the search text. A task adds at most one to a status item, one
                    // to a category item and one to a priority item, and always adds one to All.
                    item.Count = allTasks.Count(t => Matches(t, item.Tag));
                }
                FilterCurrentTaskListBySearchText(SearchText);
            }
            catch (FaultException<RSPFault> ex)
            {
                // The more specific fault handler must come before the general Exception handler.
                // Both show the error and swallow it.
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        /// <summary>
        /// Shows the tasks of the selected category whose name, description or category text holds
        /// the search text (case-insensitive); an empty text shows the whole category. The selected
        /// task stays selected when it is still listed.
        /// </summary>
        public void FilterCurrentTaskListBySearchText(string text)
        {
            UITaskTag tag = TaskCategorySelectedItem == null ? UITaskTag.All : TaskCategorySelectedItem.Tag;
            // The guid is read before TaskList is replaced, so the old selection can be found
            // again in the new items.
            string selectedGuid = SelectedTaskItem != null && SelectedTaskItem.Task != null ? SelectedTaskItem.Task.guid : null;
            var items = new ObservableCollection<UITaskItem>();
            foreach (TaskEntity task in allTasks.Where(t => Matches(t, tag)))
            {
                // The item is built before the text test because TaskCategoryString comes from the
                // item.
                var item = new UITaskItem() { Task = task };
                // For example, with the SimpleSQL item selected, the text "backup" keeps only
                // SQLSimpleTask tasks whose name, description or category text contains "backup"
                // in any case.
                if (string.IsNullOrEmpty(text)
                    || Contains(task.name, text)
                    || Contains(task.description, text)
                    || Contains(item.TaskCategoryString, text))
                {
                    items.Add(item);
                }
            }
            TaskList = items;
            // If the previous task is no longer listed, the first item is selected. An empty list
            // leaves the selection null.
            SelectedTaskItem = items.FirstOrDefault(i => i.Task.guid == selectedGuid) ?? items.FirstOrDefault();
        }

        private static bool Contains(string value, string text)
        {
            // The caller has already ruled out a null or empty search text, so IndexOf never gets
            // one here.
            return value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool Matches(TaskEntity task, UITaskTag tag)
        {
            // A task can match several items, one from each group. HealthCheckTask takes two task
            // categories, and All or any unlisted tag accepts every task.
            switch (tag)
            {
                case UITaskTag.IncomingTask: return task.status == TaskStatus.New;
                case UITaskTag.ActiveTask: return task.status == TaskStatus.Active;
                case UITaskTag.InActiveTask: return task.status == TaskStatus.Inactive;
                case UITaskTag.RejectedTask: return task.status == TaskStatus.Rejected;
                case UITaskTag.HealthCheckTask: return task.category == TaskCategory.SpecificHealthCheck || task.category == TaskCategory.GenericHealthCheck;
                case UITaskTag.DBMaintenanceTask: return task.category == TaskCategory.DBMaintenance;
                case UITaskTag.SystemTask: return task.category == TaskCategory.System;
                case UITaskTag.HealingTask: return task.category == TaskCategory.Healing;
                case UITaskTag.SimplePowershell: return task.category == TaskCategory.SimplePowerShell;
                case UITaskTag.SimpleSQL: return task.category == TaskCategory.SQLSimpleTask;
                case UITaskTag.PowerShell: return task.category == TaskCategory.PowerShell;
                case UITaskTag.LowTask: return task.priority == TaskPriority.Low;
                case UITaskTag.MediumTask: return task.priority == TaskPriority.Medium;
                case UITaskTag.HighTask: return task.priority == TaskPriority.High;
                case UITaskTag.VeryHighTask: return task.priority == TaskPriority.VeryHigh;
                default: return true;
            }
        }

        /// <summary>
        /// True when the detail pages hold edits of the task's schedules, parameters or channels.
        /// </summary>
        public bool CanSave(TaskEntity task)
        {
            // With no task or no edit buffer there is nothing to save.
            if (task == null || CurrentTask == null)
            {
                return false;
            }
            // Stops at the first group found to differ.
            return !SameContent(task.schedules, CurrentTask.AllSchedules)
                || !SameContent(task.parameters, CurrentTask.Parameters)
                || !SameContent(task.allChannels, CurrentTask.AllChannels);
        }

        private static bool SameContent<T>(ObservableCollection<T> original, ObservableCollection<T> edited)
        {
            if (original == null || edited == null)
            {
                // && binds tighter than ||. Both null counts as equal, and one null counts as
                // equal only when the other collection is empty. For example, null against an
                // empty collection is equal, but null against one schedule is an edit.
                return original == null && edited == null || (original ?? edited).Count == 0;
            }
            // Collections are compared by their serialized form, so the elements must match in
            // value and in order; reordering counts as an edit.
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(ObservableCollection<T>));
            return Serialize(serializer, original) == Serialize(serializer, edited);
        }

        private static string Serialize(System.Runtime.Serialization.DataContractSerializer serializer, object value)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // Base64 strings are compared by value, whereas == on two byte arrays would
                // compare references.
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// Writes the edited schedules, parameters and channels to the agent and reloads the list.
        /// A failure is shown and thrown on, so the caller can stay on the page.
        /// </summary>
        public void Save(TaskEntity task)
        {
            try
            {
                ITaskServiceChannel taskService = AgentConsoleController.Instance.TaskService;
                // The task object takes the edited collections before any service call, so it
                // holds them even if a save fails.
                task.schedules = CurrentTask.AllSchedules;
                task.parameters = CurrentTask.Parameters;
                task.allChannels = CurrentTask.AllChannels;
                // These are three separate calls. If a later one fails, the earlier ones have
                // already been saved.
                taskService.SaveTaskSchedules(task);
                taskService.SaveTaskParameters(task);
                taskService.SaveTaskAllChannels(task);
                // RefreshTaskList handles its own errors, so a failed reload does not reach the
                // rethrow below.
                RefreshTaskList();
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
                // The error is shown and also rethrown, so the caller sees the failure.
                throw;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                throw;
            }
        }

        public void NavigateTaskDetailPage(TaskDetailCategory category)
        {
            // With no subscribers the request is ignored.
            NavigatedTaskDetailPage?.Invoke(category);
        }

        /// <summary>
        /// The agent reports added, changed and removed tasks; the list reloads on the UI thread.
        /// </summary>
        private void OnTaskChanged(TaskEntity taskEntity, RSPCallBackOperation operation)
        {
            // Without a running WPF application the notification is dropped.
            if (Application.Current != null)
            {
                // BeginInvoke queues the reload and does not wait, so the callback thread is not
                // blocked. The entity and operation are not used; every notification reloads the
                // whole list.
                Application.Current.Dispatcher.BeginInvoke(new Action(RefreshTaskList));
            }
        }

        /// <summary>
        /// A menu command that opens one of the fixed system wizards.
        /// </summary>
        private sealed class WizardCommand : RSPCommand
        {
            /// <summary>
            /// The wizard-opening action from TaskWizardFactory, fixed when the command is created.
            /// </summary>
            private readonly Action fire;

            public WizardCommand(Action fire)
            {
                this.fire = fire;
            }

            protected override void Executed(object sender, ExecutedRoutedEventArgs e)
            {
                try
                {
                    // Errors from the wizard are shown here and do not reach the command
                    // infrastructure.
                    fire();
                }
                catch (FaultException<RSPFault> ex)
                {
                    UIExceptionHandler.HandleRSPServiceFaultException(ex);
                }
                catch (Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                }
            }
        }
    }
}
