/*
 * Binds a corruption flag and its optional healing task for display, raising change notifications
 * through the RSPData base when the entity, task, selection or verification state is set.
 * Task-derived text falls back to a not-available resource string when no healing task is
 * attached, and the update history shows the last fixing time only for flags whose fixing failed.
 * The text properties compute their values on each read; their setters discard the assigned value
 * and only raise a notification so bound views re-read the getter.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using System;
using BELTARIA.Agent.Console.Models;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UICorruptionTaskItem : RSPData
    {
        private CorruptionFlagEntity entity;
        private bool securityCodeVerified;
        private TaskEntity healingTask;

        public CorruptionFlagEntity Entity
        {
            get { return entity; }
            set
            {
                entity = value;
                OnPropertyChanged("Entity");
            }
        }

        public TaskEntity HealingTask
        {
            get { return healingTask; }
            set
            {
                healingTask = value;
                OnPropertyChanged("HealingTask");
            }
        }

        /// <summary>
        /// Items start out selected when constructed.
        /// </summary>
        private bool selected = true;

        public UICorruptionTaskItem(CorruptionFlagEntity entity, TaskEntity healingTask)
        {
            // Fields are assigned directly rather than through the properties, so construction
            // raises no property-change notifications.
            this.entity = entity;
            this.healingTask = healingTask;
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                OnPropertyChanged("Selected");
            }
        }

        public bool SecurityCodeVerified
        {
            get { return securityCodeVerified; }
            set
            {
                securityCodeVerified = value;
                OnPropertyChanged("SecurityCodeVerified");
            }
        }

        public string Priority
        {
            get { return healingTask == null ? GeneralResources.UpdateHistory_NotAvailable : TaskFormatter.FormatPriority(healingTask.priority); }
            set { OnPropertyChanged("Priority"); }
        }

        public string TaskName
        {
            get { return healingTask == null ? GeneralResources.UpdateHistory_NotAvailable : healingTask.name; }
            set { OnPropertyChanged("TaskName"); }
        }

        public string Description
        {
            get { return healingTask == null ? GeneralResources.UpdateHistory_NotAvailable : healingTask.description; }
            set { OnPropertyChanged("Description"); }
        }

        public string UpdateHistory
        {
            // A flag whose previous fix failed shows its last fixing time as a local short display
            // string; any other flag is shown as new.
            get { return entity.fixingFailedFlag ? BELTARIA.Agent.Common.Utilities.DateUtility.ToLocalShortGeneralDisplayString(entity.lastFixingDateTime) : GeneralResources.UpdateHistory_New; }
            set { OnPropertyChanged("UpdateHistory"); }
        }

        internal bool IsFixingFailed
        {
            // Reads the flag straight from the current entity, so it changes whenever Entity is
            // replaced; the setter only raises a notification.
            get { return entity.fixingFailedFlag; }
            set { OnPropertyChanged("IsFixingFailed"); }
        }

        internal string HealingTaskGuid
        {
            get { return healingTask.guid; }
            set { OnPropertyChanged("HealingTaskGuid"); }
        }

        internal string HealingTaskName
        {
            get { return healingTask.name; }
            set { OnPropertyChanged("HealingTaskName"); }
        }
    }
}
