/*
 * Counters for an upload run: general success, failure and ignore counts, plus separate
 * PartnerWebDav figures and totals for PartnerWebDav and SAP, all starting at 0.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    public class UploadResultReport : SystemTaskReport
    {
        private int successCount = 0;
        private int failureCount = 0;
        private int ignoreCount = 0;

        /// <summary>
        /// These PartnerWebDav counters and the two totals are carried in the report but play no
        /// part in Success.
        /// </summary>
        private int successCount_PartnerWebDav = 0;
        private int failureCount_PartnerWebDav = 0;
        private int ignoreCount_PartnerWebDav = 0;
        private int totalCount_PartnerWebDav = 0;
        private int totalCount_SAP = 0;
                
        [DataMember]
        public int SuccessCount { get { return successCount; } set { successCount = value; } }
        [DataMember]
        public int FailureCount { get { return failureCount; } set { failureCount = value; } }
        [DataMember]
        public int IgnoreCount { get { return ignoreCount; } set { ignoreCount = value; } }
        [DataMember]
        public int SuccessCount_PartnerWebDav { get { return successCount_PartnerWebDav; } set { successCount_PartnerWebDav = value; } }
        [DataMember]
        public int FailureCount_PartnerWebDav { get { return failureCount_PartnerWebDav; } set { failureCount_PartnerWebDav = value; } }
        [DataMember]
        public int IgnoreCount_PartnerWebDav { get { return ignoreCount_PartnerWebDav; } set { ignoreCount_PartnerWebDav = value; } }
        [DataMember]
        public int TotalCount_PartnerWebDav { get { return totalCount_PartnerWebDav; } set { totalCount_PartnerWebDav = value; } }
        [DataMember]
        public int TotalCount_SAP { get { return totalCount_SAP; } set { totalCount_SAP = value; } }

        public UploadResultReport(string taskGuid, string taskName) : base(taskGuid, taskName) { }

        public override bool Success
        {
            // Requires no failures and at least one success or ignore: 3 successes and 0 failures
            // gives true, 0/0/0 gives false, and 5 successes with 1 failure gives false.
            get { return ((failureCount < 1) && (successCount + ignoreCount > 0)); }        
        }
    }
}
