/*
 * Data contract report for a PowerShell task run, carrying its result, task and execution status;
 * Success depends on the status alone.
 */
using System.Runtime.Serialization;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    public class PowerShellTaskReport : TaskReport
    {
        [DataMember]
        public ExecutionStatus ExecutionStatus { get { return executionStatus; } set { executionStatus = value; } }
        [DataMember]
        public TaskEntity TaskEntity { get { return taskEntity; } set { taskEntity = value; } }

        public override bool Success
        {
            // True only when the status is Succeeded.
            get { return this.executionStatus == ExecutionStatus.Succeeded; }
        }

        private ExecutionStatus executionStatus = ExecutionStatus.Failed;
        private TaskEntity taskEntity = null;
        /// <summary>
        /// Backs Result, which is declared after the constructor but serialized like the other
        /// members.
        /// </summary>
        private ResultEntity result = null;

        public PowerShellTaskReport(ResultEntity result, TaskEntity taskEntity, ExecutionStatus executionStatus)
        {
            this.result = result;
            this.taskEntity = taskEntity;
            this.executionStatus = executionStatus;
        }

        /// <summary>
        /// Get or set the Result entity about this powershell task execution
        /// </summary>
        [DataMember]
        public ResultEntity Result { get => result; set => result = value; }

    }
}
