/*
 * Receives callbacks from the WCF package download service and passes the package entity and its
 * RSPCallBackOperation unchanged to PackageChanged; a callback that arrives with no subscriber is
 * dropped.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.ServiceModel;

namespace BELTARIA.Agent.Console.ViewModels.CallbackListener
{
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class PackageServiceCallBackListener : IPackageDownloadServiceCallback
    {
        public event PackageChangedEventHandler PackageChanged;

        public void OnPackageChanged(PackageEntity packageEntity, RSPCallBackOperation operation)
        {
            if (PackageChanged == null)
            {
                return;
            }

            PackageChanged(packageEntity, operation);
        }
    }
}
