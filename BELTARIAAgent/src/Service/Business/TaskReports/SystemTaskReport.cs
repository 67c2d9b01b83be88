/*
 * Base for reports tied to a single task by its GUID and name.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    /// <summary>
    /// The KnownType list lets the data contract serializer accept these subclasses where a
    /// SystemTaskReport is declared.
    /// </summary>
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    [KnownType(typeof(SystemMaintenanceReport))]
    [KnownType(typeof(TaskRetrieveReport))]
    [KnownType(typeof(UploadResultReport))]
    [KnownType(typeof(TaskRetrieveInternalReport))]
    [KnownType(typeof(PowerShellTaskReport))]
    public abstract class SystemTaskReport : TaskReport
    {
        [DataMember]
        public string TaskGuid { get { return taskGuid; } set { taskGuid = value; } }
        [DataMember]
        public string TaskName { get { return taskName; } set { taskName = value; } }

        private string taskGuid = null;
        private string taskName = null;

        /// <summary>
        /// Both values are stored as given, null or empty included.
        /// </summary>
        public SystemTaskReport(string taskGuid, string taskName)
        {
            this.taskGuid = taskGuid;
            this.taskName = taskName;
        }
    }
}
