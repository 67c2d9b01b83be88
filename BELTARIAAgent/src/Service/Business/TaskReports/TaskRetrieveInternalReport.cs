/*
 * Report of an internal retrieve event: a status plus a set of parameters, each optional and left
 * at its default unless set.
 */
using System;
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    public class TaskRetrieveInternalReport : SystemTaskReport
    {
        /// <summary>
        /// Starts at None, so a report never given a status reads as None.
        /// </summary>
        private RetrieveInternalStatus internalStatus = RetrieveInternalStatus.None;

        private string paramSystemNumber = null;
        private string paramTaskGuid = null;
        private string paramTaskName = null;
        private string paramPostboxMessageID = null;
        private string paramTaskVersion = null;

        private int paramCount = 0;
        /// <summary>
        /// Counts and error codes default to 0, so an unset error code cannot be told apart from an
        /// explicit 0.
        /// </summary>
        private int paramErrorCode = 0;

        /// <summary>
        /// DateTime.MinValue marks a timestamp that was never set.
        /// </summary>
        private DateTime paramTimestamp = DateTime.MinValue;

        /// <summary>
        /// Passes empty strings as the base task GUID and name; these stay empty unless set later,
        /// and task details go in the Param properties.
        /// </summary>
        public TaskRetrieveInternalReport() : base(string.Empty, string.Empty) { }

        [DataMember]
        public RetrieveInternalStatus InternalStatus { get { return internalStatus; } set { internalStatus = value; } }
        [DataMember]
        public string ParamSystemNumber { get { return paramSystemNumber; } set { paramSystemNumber = value; } }
        [DataMember]
        public string ParamTaskGuid { get { return paramTaskGuid; } set { paramTaskGuid = value; } }
        [DataMember]
        public string ParamTaskName { get { return paramTaskName; } set { paramTaskName = value; } }
        [DataMember]
        public string ParamPostboxMessageID { get { return paramPostboxMessageID; } set { paramPostboxMessageID = value; } }
        [DataMember]
        public string ParamTaskVersion { get { return paramTaskVersion; } set { paramTaskVersion = value; } }
        [DataMember]
        public int ParamCount { get { return paramCount; } set { paramCount = value; } }
        [DataMember]
        public int ParamErrorCode { get { return paramErrorCode; } set { paramErrorCode = value; } }
        [DataMember]
        public DateTime ParamTimestamp { get { return paramTimestamp; } set { paramTimestamp = value; } }

        public override bool Success
        {
            // Always true, whatever the status or error code.
            get { return true; }
        }
    }
}
