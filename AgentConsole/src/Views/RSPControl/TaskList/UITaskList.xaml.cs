/*
 * Hosts the task list and the task detail tabs. Selecting a row in the grid builds a new task
 * detail on the shared RSPTasksListViewModel singleton and shows only the schedule, parameter and
 * channel tabs that the task needs. Moving to another detail tab first offers to save unsaved
 * edits, and cancels the tab change if the save throws. Typing in the search box filters the list
 * through the view model, then walks the grid's visual tree and highlights every matching
 * substring in its text blocks.
 */
using System.Windows.Controls.Primitives;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPControl.TaskList
{
    /// <summary>
    /// UITaskList.xaml 的交互逻辑
    /// </summary>
    public partial class UITaskList : UserControl 
    {
        #region Initialize
        /// <summary>
        /// Guid of the task whose details are showing. InitialTaskConfiguration uses it to skip
        /// rebuilding the tabs when the same task is selected again, and clears it when the
        /// selection becomes empty.
        /// </summary>
        string originalTaskGuid = null;
        public UITaskList()
        {
            InitializeComponent();
            
            // Lets the view model ask this view to switch detail tabs; only the Configuration
            // request is handled here.
            RSPTasksListViewModel.Instance.NavigatedTaskDetailPage += NavigatedTaskDetailPage;
        }
        /// <summary>
        /// Set only while ShowAllTasks changes the category in code, so TaskCategorySelectedChanged
        /// leaves the All button checked.
        /// </summary>
        private bool IngoreSelectedChanged = false;

        #endregion

        #region Events
        private void datagridTasks_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // The selected item is null when the selection is cleared, and
            // InitialTaskConfiguration then hides the detail area.
            InitialTaskConfiguration((UITaskItem)((dynamic)sender).SelectedItem);
        }

        private void NavigatedTaskDetailPage(TaskDetailCategory taskDetailCategory)
        {
            if (taskDetailCategory == TaskDetailCategory.Configuration)
            {
                taskDetailControl.SelectedItem = taskParameterControl;
            }
        }

        private void taskDetailControl_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TabItem tab = e.NewFocus as TabItem;
            TabControl mytab = sender as TabControl;
            // Acts only when focus moves to a tab of this same TabControl that is not already
            // selected. Focus moving elsewhere, or clicking the current tab, never asks about
            // saving.
            if (tab != null && mytab != null && mytab.Items.Contains(tab) && mytab.SelectedItem != tab)
            {
                OnTabChanging(e);
            }
            
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Save current task if it is in editing
        /// </summary>
        /// <param name="e"></param>
        private void OnTabChanging(InputEventArgs e)
        {
            var viewModel = RSPTasksListViewModel.Instance;
            var task = (datagridTasks.SelectedItem as UITaskItem).Task;
            if (viewModel.CanSave(task)) //是否被编辑过
            {
                if (BELTARIAMessageBox.ShowQuestion(BELTARIA.Agent.Console.Globalization.GeneralResources.Config_Confirm_Save) == WPFMessageBoxResult.Yes) //提示保存
                {
                    try
                    {
                        viewModel.Save(task);
                    }
                    catch   //如果保存出错，就终止此次操作
                    {
                        // Handling a PreviewLostKeyboardFocus event keeps focus where it is, so
                        // the user stays on the tab with the unsaved edits.
                        e.Handled = true;
                    }
                }
                else
                {
                    // The user declined to save. The selection is pointed back at the list entry
                    // with the same id, and the tab index captured before that assignment is put
                    // back in case reselecting changed it.
                    int tabIndex = viewModel.TaskDetailSelectedTabIndex;
                    RSPTasksListViewModel.Instance.SelectedTaskItem = viewModel.TaskList.Single(o => o.Task.id == task.id);  //重写设定一下选项，因为保存时将Item替换
                    viewModel.TaskDetailSelectedTabIndex = tabIndex;
                }
            }
        }
        #endregion

        #region New Task List Methods
        private void TaskCategorySelectedChanged(object sender, SelectionChangedEventArgs e)
        {
            // A category picked by the user unchecks the All button. When ShowAllTasks sets the
            // category itself, the flag keeps All checked.
            if (!IngoreSelectedChanged)
            {
                allButton.IsChecked = false;
            }
            // Any category change drops the current search text.
            RSPTasksListViewModel.Instance.SearchText = null;
        }

        private void ShowAllTasks(object sender, RoutedEventArgs e)
        {
            IngoreSelectedChanged = true;
            RSPTasksListViewModel.Instance.TaskCategorySelectedItem = RSPTasksListViewModel.Instance.AllItem;
            // Clears the combo box so no single category shows as chosen while all tasks are
            // listed.
            comboxCategoryTask.SelectedNull();
            IngoreSelectedChanged = false;
        }

        #endregion

        #region Private Methods



        

        private void InitialTaskConfiguration(UITaskItem uiTaskItem)
        {
            if (uiTaskItem != null && uiTaskItem.Task != null)
            {
                // Returns early when the task shown already has this guid. For example, selecting
                // task A and then A again leaves the tabs and their edits alone.
                if (!String.IsNullOrEmpty(originalTaskGuid))
                {
                    if (uiTaskItem.Task.guid == originalTaskGuid)
                    {
                        return;
                    }
                }

                if (taskDetailControl == null)
                {
                    return;
                }

                // Every optional tab starts collapsed, and each is shown again below only if the
                // task has content for it.
                this.taskDetailControl.Visibility = Visibility.Visible;
                this.taskScheduleControl.Visibility = Visibility.Collapsed;
                this.taskParameterControl.Visibility = Visibility.Collapsed;
                this.taskChannelControl.Visibility = Visibility.Collapsed;
               
                RSPTasksListViewModel.Instance.CurrentTask = new TaskDetail(uiTaskItem.Task);
                // An uninstalled task gets a fresh detail object but shows no schedule, parameter
                // or channel tab.
                if (uiTaskItem.Task.status != TaskStatus.Uninstalled)
                {
                    // The schedule tab needs a mode other than ManualOnly and at least one
                    // schedule that is not Disabled.
                    if (uiTaskItem.Task.executionMode != ExecutionModeType.ManualOnly && ScheduleIsEnabled(uiTaskItem.Task.schedules))
                    {
                        this.taskScheduleControl.Visibility = Visibility.Visible;
                        // Sorts by systemNumber, then clears and refills the same collection, so
                        // holders of that collection see the new order. Numbers 3, 1, 2 become 1,
                        // 2, 3.
                        List<ScheduleEntity> schedules = RSPTasksListViewModel.Instance.CurrentTask.AllSchedules.OrderBy(o => o.systemNumber).ToList();
                        RSPTasksListViewModel.Instance.CurrentTask.AllSchedules.Clear();
                        foreach (ScheduleEntity entity in schedules)
                        {
                            RSPTasksListViewModel.Instance.CurrentTask.AllSchedules.Add(entity);
                        }
                        scheduleControl.SetAllScheduleEntities(RSPTasksListViewModel.Instance.CurrentTask.AllSchedules, RSPTasksListViewModel.Instance.B1InstanceCompanies);
                    }
                    if (uiTaskItem.Task != null && uiTaskItem.Task.status != TaskStatus.Uninstalled)
                    {
                        if (uiTaskItem.Task.parameters != null && uiTaskItem.Task.parameters.Count > 0)
                        {
                            // The parameter tab appears only if at least one parameter is
                            // ReadWrite. A task with only non-ReadWrite parameters shows no
                            // parameter tab.
                            bool parameterControlExist = false;
                            foreach (ParameterEntity o in uiTaskItem.Task.parameters)
                            {
                                if (o.visibility == VisibilityType.ReadWrite)
                                {
                                    parameterControlExist = true;
                                    break;
                                }
                            }
                            if (parameterControlExist)
                            {
                                this.taskParameterControl.Visibility = Visibility.Visible;
                                parameterListControl.SetParameterList(RSPTasksListViewModel.Instance.CurrentTask.Parameters);
                            }
                        }
                    }

                    // Visibility depends on the raw task's allChannels. The list that is sorted
                    // and passed on comes from CurrentTask.AllChannels, using the same reordering
                    // as the schedules.
                    if (uiTaskItem.Task != null && uiTaskItem.Task.status != TaskStatus.Uninstalled && uiTaskItem.Task.allChannels != null && uiTaskItem.Task.allChannels.Count > 0)
                    {
                        this.taskChannelControl.Visibility = Visibility.Visible;
                        var channels = RSPTasksListViewModel.Instance.CurrentTask.AllChannels.OrderBy(o => o.systemNumber).ToList();
                        RSPTasksListViewModel.Instance.CurrentTask.AllChannels.Clear();
                        foreach (TaskChannelEntity entity in channels)
                        {
                            RSPTasksListViewModel.Instance.CurrentTask.AllChannels.Add(entity);
                        }
                        channelControl.SetAllChannelList(RSPTasksListViewModel.Instance.CurrentTask.Parameters, uiTaskItem.Task.category, RSPTasksListViewModel.Instance.CurrentTask.AllChannels, RSPTasksListViewModel.Instance.B1InstanceCompanies);
                    }
                }
                // Remembered only after a full rebuild, including for uninstalled tasks, so the
                // next selection of the same guid returns early.
                originalTaskGuid = uiTaskItem.Task.guid;
            }
            else
            {
                originalTaskGuid = null;
                this.taskDetailControl.Visibility = Visibility.Collapsed;
            }
        }

        private bool ScheduleIsEnabled(ObservableCollection<ScheduleEntity> schedules)
        {
            // Null or empty gives false. Schedules of Disabled and Daily give true, because any
            // one non-Disabled entry is enough.
            if (schedules == null || schedules.Count == 0)
            {
                return false;
            }
            else
            {
                return schedules.Any(entity => entity.recurrenceType != RecurrenceType.Disabled);
            }
        }
        #endregion

        #region Search
        private void Button_Click_ClearButton(object sender, RoutedEventArgs e)
        {
            // Clears the text and shows the search button again. DoSearch then does no
            // highlighting because the text is empty.
            RSPTasksListViewModel.Instance.SearchText = String.Empty;
            search_searchButton.Visibility = Visibility.Visible;
            search_clearButton.Visibility = Visibility.Collapsed;

            RefreshSearchInDataGridView();
            DoSearch();
        }
        private void searchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(RSPTasksListViewModel.Instance.SearchText))
            {
                search_searchButton.Visibility = Visibility.Collapsed;
                search_clearButton.Visibility = Visibility.Visible;
            }
            else
            {
                search_searchButton.Visibility = Visibility.Visible;
                search_clearButton.Visibility = Visibility.Collapsed;
            }

            RefreshSearchInDataGridView();
            DoSearch();

            // After filtering, selects the first remaining row when nothing is selected, which
            // rebuilds the detail tabs for it.
            if (datagridTasks.Items.Count > 0 && datagridTasks.SelectedIndex < 0)
                datagridTasks.SelectedIndex = 0;
        }

        private void Button_Click_Import(object sender, RoutedEventArgs e)
        {
            BELTARIA.Agent.Console.Views.RSPWizard.TaskWizardFactory.FireCustomizeSolutionWizard();
        }

        /// <summary>
        /// Unlike TextChanged, this shows the clear button only when there is text and never
        /// switches back.
        /// </summary>
        private void Button_Click_SearchButton(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(RSPTasksListViewModel.Instance.SearchText))
            {
                search_searchButton.Visibility = Visibility.Collapsed;
                search_clearButton.Visibility = Visibility.Visible;
            }

            RefreshSearchInDataGridView();
            DoSearch();
        }

        private void RefreshSearchInDataGridView()
        {
            // Filtering happens in the view model. This view only highlights rows that are already
            // realized in the grid.
            RSPTasksListViewModel.Instance.FilterCurrentTaskListBySearchText(RSPTasksListViewModel.Instance.SearchText);
        }
        private void DoSearch()
        {
            // With empty or null text no highlighting runs, so HighLight never sees a null search
            // string from here.
            if (!string.IsNullOrEmpty(RSPTasksListViewModel.Instance.SearchText))
            {
                DoSearch(datagridTasks);
            }
        }
        private void DoSearch(DependencyObject searchIn)
        {
            if (searchIn == null)
                return;

            var childCount = VisualTreeHelper.GetChildrenCount(searchIn);
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(searchIn); i++)
            {
                ((DataGrid)searchIn).UpdateLayout();
                HighLight(VisualTreeHelper.GetChild(searchIn, i));
            }
        }
        private void HighLight(Object contentHost)
        {
            if (contentHost is TextBlock)
            {
                // Regex.Escape makes characters such as '.' match literally. The capturing group
                // makes Split keep the matched pieces: "Sales Report" with "re" splits into "Sales
                // ", "Re", "port".
                var regex = new Regex("(" + Regex.Escape(RSPTasksListViewModel.Instance.SearchText) + ")", RegexOptions.IgnoreCase);
                // An empty search string rebuilds the inlines as the plain text, removing earlier
                // highlight runs.
                if (RSPTasksListViewModel.Instance.SearchText.Length == 0)
                {
                    string temp = ((TextBlock)contentHost).Text;
                    ((TextBlock)contentHost).Inlines.Clear();
                    ((TextBlock)contentHost).Inlines.Add(temp);
                    return;
                }
                string[] sary = regex.Split(((TextBlock)contentHost).Text);
                ((TextBlock)contentHost).Inlines.Clear();
                foreach (var s in sary)
                {
                    // Pieces that match the pattern become runs with fixed background and
                    // foreground brushes. All other pieces are added back as plain text.
                    if (regex.Match(s).Success)
                    {
                        Run run = new Run(s);
                        run.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5373A2"));
                        run.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFEFF"));
                        ((TextBlock)contentHost).Inlines.Add(run);
                    }
                    else
                    {
                        ((TextBlock)contentHost).Inlines.Add(s);
                    }
                }
            }
            else
            {
                var childCount = VisualTreeHelper.GetChildrenCount(contentHost as DependencyObject);
                // The column header presenter is skipped, so header captions are never
                // highlighted. All other elements are searched recursively down to their text
                // blocks.
                if (contentHost.GetType() != typeof(DataGridColumnHeadersPresenter))
                {
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(contentHost as DependencyObject); i++)
                    {
                        HighLight(VisualTreeHelper.GetChild(contentHost as DependencyObject, i));
                    }
                }
            }
        }
        #endregion
    }
}
