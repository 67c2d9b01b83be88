/*
 * Delegate type whose handlers receive a TaskEntity together with an RSPCallBackOperation value.
 */
using System;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels.CallbackListener
{
    public delegate void TaskChangedEventHandler(TaskEntity taskEntity, RSPAgentServiceClient.RSPCallBackOperation operation);
}
