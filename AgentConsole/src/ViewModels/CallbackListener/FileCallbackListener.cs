/*
 * Receives file-transfer progress callbacks from the WCF file service and re-raises them as
 * FileTransfer with the name, total bytes and transferred bytes; with no subscriber the call is
 * dropped.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.ServiceModel;

namespace BELTARIA.Agent.Console.ViewModels.CallbackListener
{
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class FileCallbackListener : IFileServiceCallback
    {
        public event FileTransferEventHandler FileTransfer;

        public void OnFileTransfer(string fileName, long totalBytes, long transferedBytes)
        {
            if (FileTransfer == null)
            {
                return;
            }

            FileTransfer(fileName, totalBytes, transferedBytes);
        }
    }
}
