/*
 * A WPF user control that edits a task's Email and SAP notification channels for one system number
 * at a time. SetAllChannelList builds the system-number list from the task's channels and B1
 * companies and selects the first entry. It then filters the channels for that number and passes
 * them to SetChannelList, which picks the Email and SAP channels and hands the working list to
 * RSPTasksListViewModel.Instance.CurrentTask. Switching the combo re-runs that filtering, and
 * offers to save a modified task first. The control is its own DataContext, and its setters raise
 * PropertyChanged for every derived flag they affect.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.RSPControl.TaskList
{
    /// <summary>
    /// UIChannelControl.xaml 的互動邏輯
    /// </summary>
    public partial class UIChannelControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Parameters and Category are kept by SetAllChannelList so a later system-number switch
        /// can call SetChannelList again with the same task data.
        /// </summary>
        private ObservableCollection<ParameterEntity> parameters = new ObservableCollection<ParameterEntity>();
        /// <summary>
        /// Task 的參數金鑰-值集合
        /// </summary>
        public ObservableCollection<ParameterEntity> Parameters
        {
            get
            {
                return parameters;
            }
            set
            {
                parameters = value;
                OnPropertyChanged("Parameters");
            }
        }

        private TaskCategory category;
        public TaskCategory Category
        {
            get
            {
                return category;
            }
            set
            {
                category = value;
                OnPropertyChanged("Category");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string info)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// The parameter entity that IsEmailOnlyIssueFoundChecked writes into; SetChannelList
        /// assigns it for Healing tasks.
        /// </summary>
        private ParameterEntity issueFoundChecked;

        /// <summary>
        /// The parameter entity that IsEmailOnlyResultChangedChecked writes into; SetChannelList
        /// assigns it for generic and specific health-check tasks.
        /// </summary>
        private ParameterEntity resultChangedChecked;

        /// <summary>
        /// Every channel of the task across all system numbers; the combo handler and
        /// SetAllChannelList filter it into the working list for the selected number.
        /// </summary>
        private ObservableCollection<TaskChannelEntity> allChannels = new ObservableCollection<TaskChannelEntity>();
        /// <summary>
        /// 任務計劃的通道(Channel)集合
        /// </summary>
        public ObservableCollection<TaskChannelEntity> AllChannels
        {
            get
            {
                return allChannels;
            }
            set
            {
                allChannels = value;
                OnPropertyChanged("AllChannels");
            }
        }

        private ObservableCollection<SystemNumberCompany> systemNumbers = new ObservableCollection<SystemNumberCompany>();
        public ObservableCollection<SystemNumberCompany> SystemNumbers
        {
            get
            {
                return systemNumbers;
            }
            set
            {
                systemNumbers = value;
                OnPropertyChanged("SystemNumbers");
            }
        }

        private SystemNumberCompany selectedSystemNumber;
        /// <summary>
        /// Read by ComboBox_SelectionChanged after the user picks a number, to choose which
        /// channels to load.
        /// </summary>
        public SystemNumberCompany SelectedSystemNumber
        {
            get
            {
                return selectedSystemNumber;
            }
            set
            {
                selectedSystemNumber = value;
                OnPropertyChanged("SelectedSystemNumber");
            }
        }

        /// <summary>
        /// 是否啟用Email 發送選項
        /// </summary>
        public bool IsEmailLevelListEnabled
        {
            get
            {
                // True only when email is enabled in the service-wide channel config and this
                // task's email channel is enabled.
                return (this.IsEmailEnabled && this.IsEmailChecked);
            }
        }

        /// <summary>
        /// 是否啟用Email BLOCK選項
        /// </summary>
        public bool IsEmailBlockEnabled
        {
            get
            {
                // && short-circuits, and IsEmailChecked is false when TaskEmailChannel is null, so
                // the level is read only when a channel is present.
                return IsEmailLevelListEnabled && this.TaskEmailChannel.level == ChannelLevelType.Custom;
            }
        }

        /// <summary>
        /// Filled by ResetIsEmailEnabled from the configuration service each time TaskEmailChannel
        /// is assigned.
        /// </summary>
        public bool IsEmailEnabled { get; private set; }

        /// <summary>
        /// 是否啟用Email 發送
        /// </summary>
        public bool IsEmailChecked
        {
            get
            {
                return this.TaskEmailChannel != null ? this.TaskEmailChannel.enabled : false;
            }
            set
            {
                if (this.TaskEmailChannel != null)
                {
                    this.TaskEmailChannel.enabled = value;
                }

                // The two derived email flags depend on this value, so they are raised too.
                OnPropertyChanged("IsEmailChecked");
                OnPropertyChanged("IsEmailBlockEnabled");
                OnPropertyChanged("IsEmailLevelListEnabled");
            }
        }

        public bool IsSAPEnabled { get; private set; }

        /// <summary>
        /// 是否啟用SAP 發送
        /// </summary>
        public bool IsSAPChecked
        {
            get
            {
                return this.TaskSapChannel != null ? this.TaskSapChannel.enabled : false;
            }
            set
            {
                if (this.TaskSapChannel != null)
                {
                    this.TaskSapChannel.enabled = value;
                }

                OnPropertyChanged("IsSAPChecked");
            }
        }

        /// <summary>
        /// Maps the channel level to an int, giving 0 when there is no email channel. Unlike
        /// EmailChannelLevel, it raises only on a real change and also refreshes
        /// IsEmailBlockEnabled.
        /// </summary>
        public int EmailLevel
        {
            get
            {
                if (taskEmailChannel != null)
                {
                    return (int)taskEmailChannel.level;
                }

                return 0;
            }
            set
            {
                if ((int)taskEmailChannel.level != value)
                {
                    taskEmailChannel.level = (ChannelLevelType)value;
                    OnPropertyChanged("EmailLevel");
                    OnPropertyChanged("IsEmailBlockEnabled");
                }
            }
        }

        /// <summary>
        /// Collapsed unless SetChannelList finds the matching parameter. The setter raises no
        /// event, so SetChannelList raises it once both values are set.
        /// </summary>
        public Visibility IssueFoundCheckBoxVisible { get; private set; }

        public Visibility ResultChangedCheckBoxVisible { get; private set; }

        private bool isEmailOnlyIssueFoundChecked;
        public bool IsEmailOnlyIssueFoundChecked
        {
            get
            {
                return isEmailOnlyIssueFoundChecked;
            }
            set
            {
                if (this.isEmailOnlyIssueFoundChecked != value)
                {
                    this.isEmailOnlyIssueFoundChecked = value;
                    // The flag is stored back as bool text ("True"/"False"), the form
                    // SetChannelList reads with Boolean.Parse.
                    this.issueFoundChecked.value = value.ToString();
                    OnPropertyChanged("IsEmailOnlyIssueFoundChecked");
                }
            }
        }

        private bool isEmailOnlyResultChangedChecked;
        public bool IsEmailOnlyResultChangedChecked
        {
            get
            {
                return isEmailOnlyResultChangedChecked;
            }
            set
            {
                if (this.isEmailOnlyResultChangedChecked != value)
                {
                    this.isEmailOnlyResultChangedChecked = value;
                    // Same write-back as the issue-found flag, into the EmailOnlyIfResultChanged
                    // parameter.
                    this.resultChangedChecked.value = value.ToString();
                    OnPropertyChanged("IsEmailOnlyResultChangedChecked");
                }
            }
        }

        /// <summary>
        /// Email 發送的限制
        /// </summary>
        public int EmailChannelLevel
        {
            get
            {
                // Returns 0 when no email channel is set; the setter drops the value in that case
                // but still raises the change.
                return (TaskEmailChannel != null ? ((int)TaskEmailChannel.level) : 0);
            }
            set
            {
                if (TaskEmailChannel != null)
                {
                    TaskEmailChannel.level = (ChannelLevelType)value;
                }

                OnPropertyChanged("EmailChannelLevel");
            }
        }

        TaskChannelEntity taskEmailChannel;
        public TaskChannelEntity TaskEmailChannel
        {
            get
            {
                return taskEmailChannel;
            }
            set
            {
                taskEmailChannel = value;
                // Every assignment, including the null reset in SetChannelList, queries the
                // configuration service again.
                ResetIsEmailEnabled();

                OnPropertyChanged("TaskEmailChannel");
                OnPropertyChanged("IsEmailBlockEnabled");
                OnPropertyChanged("IsEmailEnabled");
                OnPropertyChanged("IsEmailChecked");
                OnPropertyChanged("EmailChannelLevel");
                // Recipients is raised here, but its cached text is cleared only by
                // SetChannelList, not by this setter.
                OnPropertyChanged("Recipients");
            }
        }

        private void ResetIsEmailEnabled()
        {
            IConfigurationServiceChannel client = null;
            try
            {
                client = AgentConsoleController.Instance.ConfigurationService;
                ChannelConfig config = client.GetChannelConfig();
                // On success the flag mirrors the service-wide email setting. On a service fault
                // or any other exception, the error is reported through UIExceptionHandler and
                // email is treated as disabled.
                this.IsEmailEnabled = config.emailChannel.enabled;
            }
            catch (FaultException<RSPFault> exp)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(exp);
                this.IsEmailEnabled = false;
            }
            catch (Exception exp)
            {
                UIExceptionHandler.HandleUIException(exp);
                this.IsEmailEnabled = false;
            }
            finally
            {
                if (client != null)
                {
                    // The service client is disposed on every path, including after a failure.
                    client.Dispose();
                }
            }

            // IsEmailEnabled has a private setter with no notification, so the flags derived from
            // it are raised here.
            OnPropertyChanged("IsEmailLevelListEnabled");
            OnPropertyChanged("IsEmailBlockEnabled");
        }

        TaskChannelEntity taskSapChannel;
        private TaskChannelEntity TaskSapChannel
        {
            get
            {
                return taskSapChannel;
            }
            set
            {
                // Like the email setter, each assignment makes a GetChannelConfig call through
                // ResetIsSAPEnabled.
                taskSapChannel = value;
                ResetIsSAPEnabled();

                OnPropertyChanged("TaskSapChannel");
                OnPropertyChanged("IsSAPBlockEnabled");
                OnPropertyChanged("IsSAPEnabled");
                OnPropertyChanged("IsSAPChecked");
            }
        }

        string recipients;
        public string Recipients {
            get
            {
                // Built once and cached. For destinations ["a@x", "b@y"] the text is "a@x;b@y;"
                // with a trailing separator; SetChannelList sets the cache to null so the next
                // read rebuilds it.
                if (this.recipients == null && TaskEmailChannel != null)
                {
                    StringBuilder rep = new StringBuilder();
                    foreach (string str in TaskEmailChannel.destinations)
                    {
                        rep.Append(str).Append(';');
                    }
                    this.recipients = rep.ToString();
                }
                return this.recipients;
            }
            set
            {
                // Splits on ';', drops empty and whitespace-only items and trims the rest, so " a
                // ; ;b" becomes ["a", "b"]. The raw text typed by the user is what gets cached.
                string[] items = value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                ObservableCollection<string> destinations = new ObservableCollection<string>();
                foreach (string str in items)
                {
                    if (!string.IsNullOrEmpty(str.Trim()))
                    {
                        destinations.Add(str.Trim());
                    }
                }
                TaskEmailChannel.destinations = destinations;
                this.recipients = value;
                OnPropertyChanged("Recipients");
            }
        }

        private void ResetIsSAPEnabled()
        {
            IConfigurationServiceChannel client = null;
            try
            {
                client = AgentConsoleController.Instance.ConfigurationService;
                ChannelConfig config = client.GetChannelConfig();
                // Same pattern as ResetIsEmailEnabled, but no derived flags are raised here; the
                // TaskSapChannel setter raises IsSAPEnabled itself.
                this.IsSAPEnabled = config.sapChannel.enabled;
            }
            catch (FaultException<RSPFault> exp)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(exp);
                this.IsSAPEnabled = false;
            }
            catch (Exception exp)
            {
                UIExceptionHandler.HandleUIException(exp);
                this.IsSAPEnabled = false;
            }
            finally
            {
                if (client != null)
                {
                    client.Dispose();
                }
            }
        }

        public UIChannelControl()
        {
            InitializeComponent();
            // Binding the control to itself lets the XAML bind directly to these properties.
            this.DataContext = this;
        }

        /// <summary>
        /// 切換System Number 連動 UIChannelControl 的內容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a pick by the user switches here; the lists set by SetAll... select their first
            // entry themselves.
            var combo = (System.Windows.Controls.ComboBox)sender;
            if (!combo.IsDropDownOpen && !combo.IsKeyboardFocusWithin) return;
            RSPTasksListViewModel vm = RSPTasksListViewModel.Instance;

            // Finds the task that owns the shown email channel by its taskID. With no email
            // channel nothing matches, and the save prompt is skipped.
            UITaskItem current = vm.TaskList.FirstOrDefault(it => this.TaskEmailChannel != null && it.Task.id == this.TaskEmailChannel.taskID);
            if (current != null)
            {
                var task = current.Task;

                // 如果TASK 有修改, 則先Save
                if (vm.CanSave(task))
                {
                    var result = BELTARIAMessageBox.ShowQuestion(Globalization.GeneralResources.Config_Confirm_Save);
                    if (result == WPFMessageBoxResult.Yes)
                    {
                        try
                        {
                            vm.Save(task);
                        }
                        catch
                        {
                            // Save has already shown the error; the channel list is left as it
                            // is after a failed save, so the unsaved edits stay.
                            e.Handled = true;
                            return;
                        }
                    }
                    else
                    {
                        // 不Save的話, 要把 TaskDetailSelectedTabIndex 的值記下來
                        int selectedTaskTab = vm.TaskDetailSelectedTabIndex;
                        // Reassigning SelectedTaskItem can change TaskDetailSelectedTabIndex, so
                        // the index read before is written back after it.
                        vm.SelectedTaskItem = vm.TaskList.Single(o => o.Task.id == task.id);
                        vm.TaskDetailSelectedTabIndex = selectedTaskTab;
                    }
                }
            }

            if (this.SelectedSystemNumber != null)
            {
                // The channels tied to the picked number are loaded; if none are, the generic "*"
                // channels are used in their place.
                var tmpAllChannels = new ObservableCollection<TaskChannelEntity>(this.AllChannels.Where(it => SystemNumberCompany.IsRelated(it, this.SelectedSystemNumber)));

                if (tmpAllChannels.Count == 0)
                {
                    tmpAllChannels = new ObservableCollection<TaskChannelEntity>(this.AllChannels.Where(it => { return it.systemNumber == "*"; }));
                }

                this.SetChannelList(this.Parameters, this.Category, tmpAllChannels, this.SelectedSystemNumber.BareSystemNumber);
            }
        }

        public void SetChannelList(ObservableCollection<ParameterEntity> parameters, TaskCategory category, ObservableCollection<TaskChannelEntity> channels, string usedSystemNumber)
        {
            // Clearing the cache makes Recipients rebuild from whichever email channel this call
            // selects.
            this.recipients = null;
            // Both channels are cleared first, so a channel list with no Email or SAP entry leaves
            // them null instead of keeping the previous selection.
            this.TaskEmailChannel = null;
            this.TaskSapChannel = null;
            this.IssueFoundCheckBoxVisible = Visibility.Collapsed;
            this.ResultChangedCheckBoxVisible = Visibility.Collapsed;

            // Only the parameter matching the category is looked up, and its checkbox shown.
            // Boolean.Parse throws if the stored value is not a bool string.
            if (category == TaskCategory.Healing)
            {
                this.issueFoundChecked = GetParameter(parameters, "EmailOnlyIfIssueFound");
                if (issueFoundChecked != null)
                {
                    this.IssueFoundCheckBoxVisible = Visibility.Visible;
                    this.IsEmailOnlyIssueFoundChecked = Boolean.Parse(issueFoundChecked.value);
                }
            }
            else if (category == TaskCategory.GenericHealthCheck || category == TaskCategory.SpecificHealthCheck)
            {
                this.resultChangedChecked = GetParameter(parameters, "EmailOnlyIfResultChanged");
                if (resultChangedChecked != null)
                {
                    this.ResultChangedCheckBoxVisible = Visibility.Visible;
                    this.IsEmailOnlyResultChangedChecked = Boolean.Parse(resultChangedChecked.value);
                }
            }

            OnPropertyChanged("IssueFoundCheckBoxVisible");
            OnPropertyChanged("ResultChangedCheckBoxVisible");

            // If several channels share a type, the last one in the list becomes the edited
            // channel.
            for (int i = 0; i < channels.Count; i++)
            {
                var channel = channels[i];
                if (ChannelType.Email == channel.type)
                {
                    if (channel.systemNumber == "*")
                    {
                        // A generic "*" channel is replaced at the same index by the object
                        // MemoryClone returns. The bindings then edit that object, not the entity
                        // held in AllChannels.
                        this.TaskEmailChannel = (TaskChannelEntity)MemoryCloneUtility.MemoryClone(channel);
                        channels.RemoveAt(i);
                        channels.Insert(i, this.TaskEmailChannel);
                    }
                    else
                    {
                        this.TaskEmailChannel = channel;
                    }
                }
                else if(ChannelType.SAP == channel.type)
                {
                    if (channel.systemNumber == "*")
                    {
                        this.TaskSapChannel = (TaskChannelEntity)MemoryCloneUtility.MemoryClone(channel);
                        channels.RemoveAt(i);
                        channels.Insert(i, this.TaskSapChannel);
                    }
                    else
                    {
                        this.TaskSapChannel = channel;
                    }
                }
            }
            // The TaskEmailChannel setter does not raise EmailLevel, so it is raised once after
            // the loop.
            OnPropertyChanged("EmailLevel");
            // The working list, including any clones, and the number it was built for become the
            // current task's channels.
            RSPTasksListViewModel.Instance.CurrentTask.Channels = channels;
            RSPTasksListViewModel.Instance.CurrentTask.UsedSystemNumber = usedSystemNumber;
        }

        public void SetAllChannelList(ObservableCollection<ParameterEntity> parameters, TaskCategory category, ObservableCollection<TaskChannelEntity> channels, ObservableCollection<B1InstanceCompanyEntity> b1InstanceCompanies)
        {
            // Clearing before the loop lets the loop's duplicate check compare against this call's
            // companies only.
            SystemNumbers.Clear();
            this.Parameters = parameters;
            this.Category = category;
            this.AllChannels = channels;
            var agentLevelSysNumber = SystemNumberCompany.GetAgentLevelSystemNumber();
            var defaultCompanyName = string.Empty;
            var isRelateGenericSchedule = false;

            foreach (var taskChannel in channels)
            {
                var sysNum = taskChannel.systemNumber;

                // A channel with an empty system number adds no company itself but marks that the
                // default entry is needed.
                if (!string.IsNullOrEmpty(sysNum))
                {
                    if (b1InstanceCompanies != null)
                    {
                        var isGenericSchedule = sysNum == "*";
                        if (isGenericSchedule)
                        {
                            isRelateGenericSchedule = true;
                        }

                        // A "*" channel matches every company; any other channel matches only
                        // companies with the same system number. For channels "*" and "123" with
                        // companies A (agent level), B (123) and C (456), the "*" pass adds B and
                        // C, and the "123" pass finds B already present.
                        var b1Companies = b1InstanceCompanies.Where(c => c.SystemNumber == sysNum || isGenericSchedule);
                        foreach (var company in b1Companies)
                        {
                            if (SystemNumbers.All(it => it.SystemNumber != company.SystemNumber))
                            {
                                // Agent-level and empty-number companies are not listed on their
                                // own. Their name is kept as the default company name, for the
                                // single default entry added after the loop.
                                if (company.SystemNumber == agentLevelSysNumber || company.SystemNumber == "")
                                {
                                    defaultCompanyName = company.CompanyName;
                                    isRelateGenericSchedule = true;
                                    continue;
                                }
                                SystemNumbers.Add(new SystemNumberCompany(
                                    company.SystemNumber,
                                    string.Format("{0}({1}|{2})", company.CompanyName, company.WholeDbServer, company.CommonDBName),
                                    company.SystemNumber));
                            }
                        }
                    }
                }
                else
                {
                    isRelateGenericSchedule = true;
                }
            }

            if (isRelateGenericSchedule && !SystemNumbers.Any(o => o.BareSystemNumber == agentLevelSysNumber))
            {
                // The default entry uses the agent-level number as its bare number, so the check
                // above prevents a second one.
                SystemNumbers.Add(new SystemNumberCompany(string.Format("{0}({1})", agentLevelSysNumber, Globalization.GeneralResources.General_Text_Default), defaultCompanyName, agentLevelSysNumber));
            }

            var system_numbers = SystemNumbers.OrderBy(o => o.BareSystemNumber).ToList();
            // A new collection is assigned, rather than the old one sorted in place, so the
            // setter's change notification tells bindings to reload.
            this.SystemNumbers = new ObservableCollection<SystemNumberCompany>(system_numbers);
            // The list is sorted by bare system number and the first entry is selected. It is
            // empty when no generic or empty-system-number channel was seen and no company
            // matches a channel; then nothing is selected and SetChannelList gets no channel and
            // a null number.
            this.SelectedSystemNumber = SystemNumbers.FirstOrDefault();

            // The null check keeps the filter from calling IsRelated when the list is empty; the
            // empty result then falls through to the "*" channels.
            var tmpAllChannels = new ObservableCollection<TaskChannelEntity>(this.AllChannels.Where(o => this.SelectedSystemNumber != null && SystemNumberCompany.IsRelated(o, this.SelectedSystemNumber)).ToList());

            if (tmpAllChannels.Count == 0)
            {
                tmpAllChannels = new ObservableCollection<TaskChannelEntity>(this.AllChannels.Where(o => o.systemNumber == "*").ToList());
            }

            this.SetChannelList(parameters, category, tmpAllChannels, this.SelectedSystemNumber?.BareSystemNumber);
        }

        /// <summary>
        /// Returns the first parameter whose name matches exactly. It returns null when either
        /// argument is null or nothing matches, which keeps the related checkbox collapsed.
        /// </summary>
        private ParameterEntity GetParameter(ObservableCollection<ParameterEntity> parameters, string parameterName)
        {
            if (parameters == null || parameterName == null)
            {
                return null;
            }

            foreach (var parameter in parameters)
            {
                if (parameter.name == parameterName)
                {
                    return parameter;
                }
            }

            return null;
        }
    }
}
