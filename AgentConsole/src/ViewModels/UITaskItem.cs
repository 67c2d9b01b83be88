/*
 * Wraps a TaskEntity for display, exposing formatted strings, an icon and a notes list that are
 * computed on every read from the wrapped task. Each computed property has a setter that discards
 * its value and only raises PropertyChanged, so assigning any value makes bound controls read it
 * again. Replacing Task raises only "Task", so the derived properties are refreshed only through
 * their own setters.
 */
using System.Collections.ObjectModel;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using System.ServiceModel;
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UITaskItem : RSPData
    {
        public string TaskExclusiveString
        {
            get
            {
                return TaskFormatter.FormatExclusive(Task.exclusive);
            }
            // The assigned value is ignored; the string always comes from Task.exclusive.
            set
            {
                OnPropertyChanged("TaskExclusiveString");
            }
        }
        public string TaskExecutionModeString
        {
            get
            {
                return TaskFormatter.FormatExecutionMode(Task.executionMode);
            }
            set
            {
                OnPropertyChanged("TaskExecutionModeString");
            }
        }
        public string TaskStatusString
        {
            get
            {
                return TaskFormatter.FormatStatus(Task.status);
            }
            set
            {
                OnPropertyChanged("TaskStatusString");
            }
        }
        public string TaskCategoryString
        {
            get
            {
                return TaskFormatter.FormatCategory(Task.category);
            }
            set
            {
                OnPropertyChanged("TaskCategoryString");
            }
        }
        public string TaskPriorityString
        {
            get
            {
                return TaskFormatter.FormatPriority(Task.priority);
            }
            set
            {
                OnPropertyChanged("TaskPriorityString");
            }
        }
        public string TaskPublishString
        {
            get
            {
                return Common.Utilities.DateUtility.ToLocalShortGeneralDisplayString(Task.publishDate);
            }
            set
            {
                OnPropertyChanged("TaskPublishString");
            }
        }
        public string TaskLastExecutionString
        {
            get
            {
                // A task with no recorded execution shows the not-available text instead of a
                // meaningless execution time.
                if (Task.lastExecutionStatus == ExecutionStatus.None)
                {
                    return Globalization.GeneralResources.General_Text_NotAvailable;
                }

                return Common.Utilities.DateUtility.ToLocalShortGeneralDisplayString(Task.lastExecutionTime);
            }
            set
            {
                OnPropertyChanged("TaskLastExecutionString");
            }
        }
        public string TaskSourceString
        {
            get
            {
                return TaskFormatter.FormatSource(Task.source);
            }
            set
            {
                OnPropertyChanged("TaskSourceString");
            }
        }
        public IconEnum TaskLastExecutionIcon
        {
            get
            {
                return GetStatusIcon(Task.lastExecutionStatus);
            }
            set
            {
                OnPropertyChanged("TaskLastExecutionIcon");
            }
        }

        public string TaskOwner
        {
            get
            {
                // Only Partner maps to the partner owner text; every other source value gets the
                // other owner text.
                if (Task.source != TaskSourceType.Partner)
                {
                    return Globalization.GeneralResources.TaskOwner_SAP;
                }
                else
                {
                    return Globalization.GeneralResources.TASKOwner_Partner;
                }
            }
            set
            {
                OnPropertyChanged("TaskOwner");
            }
        }

        /// <summary>
        /// Starts as an empty entity so the getters have an object to read before Task is assigned.
        /// </summary>
        private TaskEntity task = new TaskEntity();
        public TaskEntity Task
        {
            get { return task; }
            set
            {
                task = value;
                OnPropertyChanged("Task");
            }
        }

        /// <summary>
        /// Failed gives the error icon, None the gray icon, and every other status the green icon.
        /// </summary>
        private IconEnum GetStatusIcon(ExecutionStatus status)
        {
            switch (status)
            {
                case ExecutionStatus.Failed:
                    return IconEnum.errorLogo;
                case ExecutionStatus.None:
                    return IconEnum.CheckGrayCircle;
                default:
                    return IconEnum.checkGreenCircle;
            }
        }

        public ObservableCollection<string> TaskNotes
        {
            get
            {
                // A new collection is built on each read, so changes made to the returned list
                // never reach task.notes.
                ObservableCollection<string> notes = new ObservableCollection<string>();
                if (task != null
                    && !String.IsNullOrEmpty(task.notes))
                {
                    // Commas and semicolons both separate notes, so "a;b,c" gives three entries;
                    // parts are not trimmed and empty ones are kept, so "a, b" gives " b" and
                    // "a,,b" includes an empty entry.
                    string[] noteArray = task.notes.Split(new[] { ',', ';' });

                    if (noteArray != null)
                    {
                        foreach (var str in noteArray)
                            notes.Add(str);

                    }
                }
                return notes;
            }
            set
            {
                OnPropertyChanged("TaskNotes");
            }
        }
    }
}
