/*
 * Relays two kinds of content upload service callbacks, upload request changes and current content
 * changes, to two separate events, each passing the entity with its RSPCallBackOperation. Either
 * callback is discarded when its event has no subscriber.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.ServiceModel;

namespace BELTARIA.Agent.Console.ViewModels.CallbackListener
{
    /// <summary>
    /// Callbacks arrive on WCF worker threads, not the UI thread, because the synchronization
    /// context is not used.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class UploadServiceCallBackListener : IContentUploadServiceCallback
    {
        public event UploadChangedEventHandler UploadRequestChanged;
        public event CurContentUploadChangedEventHandler CurContentUploadChanged;

        public void OnUploadRequestChanged(CurUploadRequestEntity uploadRequestEntity, RSPCallBackOperation operation)
        {
            if (UploadRequestChanged == null)
            {
                return;
            }

            UploadRequestChanged(uploadRequestEntity, operation);
        }

        public void OnCurContentUploadChanged(CurContentEntity curContentEntity, RSPCallBackOperation operation)
        {
            if (CurContentUploadChanged == null)
            {
                return;
            }

            CurContentUploadChanged(curContentEntity, operation);
        }
    }

}
