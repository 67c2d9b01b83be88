/*
 * Builds the agent's own view of a task by copying the task's schedules, parameters and channels
 * through MemoryCloneUtility, then picking the schedule and the channels that apply to this agent.
 * Both picks run in two passes: the first accepts only entries whose system number is empty or
 * equals the agent-level system number, and only when that finds nothing does the second pass also
 * accept the "*" wildcard.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.ServiceModel;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using BELTARIA.Agent.Console.Globalization;
using MessageBox = System.Windows.Forms.MessageBox;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class TaskDetail
    {
        public TaskDetail(TaskEntity task)
        {
            if (task != null)
            {
                // The "as" casts leave a property null when the copied object is not the expected
                // collection type, and the null and count checks below then skip that selection.
                AllSchedules = MemoryCloneUtility.MemoryClone(task.schedules) as ObservableCollection<ScheduleEntity>;
                Parameters = MemoryCloneUtility.MemoryClone(task.parameters) as ObservableCollection<ParameterEntity>;
                AllChannels = MemoryCloneUtility.MemoryClone(task.allChannels) as ObservableCollection<TaskChannelEntity>;

                // This default survives only when there are no schedules; when schedules exist but
                // neither pass matches, Schedule ends up null.
                Schedule = new ScheduleEntity();

                // By default initilize channels with empty collection
                Channels = new ObservableCollection<TaskChannelEntity>();

                if (AllSchedules != null && AllSchedules.Count > 0)
                {
                    // SingleOrDefault throws InvalidOperationException when more than one schedule
                    // matches in a pass, so at most one specific entry and at most one wildcard
                    // entry are expected.
                    Schedule = AllSchedules.SingleOrDefault(o => IsAgentLevelAssigned(o.systemNumber, false));

                    if (Schedule == null)
                    {
                        Schedule = AllSchedules.SingleOrDefault(o => IsAgentLevelAssigned(o.systemNumber, true));
                    }
                }

                if (AllChannels != null && AllChannels.Count > 0)
                {
                    Channels = new ObservableCollection<TaskChannelEntity>(AllChannels
                        .Where(o => IsAgentLevelAssigned(o.systemNumber, false)));

                    // The wildcard pass runs only when no specific channel matched, so wildcard
                    // channels are never mixed with specific ones.
                    if (Channels.Count == 0)
                    {
                        Channels = new ObservableCollection<TaskChannelEntity>(AllChannels
                            .Where(o => IsAgentLevelAssigned(o.systemNumber, true)));
                    }
                }
            }
        }

        public ObservableCollection<ParameterEntity> Parameters { get; set; }
        public ObservableCollection<TaskChannelEntity> Channels { get; set; }
        public ScheduleEntity Schedule { get; set; }
        public ObservableCollection<ScheduleEntity> AllSchedules { get; set; }
        public ObservableCollection<TaskChannelEntity> AllChannels { get; set; }
        public string UsedSystemNumber { get; set; }

        /// <summary>
        /// For example, "*" passes only when allowGeneric is true, and any other system number
        /// passes only if it is empty or equals the agent-level number.
        /// </summary>
        private bool IsAgentLevelAssigned(string systemNumber, bool allowGeneric)
        {
            return (systemNumber == ""
                || systemNumber == SystemNumberCompany.GetAgentLevelSystemNumber()
                || (allowGeneric && systemNumber == "*"));
        }

    }
}
