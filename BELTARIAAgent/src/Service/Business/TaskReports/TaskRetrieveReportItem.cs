/*
 * One task entry in a TaskRetrieveReport: name, GUID, category, retrieve action and execution
 * status.
 */
using System;
using System.Runtime.Serialization;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    public class TaskRetrieveReportItem
    {
        private string taskName;
        private string guid;
        /// <summary>
        /// Defaults to 0 and is left there by TaskRetrieveReport.Add(string, ...), so such items
        /// keep that category when the count filters check it.
        /// </summary>
        private TaskCategory taskCategory = 0;
        private RetrieveAction action;
        private ExecutionStatus executionStatus;

        [DataMember]
        public string TaskName { get { return taskName; } set { taskName = value; } }
        [DataMember]
        public string Guid { get { return guid; } set { guid = value; } }
        [DataMember]
        public TaskCategory TaskCategory { get { return taskCategory; } set { taskCategory = value; } }
        [DataMember]
        public RetrieveAction Action { get { return action; } set { action = value; } }
        [DataMember]
        public ExecutionStatus ExecutionStatus { get { return executionStatus; } set { executionStatus = value; } }
    }
}
