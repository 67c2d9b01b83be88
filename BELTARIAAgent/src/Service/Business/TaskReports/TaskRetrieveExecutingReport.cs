/*
 * Progress report for a retrieve that is under way: its status, the task currently being handled,
 * and two progress figures.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    public class TaskRetrieveExecutingReport : SystemTaskReport
    {
        private RetrieveExecutingStatus status;
        private string currentTaskName;
        private string currentTaskVersion;
        /// <summary>
        /// Both progress values default to 0 and are stored as given; no range is enforced here.
        /// </summary>
        private double progressOfSAPBackend;
        private double progressOfPartnerWebDav;

        public TaskRetrieveExecutingReport(string taskGuid, string taskName) : base(taskGuid, taskName) { }

        [DataMember]
        public RetrieveExecutingStatus Status { get { return status; } set { status = value; } }
        [DataMember]
        public string CurrentTaskName { get { return currentTaskName; } set { currentTaskName = value; } }
        [DataMember]
        public string CurrentTaskVersion { get { return currentTaskVersion; } set { currentTaskVersion = value; } }
        [DataMember]
        public double ProgressOfSAPBackend { get { return progressOfSAPBackend; } set { progressOfSAPBackend = value; } }
        [DataMember]
        public double ProgressOfPartnerWebDav { get { return progressOfPartnerWebDav; } set { progressOfPartnerWebDav = value; } }

        public override bool Success
        {
            // Always true, since this report carries progress rather than an outcome.
            get { return true; }
        }
    }
}
