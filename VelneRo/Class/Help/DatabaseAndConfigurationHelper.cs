using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;

namespace BELTARIA.Studio.Class.Help
{
    /// <summary>
    /// The studio's settings files (under the configuration folder) read and written through
    /// the common library's ConfigProvider.
    /// </summary>
    public class DatabaseAndConfigurationHelper
    {
        private static DatabaseAndConfigurationHelper current;

        public static DatabaseAndConfigurationHelper Current
        {
            get
            {
                if (current == null)
                    current = new DatabaseAndConfigurationHelper();
                return current;
            }
        }

        /// <summary>
        /// The agent service the task is imported into.
        /// </summary>
        public RspAgentServiceConnectionConfig GetRspConnectionConfig()
        {
            return new ConfigProvider<RspAgentServiceConnectionConfig>().GetConfig();
        }

        public bool SaveRspConnectionConfig(RspAgentServiceConnectionConfig config)
        {
            return new ConfigProvider<RspAgentServiceConnectionConfig>().SetConfig(config);
        }

        /// <summary>
        /// The Windows account used for the agent's remoting channel.
        /// </summary>
        public WindowAuthenticationConnectionConfig GetWindowAuthenticationConnectionConfig()
        {
            return new ConfigProvider<WindowAuthenticationConnectionConfig>().GetConfig();
        }

        public bool SaveWindowAuthenticationConnectionConfig(WindowAuthenticationConnectionConfig config)
        {
            return new ConfigProvider<WindowAuthenticationConnectionConfig>().SetConfig(config);
        }

        /// <summary>
        /// Language and the default recipients.
        /// </summary>
        public StudioGeneralConfig LoadStudioGeneralConfig()
        {
            return new ConfigProvider<StudioGeneralConfig>().GetConfig();
        }

        /// <summary>
        /// The studio's WebDAV server.
        /// </summary>
        public StudioSystemConfig LoadStudioSystemConfig()
        {
            return new ConfigProvider<StudioSystemConfig>().GetConfig();
        }
    }
}
