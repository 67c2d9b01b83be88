/*
 * A WPF user control that edits one task schedule, acting as its own binding source and exposing
 * the schedule's start date, time, recurrence type and recurrence values as bindable properties.
 * SetAllScheduleEntities fills the system-number drop-down from the schedules and company list,
 * selects the first entry and loads the matching schedule through SetScheduleEntity.
 * SetScheduleEntity also hands that schedule and system number to
 * RSPTasksListViewModel.Instance.CurrentTask. When the user picks another number,
 * ComboBox_SelectionChanged offers to save the current task and then loads the schedule related to
 * the new number, falling back to the "*" schedule. A seven-flag collection, watched by
 * weeklySelected_CollectionChanged, keeps Schedule.WeeklyDays in step with the weekday checkboxes.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.RSPControl.TaskList
{
    /// <summary>
    /// UIScheduleControl.xaml 的交互逻辑
    /// </summary>
    public partial class UIScheduleControl : UserControl, INotifyPropertyChanged
    {
        public UIScheduleControl()
        {
            InitializeComponent();
            // Binding to itself lets the XAML bind straight to these properties, so every change
            // the controls should show must go through OnPropertyChanged.
            DataContext = this;
        }
        #region MyREgion
        private ScheduleEntity schedule;

        /// <summary>
        /// 计划设置
        /// </summary>
        public ScheduleEntity Schedule
        {
            get
            {
                return schedule;
            }

            set
            {
                // All the wrapper properties below read from this field, so replacing it raises
                // change events for each of them; otherwise bound controls would keep showing the
                // previous schedule's values.
                schedule = value;
                OnPropertyChanged("Date");
                OnPropertyChanged("Time");
                OnPropertyChanged("Schedule");
                OnPropertyChanged("WeeklySelected");
                OnPropertyChanged("MonthlyValue");
                OnPropertyChanged("SelectedRecurrenceType");
                OnPropertyChanged("HourlyValue");
                OnPropertyChanged("MinutelyValue");
            }
        }

        private ObservableCollection<SystemNumberCompany> systemNumbers = new ObservableCollection<SystemNumberCompany>();
        /// <summary>
        /// 可供计划使用的系统编号
        /// </summary>
        public ObservableCollection<SystemNumberCompany> SystemNumbers
        {
            get { return systemNumbers; }
            set
            {
                systemNumbers = value;
                OnPropertyChanged("SystemNumbers");
            }
        }

        private SystemNumberCompany selectedSystemNumber;
        /// <summary>
        /// 已选的计划系统编号
        /// </summary>
        public SystemNumberCompany SelectedSystemNumber
        {
            get { return selectedSystemNumber; }
            set
            {
                selectedSystemNumber = value;
                OnPropertyChanged("SelectedSystemNumber");
            }
        }

        private ObservableCollection<ScheduleEntity> scheduleList = new ObservableCollection<ScheduleEntity>();
        /// <summary>
        /// 所有安程序的计划列表
        /// </summary>
        public ObservableCollection<ScheduleEntity> ScheduleList
        {
            get { return scheduleList; }
            set
            {
                scheduleList = value;
                OnPropertyChanged("ScheduleList");
            }
        }

        public DateTime Date
        {
            get
            {
                if (Schedule != null)
                {
                    // Date and Time both read the single startTime value; with no schedule loaded
                    // they show DateTime.MinValue and midnight.
                    return Schedule.startTime;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            set
            {
                // Only the calendar part is replaced and the existing time of day is kept, so a
                // start of 08:30 stays 08:30 after a new day is picked. Schedule must be loaded
                // first.
                Schedule.startTime = new DateTime(value.Year, value.Month, value.Day, Schedule.startTime.Hour, Schedule.startTime.Minute, Schedule.startTime.Second, Schedule.startTime.Millisecond);
            }
        }

        public TimeSpan Time
        {
            get
            {
                if (Schedule != null)
                {
                    return Schedule.startTime.TimeOfDay;
                }
                else
                {
                    return DateTime.MinValue.TimeOfDay;
                }
            }
            set
            {
                // Keeps the date and replaces the time of day; the TimeSpan's Days part is
                // dropped, so a value of 1 day 02:00 gives 02:00.
                Schedule.startTime = new DateTime(Schedule.startTime.Year,
                    Schedule.startTime.Month, Schedule.startTime.Day,
                    value.Hours, value.Minutes, value.Seconds, value.Milliseconds);
            }
        }

        /// <summary>
        /// Seven flags where position i stands for weekday number i + 1 in WeeklyDays.
        /// </summary>
        private ObservableCollection<bool> weeklySelected = new ObservableCollection<bool>() { false, false, false, false, false, false, false };

        public ObservableCollection<bool> WeeklySelected
        {
            get { return weeklySelected; }
            set
            {
                // Rebuilds WeeklyDays from the flags only for a weekly schedule; for example,
                // flags true only at positions 1 and 3 give days 2 and 4.
                if (Schedule != null && Schedule.recurrenceType == RecurrenceType.Weekly)
                {
                    Schedule.WeeklyDays.Clear();
                    for (int index = 0; index < value.Count; index++)
                    {
                        if (value[index])
                        {
                            this.Schedule.WeeklyDays.Add(index + 1);//1-周日，2-周1，3-周2，以此类推
                        }
                    }
                }
                OnPropertyChanged("WeeklySelected");
            }
        }

        public int MonthlyValue
        {
            get
            {
                if (Schedule != null)
                {
                    return Schedule.MonthlyDay;                    
                }
                else
                {
                    return 0;
                }
            }

            set
            {
                if (Schedule != null)
                {
                    // Setting a monthly day also switches the schedule to monthly recurrence;
                    // without a loaded schedule the value is ignored.
                    Schedule.recurrenceType = RecurrenceType.Monthly;
                    Schedule.MonthlyDay = value;
                }
            }
        }

        public int MinutelyValue
        {
            get
            {
                if (Schedule != null)
                {
                    return Schedule.MinutelyValue;
                }
                else
                {
                    return 0;
                }
            }

            set
            {
                // Unlike the getter this has no null check, so a schedule must be loaded before
                // the control writes it; the same holds for HourlyValue.
                Schedule.MinutelyValue = value;
                OnPropertyChanged("MinutelyValue");
            }
        }

        public int HourlyValue
        {
            get
            {
                if (Schedule != null)
                {
                    return Schedule.HourlyValue;
                }
                else
                {
                    return 0;
                }
            }

            set
            {
                Schedule.HourlyValue = value;
                OnPropertyChanged("HourlyValue");
            }
        }

        public int SelectedRecurrenceType
        {
            get
            {
                if (Schedule != null)
                {
                    // Exposes the recurrence enum as its integer value for the drop-down, or 0
                    // when nothing is loaded.
                    return (int)Schedule.Type;
                }
                else { return 0; }

            }
            set
            {
                // Maps the integer back only if it matches a key of
                // ComboBoxUtility.RecurrenceTypes; an unmatched value leaves Type unchanged but
                // still raises the notifications below.
                foreach (var kv in ComboBoxUtility.RecurrenceTypes)
                {
                    RecurrenceType v = kv.Key;
                    if ((int)v == value)
                    {
                        Schedule.Type = v;
                        break;
                    }
                }
                // The recurrence-specific fields depend on the chosen type, so they are all
                // re-announced to refresh their controls.
                OnPropertyChanged("SelectedRecurrenceType");
                OnPropertyChanged("MonthlyValue");
                OnPropertyChanged("HourlyValue");
                OnPropertyChanged("MinutelyValue");
                OnPropertyChanged("WeeklySelected");
            }
        }

        /// <summary>
        /// 根据系统编号找到计划体，对计划的每个项目相关属性赋值
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="usedSystemNumber">当前任务使用的系统编号</param>
        public void SetScheduleEntity(ScheduleEntity entity, string usedSystemNumber)
        {
            // A null entity leaves the shown schedule and the current task untouched.
            if (entity == null)
            {
                return;
            }
            // The "*" schedule goes through MemoryCloneUtility.MemoryClone before it is shown,
            // while any other entity is bound and edited directly.
            if (entity.systemNumber == "*")
            {
                Schedule = (ScheduleEntity)MemoryCloneUtility.MemoryClone(entity);
            }
            else
            {
                Schedule = entity;
            }
            // A fresh flag collection is built for each load. The handler is attached before the
            // flags are set, so the assignments below also pass through it.
            weeklySelected = new ObservableCollection<bool>() { false, false, false, false, false, false, false };
            weeklySelected.CollectionChanged += weeklySelected_CollectionChanged;
            if (entity.recurrenceType == RecurrenceType.Weekly)
            {
                foreach (var v in Schedule.WeeklyDays)
                {
                    // Each stored day d sets flag d - 1. The handler adds d only when it is
                    // missing, so WeeklyDays gains no duplicates; a day outside 1 to 7 throws
                    // ArgumentOutOfRangeException.
                    weeklySelected[v - 1] = true;
                }
            }
            // The field was replaced directly rather than through the setter, so this notification
            // is what rebinds the checkboxes to the new collection.
            OnPropertyChanged("WeeklySelected");
            //设置当前项目选中的系统编号
            RSPTasksListViewModel.Instance.CurrentTask.Schedule = Schedule;
            // Keeps the view model's current task pointing at the same schedule object this
            // control edits, along with the bare system number it was chosen for.
            RSPTasksListViewModel.Instance.CurrentTask.UsedSystemNumber = usedSystemNumber;
        }

        /// <summary>
        /// 为每周选择集合添加监视事件，用于辨识用户的选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void weeklySelected_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only index assignments raise Replace; Add, Remove and Reset events are ignored. Flag
            // i maps to day i + 1, and the Contains checks keep each day present at most once.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                if ((bool)e.NewItems[0])
                {
                    if (!Schedule.WeeklyDays.Contains(e.NewStartingIndex + 1))
                    {
                        Schedule.WeeklyDays.Add(e.NewStartingIndex + 1);//1-周日，2-周1，3-周2，以此类推
                    }
                }
                else
                {
                    if (Schedule.WeeklyDays.Contains(e.NewStartingIndex + 1))
                    {
                        Schedule.WeeklyDays.Remove(e.NewStartingIndex + 1);//1-周日，2-周1，3-周2，以此类推
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// 改变了下拉框中系统编号的值，相应的改变计划体的SystemNumber值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a pick by the user switches here; the lists set by SetAll... select their first
            // entry themselves.
            var combo = (System.Windows.Controls.ComboBox)sender;
            if (!combo.IsDropDownOpen && !combo.IsKeyboardFocusWithin) return;
            //选择计划的系统编号时就保存任务，这样Entity更新，然后在修改计划系统编号时能够保持修改后的任务，而不是将其还原
            var currentTask = BELTARIA.Agent.Console.ViewModels.RSPTasksListViewModel.Instance.TaskList
                .FirstOrDefault(it => Schedule != null && it.Task.id == Schedule.taskID);

            #region 保存任务
            // currentTask is null when no schedule is loaded, because its taskID is read above.
            if (currentTask != null)
            {
                // The question is asked only when the view model reports that the task can be
                // saved.
                var task = currentTask.Task;
                if (RSPTasksListViewModel.Instance.CanSave(task))
                {
                    if (BELTARIAMessageBox.ShowQuestion(BELTARIA.Agent.Console.Globalization.GeneralResources.Config_Confirm_Save) == WPFMessageBoxResult.Yes)
                    {
                        try
                        {
                            RSPTasksListViewModel.Instance.Save(task);
                        }
                        catch
                        {
                            // Save has already shown the error; the schedule is left as it is
                            // after a failed save, so the unsaved edits stay.
                            e.Handled = true;
                            return;
                        }
                    }
                    else
                    {
                        // Declining reselects the task's list item, which must match exactly one
                        // task or Single throws. The tab index is saved beforehand and restored
                        // afterwards so the user stays on the same detail tab.
                        var index = RSPTasksListViewModel.Instance.TaskDetailSelectedTabIndex;
                        RSPTasksListViewModel.Instance.SelectedTaskItem = RSPTasksListViewModel.Instance.TaskList.Single(o => o.Task.id == task.id);
                        RSPTasksListViewModel.Instance.TaskDetailSelectedTabIndex = index;
                    }
                }
            }
            #endregion

            // If neither lookup below finds a schedule, nothing is reloaded and the previous
            // schedule stays shown.
            ScheduleEntity currentSchedule = null;
            #region 设置任务<br>
            if (SelectedSystemNumber != null)
            {
                // The first schedule related to the picked number is preferred; the "*" schedule
                // is used only when none matches.
                currentSchedule = ScheduleList.FirstOrDefault(s => SystemNumberCompany.IsRelated(s, SelectedSystemNumber));
                if (currentSchedule == null)
                {
                    currentSchedule = ScheduleList.FirstOrDefault(s => s.systemNumber == "*");
                }
                if (currentSchedule != null)
                {
                    SetScheduleEntity(currentSchedule, SelectedSystemNumber.BareSystemNumber);
                }
            }


            #endregion<br>
        }

        /// <summary>
        /// 根据客户端注册的所有有效B1SERVER公司，收集所有公司编号，与用户所有<see cref="ScheduleEntity"/>的相关系统编号比较，得到下拉框计划编号候选内容
        /// </summary>
        /// <param name="schedules"></param>
        /// <param name="b1InstanceCompanies"></param>
        public void SetAllScheduleEntities(ObservableCollection<ScheduleEntity> schedules, ObservableCollection<B1InstanceCompanyEntity> b1InstanceCompanies)
        {
            // Assigning the list through its property notifies the UI; SystemNumbers is cleared
            // here and rebuilt below.
            this.ScheduleList = schedules;
            SystemNumbers.Clear();
            string agentLevelSysNumber = SystemNumberCompany.GetAgentLevelSystemNumber();
            var agentLevelCompanyName = string.Empty;
            bool genericScheduleAdded = false;//为了给公司编号下拉框提置默认项
            // Disabled schedules, keyed by system number, mark numbers that must not appear in the
            // drop-down. Two disabled schedules with the same number make Add throw.
            Dictionary<string, ScheduleEntity> genericSchedules = new Dictionary<string, ScheduleEntity>();
            foreach (var s in schedules.Where(it => it.recurrenceType == RecurrenceType.Disabled))
            {
                genericSchedules.Add(s.systemNumber, s);
            }
            foreach (var schedule in schedules.Where(it => it.recurrenceType != RecurrenceType.Disabled))
            {
                var sysNum = schedule.systemNumber;
                var isGenericSchedule = sysNum == "*";
                // A schedule with no system number adds no entry of its own but asks for the
                // default agent-level entry.
                if (string.IsNullOrEmpty(sysNum))
                {
                    genericScheduleAdded = true;
                    continue;
                }
                if (b1InstanceCompanies != null)
                {
                    if (isGenericSchedule)
                    {
                        genericScheduleAdded = true;
                    }
                    // A "*" schedule matches every company; any other schedule matches only
                    // companies with its exact number.
                    foreach (var company in b1InstanceCompanies.Where(c => c.SystemNumber == sysNum | isGenericSchedule))
                    {
                        // Skips numbers that are already listed and numbers that have a disabled
                        // schedule.
                        if (SystemNumbers.Any(o => o.BareSystemNumber == company.SystemNumber) || genericSchedules.TryGetValue(company.SystemNumber,out var gs))
                        {
                            continue;
                        }
                        // The agent-level number, or an empty company number, becomes the default
                        // entry instead. Its company name is remembered for that entry's display
                        // text.
                        if (company.SystemNumber == agentLevelSysNumber || company.SystemNumber == "")
                        {
                            agentLevelCompanyName = company.CompanyName;
                            genericScheduleAdded = true;
                        }
                        else
                        {
                            // Display text combines the company name with its database server and
                            // common database name.
                            SystemNumbers.Add(new SystemNumberCompany(
                                company.SystemNumber,
                                $"{company.CompanyName}({company.WholeDbServer}|{company.CommonDBName})",
                                company.SystemNumber));
                        }
                    }
                }
                else
                {
                    // Without a company list, any enabled schedule asks only for the default
                    // entry.
                    genericScheduleAdded = true;
                }
            }

            // 默认项：代理程序级编号
            if (genericScheduleAdded && !SystemNumbers.Any(o => o.BareSystemNumber == agentLevelSysNumber) && !genericSchedules.TryGetValue(agentLevelSysNumber, out var genericSchedule))
            {
                // The default entry is added once, only when some schedule asked for it and its
                // number is neither already listed nor disabled. Its company text stays empty if
                // no company matched the agent-level number.
                SystemNumbers.Add(new SystemNumberCompany($"{agentLevelSysNumber}({BELTARIA.Agent.Console.Globalization.GeneralResources.General_Text_Default})", agentLevelCompanyName, agentLevelSysNumber));
            }
            // 系统编号升序
            var tempCol = SystemNumbers
                .OrderBy(o => o.BareSystemNumber)
                .ToList();
            // Sorted by bare number with the default string comparer, so "B", "A" becomes "A",
            // "B". Replacing the whole collection through the setter hands the combo box the new
            // list.
            SystemNumbers = new ObservableCollection<SystemNumberCompany>(tempCol);

            // Picks the first sorted entry, or null when the list is empty. The schedule lookup
            // then uses the same related-then-"*" fallback as the selection handler.
            SelectedSystemNumber = SystemNumbers.FirstOrDefault();
            ScheduleEntity selectedSchedule = ScheduleList.FirstOrDefault(o => SelectedSystemNumber != null && SystemNumberCompany.IsRelated(o, SelectedSystemNumber));
            if (selectedSchedule == null)
            {
                selectedSchedule = ScheduleList.FirstOrDefault(o => o.systemNumber == "*");
            }
            // When no schedule is found, SetScheduleEntity returns at once and the current task
            // keeps its previous schedule.
            SetScheduleEntity(selectedSchedule, SelectedSystemNumber?.BareSystemNumber);
        }
        #region 接口实现
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性值变化过程
        /// </summary>
        /// <param name="info">属性名称</param>
        protected void OnPropertyChanged(string info)
        {
            // Copying the handler to a local before the null check keeps an unsubscribe between
            // check and call from causing a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
