/*
 * Data contract report for a task run against one database, carrying its result, task, database
 * name, company database ID and execution status.
 */
using System.Runtime.Serialization;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    public class DatabaseTaskReport : TaskReport
    {
        [DataMember]
        public ResultEntity Result { get { return result; } set { result = value; } }
        [DataMember]
        public string DatabaseName { get { return databaseName; } set { databaseName = value; } }
        [DataMember]
        public int CompanyDBID { get { return companyDBID; } set { companyDBID = value; } }
        [DataMember]
        public TaskEntity TaskEntity { get { return taskEntity; } set { taskEntity = value; } }
        [DataMember]
        public ExecutionStatus ExecutionStatus { get { return executionStatus; } set { this.executionStatus = value; } }

        private ResultEntity result = null;
        private string databaseName = null;
        private int companyDBID = 0;
        private TaskEntity taskEntity = null;
        /// <summary>
        /// The constructor always overwrites this field, and Success reads nothing else.
        /// </summary>
        private ExecutionStatus executionStatus = ExecutionStatus.Failed;

        public DatabaseTaskReport(ResultEntity result, TaskEntity taskEntity, string databaseName, ExecutionStatus executionStatus, int companyID)
        {
            this.result = result;
            this.taskEntity = taskEntity;
            this.databaseName = databaseName;
            this.executionStatus = executionStatus;
            // The companyID argument is stored as CompanyDBID.
            this.companyDBID = companyID;
        }

        public override bool Success
        {
            // True only for Succeeded; any other status counts as unsuccessful.
            get { return this.executionStatus == ExecutionStatus.Succeeded; }
        }
    }
}
