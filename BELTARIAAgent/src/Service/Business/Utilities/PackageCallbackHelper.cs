using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// Helper class for the callback to the console which is invoked when download packages change.
    /// </summary>
    public class PackageCallbackHelper : ServiceCallBackHelper
    {
        public void FirePackageChangedEvent(PackageEntity packageEntity, RSPCallBackOperation operation)
        {
            try
            {
                IPackageDownloadCallBackService callBack = GetCallBackService<IPackageDownloadCallBackService>();
                if (callBack == null) return;
                callBack.OnPackageChanged(packageEntity, operation);
            }
            catch
            {
                LogManager.Logger.Error("Fire PackageChanged Event failed");
            }
        }
    }
}
