/*
 * Forwards task callbacks from the WCF task service, the task entity plus its
 * RSPCallBackOperation, to TaskChanged subscribers; a callback that arrives while nothing is
 * subscribed is ignored.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.ServiceModel;

namespace BELTARIA.Agent.Console.ViewModels.CallbackListener
{
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class TaskCallBackListener : ITaskServiceCallback
    {
        public event TaskChangedEventHandler TaskChanged;

        public void OnTaskChanged(TaskEntity taskEntity, RSPCallBackOperation operation)
        {
            if (TaskChanged == null)
            {
                return;
            }

            TaskChanged(taskEntity, operation);
        }
    }
}
