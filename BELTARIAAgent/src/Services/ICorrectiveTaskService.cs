using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services.Faults;
using System.Collections.Generic;
using System.ServiceModel;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// Provide WebService methods with RSP service
    /// Use the 「ServiceContract」 attribute to indicate that any class that implement this interface
    /// </summary>
    [ServiceContract(Namespace = SchemaNamespace.Uri)]
    public interface ICorrectiveTaskService
    {
        /// <summary>
        /// Both the task GUID and the company database name are needed, since execution is tracked
        /// per company database.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool IsHealingTaskFPExecuted(string healingTaskGuid, string companyDbName);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool IsTaskRepetitiveEnabled(string healingTaskGuid);

        /// <summary>
        /// Task ID, company database and task version together select the history, so a different
        /// version yields a separate history.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<ResultEntity> GetHealingFixingHistory(int taskID, string companyDbName, int taskVersion);
    }
}
