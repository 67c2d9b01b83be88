using System;
using System.ServiceModel.Security;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Utility
{
    /// <summary>
    /// Compares the console's version with the agent service's. The service answers a ping with
    /// its full version (version * 100000 + build, see Utility.SplitFullVersion).
    /// </summary>
    public static class VersionCheckUtility
    {
        /// <summary>
        /// Release and major version decide (the last two digits are ignored), as on the service:
        /// Lower means the console is older than the service.
        /// </summary>
        public static VersionCompareResult ValidateVersion(RSPVersion consoleVersion, RSPVersion serviceVersion)
        {
            if (consoleVersion == null || serviceVersion == null)
            {
                LogManager.Logger.Warning("Invalid console/service version");
                return VersionCompareResult.Invalid;
            }

            int console = consoleVersion.Value / 100;
            int service = serviceVersion.Value / 100;
            if (console < service)
            {
                return VersionCompareResult.Lower;
            }
            return console > service ? VersionCompareResult.Higher : VersionCompareResult.Equal;
        }

        /// <summary>
        /// Pings the service and checks its version against the console's. A console older than the
        /// service may go on only after the user agrees (asked when <paramref name="silent"/> is false).
        /// </summary>
        public static RSPServiceValidityResult CheckRSPService(IGeneralSerivceChannel channel, bool silent)
        {
            long fullVersion;
            RSPServiceValidityResult reached = Ping(channel, out fullVersion);
            if (reached != RSPServiceValidityResult.OK)
            {
                // An agent that can't be reached or hasn't fully started is reported here, where
                // the cause is known; the caller only learns that it can't go on.
                if (!silent)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.App_Error_ServiceNotStarted);
                }
                return reached;
            }

            int serviceVersion, serviceBuild;
            BELTARIA.Agent.Common.Utilities.Utility.SplitFullVersion(fullVersion, out serviceVersion, out serviceBuild);
            switch (ValidateVersion(new RSPVersion(BELTARIA.Agent.Common.Utilities.Utility.VersionNumber), new RSPVersion(serviceVersion)))
            {
                case VersionCompareResult.Lower:
                    if (silent || BELTARIAMessageBox.ShowQuestion(GeneralResources.Logon_Confirm_LowerVersion) != WPFMessageBoxResult.Yes)
                    {
                        return RSPServiceValidityResult.DisconnectIncorrectVersion;
                    }
                    return RSPServiceValidityResult.IgnoreIncorrectVersion;
                case VersionCompareResult.Invalid:
                    return RSPServiceValidityResult.DisconnectIncorrectVersion;
                default:
                    return RSPServiceValidityResult.OK;
            }
        }

        /// <summary>
        /// Pings the service: NoConnection when it can't be reached, NotFullyStarted while it
        /// answers a negative version. A refused Windows log-on (security negotiation) goes on to
        /// the caller, which asks for other credentials.
        /// </summary>
        public static RSPServiceValidityResult Ping(IGeneralSerivceChannel channel, out long fullVersion)
        {
            try
            {
                fullVersion = channel.PingRSPService();
            }
            catch (SecurityNegotiationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                fullVersion = -1;
                return RSPServiceValidityResult.NoConnection;
            }
            return fullVersion < 0 ? RSPServiceValidityResult.NotFullyStarted : RSPServiceValidityResult.OK;
        }

        public static int GetServiceVersion()
        {
            int version, build;
            BELTARIA.Agent.Common.Utilities.Utility.SplitFullVersion(AgentConsoleController.Instance.GeneralService.PingRSPService(), out version, out build);
            return version;
        }

        public static int GetServiceBuildNumber()
        {
            int version, build;
            BELTARIA.Agent.Common.Utilities.Utility.SplitFullVersion(AgentConsoleController.Instance.GeneralService.PingRSPService(), out version, out build);
            return build;
        }

        /// <summary>
        /// The service can be used: the version matches, or the user accepted an older console.
        /// </summary>
        public static bool IsOK(this RSPServiceValidityResult result)
        {
            return result == RSPServiceValidityResult.OK || result == RSPServiceValidityResult.IgnoreIncorrectVersion;
        }
    }
}
