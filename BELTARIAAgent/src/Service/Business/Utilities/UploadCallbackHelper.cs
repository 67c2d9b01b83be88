using System.ServiceModel;
using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;


namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>    
    /// Helper class for the callback to the console which is invoked when upload requests or contents change.
    /// </summary>
    public class UploadCallbackHelper : ServiceCallBackHelper
    {
        #region Call Back

        /// <summary>
        /// Fire the event of upload request changed.
        /// </summary>
        /// <param name="curUploadRequestEntity">Current upload request entity.</param>        
        public void FireUploadChangedEvent(CurUploadRequestEntity curUploadRequestEntity, RSPCallBackOperation operation)
        {
            // Each call to GetCallBackService fetches the service again, so the null check and the
            // call below make separate lookups. A failure in either one is logged, not thrown.
            try
            {
                if (GetCallBackService<IContentUploadCallBackService>() == null) return;
                GetCallBackService<IContentUploadCallBackService>().OnUploadRequestChanged(curUploadRequestEntity, operation);
            }
            catch
            {
                LogManager.Logger.Error("Fire OnUploadRequestChanged Event failed");
            }
        }
        /// <summary>
        /// Fire the event of content upload changed.
        /// </summary>
        /// <param name="curContentEntity">Current content entity.</param>        
        public void FireCurContentUploadChangedEvent(CurContentEntity curContentEntity, RSPCallBackOperation operation)
        {
            // Same pattern as the upload request event: no registered console means a silent
            // return, and any failure is only logged.
            try
            {
                if (GetCallBackService<IContentUploadCallBackService>() == null) return;
                GetCallBackService<IContentUploadCallBackService>().OnCurContentUploadChanged(curContentEntity, operation);
            }
            catch
            {
                LogManager.Logger.Error("Fire FireCurContentUploadChangedEvent Event failed");
            }
        }
        #endregion


    }
}
