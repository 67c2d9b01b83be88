/*
 * Serializable record of one step event: its event type plus free-form string properties.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    public class StepExecutionReport
    {
        private BELTARIA.Agent.Services.StepNotificationEventType stepEventType;
        [DataMember]
        public BELTARIA.Agent.Services.StepNotificationEventType StepEventType
        {
            get => stepEventType; set => stepEventType = value;
        }

        /// <summary>
        /// Description or detail of the step execution
        /// </summary>
        private Dictionary<string, string> properties = new Dictionary<string, string>();
        /// <summary>
        /// The initializer gives new instances an empty dictionary; the setter accepts any
        /// replacement, null included.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> Properties { get => properties; set => properties = value; }
    }
}
