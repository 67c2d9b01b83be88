using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.Globalization
{
    /// <summary>
    /// Defines the structure of the resources.
    /// </summary>
    public class ResourceHelper : AbstractResourceHelper
    {
        #region Fields
        /// <summary>
        /// The resource manager that contain the locale string.
        /// </summary>
        private ResourceManager resourceManager;

        /// <summary>
        /// The single instance.
        /// </summary>
        private static ResourceHelper instance;
        #endregion // Fields

        #region Properties
        /// <summary>
        /// Get the inner resource manager.
        /// </summary>
        protected override ResourceManager InnerResourceManager
        {
            get
            {
                if (this.resourceManager == null)
                {
                    // Created on first access and then reused; the base name must match the
                    // embedded GeneralResources resource in the assembly that defines
                    // GeneralResources.
                    this.resourceManager = new ResourceManager(
                        "RSP.Agent.Console.Globalization.GeneralResources",
                        Assembly.GetAssembly(typeof(GeneralResources)));
                }

                return resourceManager;
            }
        }

        /// <summary>
        /// Get the single instance.
        /// </summary>
        public static ResourceHelper Instance
        {
            get
            {
                // Created on first access.
                if (instance == null)
                {
                    instance = new ResourceHelper();
                }

                return instance;
            }
        }
        #endregion // Properties

        #region Public Methods
        /// <summary>
        /// Get remote exception message.
        /// </summary>
        /// <param name="ex">Fault exception.</param>
        /// <returns>The translated message.</returns>
		public string GetRemotingExceptionMessage(System.ServiceModel.FaultException<RSPFault> ex)
		{
			// A zero error code has no resource key, so the fault's own untranslated message is
			// shown. Other codes map to keys like "Service_Exception_Error_1203" for code 1203.
			if (ex.Detail.ErrorCode != 0)
			{
				string msgId = "Service_Exception_Error_" + ex.Detail.ErrorCode;
                // if there are parameters, format the message
                if (ex.Detail.Parameters != null)
                    return GetString(msgId, ex.Detail.Parameters.ToArray());
                else
				    return GetString(msgId);
            }
			else
				return ex.Message;
		}

        /// <summary>
        /// Get remote exception message.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <returns>The translated message.</returns>
        public string GetRemotingExceptionMessage(int errorCode)
        {
            // Same key scheme as above, but with no zero check, so code 0 looks up
            // "Service_Exception_Error_0".
            string msgId = "Service_Exception_Error_" + errorCode;
            return GetString(msgId);
        }

        #endregion
    }
}
