using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services.DataContracts;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// Callback contract for ITaskService: the service calls OnTaskChanged on the connected client
    /// when a task changes.
    /// OnTaskChanged is one-way: Mono's net.tcp duplex hands a callback's reply to the service
    /// dispatcher instead of the waiting caller, so a two-way callback times out there.
    /// </summary>
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface ITaskCallBackService
    {
        [OperationContract(IsOneWay = true)]
        void OnTaskChanged(TaskEntity taskEntity, RSPCallBackOperation operation);
    }
}
