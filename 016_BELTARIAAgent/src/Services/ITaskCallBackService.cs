using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services.DataContracts;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// Callback contract for ITaskService: the service calls OnTaskChanged on the connected client
    /// when a task changes.
    /// </summary>
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface ITaskCallBackService
    {
        [OperationContract]
        void OnTaskChanged(TaskEntity taskEntity, RSPCallBackOperation operation);
    }
}
