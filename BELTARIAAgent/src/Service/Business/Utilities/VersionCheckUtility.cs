using System;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.Utilities
{    
    /// <summary>
    /// Agent Version
    /// </summary>
    public static class VersionCheckUtility
    {
        /// <summary>
        /// Check version.
        /// </summary>        
        /// <param name="consoleVersion">Console AgentVersion</param>
        /// <param name="serviceVersion">Service AgentVersion</param>
        /// <returns>Check result, it will return 'VersionCompareResult.Invalid' when error occurs, otherwise 
        /// it will return Compare result of VersionCompareResult.Lower/Higher/Equal. </returns>
        public static VersionCompareResult ValidateVersion(RSPVersion consoleVersion, RSPVersion serviceVersion)
        {
            // A missing version on either side is reported as Invalid instead of throwing.
            if (consoleVersion == null || serviceVersion == null)
            {
                LogManager.Logger.Warning("Invalid console/service version");
                return VersionCompareResult.Invalid;
            }

            LogManager.Logger.Info(string.Format("Validating version, Console Version = {0}, Service Version = {1}", consoleVersion, serviceVersion));

            // We only want to compare the 'relase' & 'major' version. Other numbers will not take into consideration.
            int consoleRelaseMajorVer = consoleVersion.Value / 100;
            // Integer division drops the last two digits, so for example 10203 and 10299 both
            // become 102 and count as equal.
            int serviceRelaseMajorVer = serviceVersion.Value / 100;

            // Service is higher.
            if (consoleRelaseMajorVer < serviceRelaseMajorVer)
            {
                LogManager.Logger.Error(string.Format("Console version {0} is lower than server version {1}", consoleVersion, serviceVersion));
                // A console that still reports Utility.DefaultVersion and is older than the
                // service cannot log on; this throws instead of returning Lower.
                if (consoleVersion.Value == Utility.DefaultVersion)
                {
                    throw new Exception(string.Format("Cannot log on to the agent service. The console version ({0}) is lower than the service version ({1}).\r\nUpdate the agent console.",
                                                      Utility.FormatVersion(consoleVersion.Value),
                                                      Utility.FormatVersion(serviceVersion.Value)));
                }

                // Any other older console gets Lower, and the caller decides what to do with it.
                return VersionCompareResult.Lower;
            }
            // Service is lower
            else if (consoleRelaseMajorVer > serviceRelaseMajorVer)
            {
                LogManager.Logger.Error(string.Format("Console version {0} is higher than server version {1}", consoleVersion, serviceVersion));
                // A newer console is logged as an error but is only returned as Higher, never
                // rejected here.
                return VersionCompareResult.Higher;
            }
            // Version is neutral
            else
            {
                LogManager.Logger.Info("Version validating passed");
                return VersionCompareResult.Equal;
            }
        }       
    }
}
