/*
 * Publishes LegacyServiceEmulator as one shared remoting object named TaskMgrService.rem on a TCP
 * channel, and reports success or failure to the caller instead of throwing.
 */
using System;

using BELTARIA.Agent.Common.Logging;

using System.Runtime.Remoting;
using System.Configuration;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace BELTARIA.Agent.Service.Legacy
{
    class LegacyServiceEmulatorHoster
    {
        public static bool Host()
        {
            LogManager.Logger.Info("Starting legacy remoting service....");

            try
            {
                // Channel security is requested only when running on a Windows NT platform.
                ChannelServices.RegisterChannel(new TcpChannel(GetRemotingPort()), Environment.OSVersion.Platform == PlatformID.Win32NT);
                // Singleton mode sends every client call to the same instance, so its logon set is
                // shared across all clients.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(LegacyServiceEmulator), "TaskMgrService.rem", WellKnownObjectMode.Singleton);

                LogManager.Logger.Info("Legacy remoting service started");
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to host legacy remoting service", ex);
            }

            return false;
        }

        private static int GetRemotingPort()
        {
            int port;
            // A missing or non-numeric LegacyRemotingServicePort setting falls back to port 48800.
            if (!int.TryParse(ConfigurationSettings.AppSettings["LegacyRemotingServicePort"], out port))
                port = 48800;
            return port;
        }
    }
}
