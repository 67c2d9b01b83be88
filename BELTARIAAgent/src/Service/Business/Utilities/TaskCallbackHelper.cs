using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// Helper class for the callback to the console which is invoked when server tasks change.
    /// </summary>
    public class TaskCallbackHelper : ServiceCallBackHelper
    {
        #region Call Back

        /// <summary>
        /// Fire the event of server task changed.
        /// </summary>
        /// <param name="taskEntity">Server task increased or decreased.</param>        
        public void FireTaskChangedEvent(TaskEntity taskEntity, RSPCallBackOperation operation)
        {
            // No registered console means a silent return. Any exception from the callback is
            // logged and dropped so the change to the server task still goes ahead.
            try
            {
                if (GetCallBackService<ITaskCallBackService>() == null) return;
                GetCallBackService<ITaskCallBackService>().OnTaskChanged(taskEntity, operation);
            }
            catch
            {
                LogManager.Logger.Error("Fire TaskCahnged Event failed");
            }
        }
        #endregion

       
    }
}
