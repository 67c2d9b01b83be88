/*
 * Collects one item per retrieved task and derives counts from them: new and updated tasks, health
 * checks, and update packages. Success means at least one new or updated task succeeded outside
 * the excluded categories.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    public class TaskRetrieveReport : SystemTaskReport
    {
        private List<TaskRetrieveReportItem> items = new List<TaskRetrieveReportItem>();
        [DataMember]
        public List<TaskRetrieveReportItem> Items { get { return items; } set { items = value; } }

        public TaskRetrieveReport(string taskGuid, string taskName) : base(taskGuid, taskName) { }

        /// <summary>
        /// Builds an item from the arguments; TaskCategory is not set and stays at 0.
        /// </summary>
        public void Add(string taskName, string guid, RetrieveAction action, ExecutionStatus executionStatus)
        {
            TaskRetrieveReportItem item = new TaskRetrieveReportItem();
            item.TaskName = taskName;
            item.Guid = guid;
            item.Action = action;
            item.ExecutionStatus = executionStatus;

            Add(item);
        }

        public void Add(TaskRetrieveReportItem item)
        {
            this.items.Add(item);
        }

        public int Count
        {
            get
            {
                // Uninstalls are excluded. Items New/Succeeded, Update/Succeeded, Update/Failed
                // and New/Succeeded/GenericHealthCheck give Count 2, since the failed update and
                // the health check are skipped.
                return NewTaskCount + UpdateTaskCount;
            }
        }

        public TaskRetrieveReportItem this[int index]
        {
            get
            {
                // Indexes the list directly, so an out-of-range index throws
                // ArgumentOutOfRangeException.
                return this.items[index];
            }
        }

        /// <summary>
        /// Counts succeeded items with the given action, skipping the three categories that
        /// CurCount and PackageCount count instead; returns 0 when Items was set to null.
        /// </summary>
        private int GetItemCount(RetrieveAction action)
        {
            if (items == null)
                return 0;

            int count = 0;
            foreach (TaskRetrieveReportItem item in items)
            {
                if ((item.ExecutionStatus != ExecutionStatus.Succeeded)
                    || (item.TaskCategory == TaskCategory.GenericHealthCheck)
                    || (item.TaskCategory == TaskCategory.B1Update)
                    || (item.TaskCategory == TaskCategory.RSPUpdate))
                    continue;

                if (item.Action == action)
                    count++;
            }

            return count;
        }        

        public int NewTaskCount
        {
            get
            {
                return GetItemCount(RetrieveAction.New);
            }
        }

        public int UpdateTaskCount
        {
            get
            {
                return GetItemCount(RetrieveAction.Update);
            }
        }

        public int UninstallTaskCount
        {
            get
            {
                return GetItemCount(RetrieveAction.Uninstall);
            }
        }

        /// <summary>
        /// Counts succeeded GenericHealthCheck items, whatever their action.
        /// </summary>
        public int CurCount
        {
            get
            {
                if (items == null)
                    return 0;

                int count = 0;
                foreach (TaskRetrieveReportItem item in items)
                {
                    if (item.ExecutionStatus != ExecutionStatus.Succeeded)
                        continue;
                    if (item.TaskCategory == TaskCategory.GenericHealthCheck)
                        count++;
                }

                return count;
            }
        }

        /// <summary>
        /// Counts succeeded B1Update and RSPUpdate items, whatever their action.
        /// </summary>
        public int PackageCount
        {
            get
            {
                if (items == null)
                    return 0;

                int count = 0;
                foreach (TaskRetrieveReportItem item in items)
                {
                    if (item.ExecutionStatus != ExecutionStatus.Succeeded)
                        continue;
                    if (item.TaskCategory == TaskCategory.B1Update || item.TaskCategory == TaskCategory.RSPUpdate)
                        count++;
                }

                return count;
            }
        }

        public override bool Success
        {
            // A report holding only failures, uninstalls, health checks or packages is
            // unsuccessful.
            get { return Count > 0; }
        }
    }
}
