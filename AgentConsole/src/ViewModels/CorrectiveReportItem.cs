/*
 * Wraps a database task report as a read-only view item: each property reads through to the
 * wrapped report on every access, so it reflects the report's current values, and Category is
 * always Healing whatever the report holds.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class CorrectiveReportItem
    {
        private DatabaseTaskReport databaseReport;

        public CorrectiveReportItem(DatabaseTaskReport databaseReport)
        {
            this.databaseReport = databaseReport;
        }

        public string TaskGuid
        {
            get { return databaseReport.TaskEntity.guid; }
        }

        public string TaskName
        {
            get { return databaseReport.TaskEntity.name; }
        }

        public string DatabaseName
        {
            get { return databaseReport.DatabaseName; }
        }

        public bool Success
        {
            // Only Succeeded counts as success; every other ExecutionStatus value reads as false.
            get { return databaseReport.ExecutionStatus == ExecutionStatus.Succeeded; }
        }

        public TaskCategory Category
        {
            get { return TaskCategory.Healing; }
        }
    }
}
