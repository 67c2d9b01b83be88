/*
 * Maintenance report carrying log and file sizes, both 0 until set.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    public class SystemMaintenanceReport : SystemTaskReport
    {
        [DataMember]
        public long LogSize { get { return logSize; } set { logSize = value; } }
        [DataMember]
        public long FileSize { get { return fileSize; } set { fileSize = value; } }

        private long logSize = 0;
        private long fileSize = 0;

        public SystemMaintenanceReport(string taskGuid, string taskName) : base(taskGuid, taskName) { }

        /// <summary>
        /// Always true, whatever the sizes hold.
        /// </summary>
        public override bool Success { get { return true; } }
    }
}
