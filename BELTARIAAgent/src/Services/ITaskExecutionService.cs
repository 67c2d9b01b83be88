/*
 * Internal duplex contract through which a client starts or cancels a task by GUID and gets
 * progress through ITaskExecutionServiceCallback on the same channel. Callers therefore have to
 * open it with a callback instance.
 */
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services.Faults;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(
        CallbackContract = typeof (ITaskExecutionServiceCallback),
        Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    internal interface ITaskExecutionService
    {
        #region Public methods

        [OperationContract]
        void ExecuteTask(string taskGuid, TaskExecutionParameters taskExecutionParameters);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool CancelTask(string taskGuid);

        #endregion
    }
}
