/*
 * Signature for handlers that receive a task entity together with a callback operation value.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels.CallbackListener
{
    public delegate void TaskChangedEventHandler(TaskEntity taskEntity, RSPCallBackOperation operation);
}
