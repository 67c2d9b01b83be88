/*
 * Root of the report hierarchy; each subclass defines its own Success rule.
 */
using System.Runtime.Serialization;
using BELTARIA.Agent.Service.Business.TaskReports;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    /// <summary>
    /// The KnownType entries let subclass instances travel through members typed as TaskReport.
    /// </summary>
    [DataContract(Namespace = AgentConstants.DataContractNamespace)]
    [KnownType(typeof(DatabaseTaskReport))]
    [KnownType(typeof(SystemTaskReport))]
    [KnownType(typeof(SystemMaintenanceReport))]
    [KnownType(typeof(TaskRetrieveReport))]
    [KnownType(typeof(UploadResultReport))]
    [KnownType(typeof(PowerShellTaskReport))]
    public abstract class TaskReport
    {
        public abstract bool Success { get; }
    }
}
