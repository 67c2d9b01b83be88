/*
 * Loads the agent's configuration sections from a configuration service channel so the
 * initialization wizard can show and check them. Each section property fetches its section on
 * first read through TryCatchFinallyWrapper and caches it in a field, so later reads return the
 * same object until ForceGetCompanyconfig fetches the company section again. Companies works
 * differently: it fetches the connection config on every read, flattens it with
 * RSPData.ExchangeToB1InstanceCompanyEntity and passes the result to MonitoredDatabasesConfig when
 * one is set. Validate reads the cached sections in a fixed order and returns false at the first
 * rule that fails.
 */
using System;
using System.Collections.ObjectModel;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.Models
{
    public class InitializationWizardModel
    {
        /// <summary>
        /// Every fetch goes through this channel; it is set once by a constructor and cannot be
        /// null afterwards.
        /// </summary>
        private IConfigurationServiceChannel channel;

        private GeneralConfig generalConfig;
        private Proxy proxy;
        private ChannelConfig channelConfig;
        private B1ServerConfig b1ServerConfig;
        private DbConnectionConfig databaseConfig;
        private B1CompanyConfig companyConfig;
        private DownloadConfig updateConfig;
        private SLDConfig sldConfig;

        private ObservableCollection<B1InstanceCompanyEntity> companyEntities;

        /// <summary>
        /// Takes the channel from AgentConsoleController.Instance.ConfigurationService; if that is
        /// null, the chained constructor throws ArgumentNullException.
        /// </summary>
        public InitializationWizardModel()
            : this(ViewModels.AgentConsoleController.Instance.ConfigurationService)
        {
        }

        public InitializationWizardModel(IConfigurationServiceChannel channel)
        {
            // Rejecting null here means the fetch lambdas and the wrapper can use the channel
            // without checking it.
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }

            this.channel = channel;
        }

        public bool ShowInitializationWizard
        {
            get
            {
                // Reads through the GeneralConfig property, so the first read can trigger a
                // service call, and an exception from that call reaches the caller.
                return GeneralConfig.showInitializeWizard;
            }
        }

        /// <summary>
        /// Set from outside; Companies hands its freshly built list to this object only when it is
        /// not null.
        /// </summary>
        public MonitoredDatabasesConfig MonitoredDatabasesConfig { get; set; }

        public Proxy Proxy
        {
            get
            {
                // The proxy is copied once from the general config. While the general config fetch
                // yields null, each read tries again.
                if (proxy == null && GeneralConfig != null)
                {
                    proxy = GeneralConfig.proxy;
                }
                return proxy;
            }
        }

        public GeneralConfig GeneralConfig
        {
            get
            {
                // The service is called only while the field is null. A fetch that returns null or
                // throws leaves the field null, so the next read calls the service again.
                if (generalConfig == null)
                {
                    GetConfig<GeneralConfig> getGeneralConfig =
                        (channel) =>
                        {
                            return channel.GetGeneralConfig();
                        };

                    generalConfig = TryCatchFinallyWrapper(getGeneralConfig);
                }
                return generalConfig;
            }
        }

        /// <summary>
        /// Calls the handler with the channel field. On any exception it logs the message and the
        /// exception at Info level and rethrows with throw;, which keeps the original stack trace.
        /// Nothing is cached on failure; the property getters assign the field only after a
        /// successful return.
        /// </summary>
        private T TryCatchFinallyWrapper<T>(GetConfig<T> handler) where T : class
        {
            try
            {
                return handler(channel);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("Get configuration from service failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Uses the same fetch-once pattern as GeneralConfig. Validate reads the SAP, partner and
        /// email channel settings from this single cached object.
        /// </summary>
        public ChannelConfig ChannelConfig
        {
            get
            {
                if (channelConfig == null)
                {
                    GetConfig<ChannelConfig> getChannelConfig =
                        (channel) =>
                        {
                            return channel.GetChannelConfig();
                        };
                    channelConfig = TryCatchFinallyWrapper(getChannelConfig);
                }
                return channelConfig;
            }
        }

        public B1ServerConfig B1ServerConfig
        {
            get
            {
                if (b1ServerConfig == null)
                {
                    GetConfig<B1ServerConfig> getB1ServerConfig =
                        (channel) =>
                        {
                            return channel.GetB1ServerConfig();
                        };

                    b1ServerConfig = TryCatchFinallyWrapper(getB1ServerConfig);
                }
                return b1ServerConfig;
            }
        }

        public DbConnectionConfig DatabaseConfig
        {
            get
            {
                if (databaseConfig == null)
                {
                    GetConfig<DbConnectionConfig> getDatabaseConfig =
                        (channel) =>
                        {
                            return channel.GetDatabaseConnectionConfig();
                        };

                    databaseConfig = TryCatchFinallyWrapper(getDatabaseConfig);
                }
                return databaseConfig;
            }
        }

        public SLDConfig SLDConfig
        {
            get
            {
                if (sldConfig == null)
                {
                    GetConfig<SLDConfig> getSldConfig =
                        (channel) =>
                        {
                            return channel.GetSLDConfig();
                        };
                    sldConfig = TryCatchFinallyWrapper(getSldConfig);
                }
                return sldConfig;
            }
        }

        public B1CompanyConfig CompanyConfig
        {
            get
            {
                if (companyConfig == null)
                {
                    GetConfig<B1CompanyConfig> getCompanyConfig =
                        (channel) =>
                        {
                            return channel.GetCompaniesConfig();
                        };

                    companyConfig = TryCatchFinallyWrapper(getCompanyConfig);
                }
                return companyConfig;
            }
        }

        /// <summary>
        /// Backed by updateConfig and filled from GetDownloadConfig.
        /// </summary>
        public DownloadConfig SoftwareUpdateConfig
        {
            get
            {
                if (updateConfig == null)
                {
                    GetConfig<DownloadConfig> getDownloadConfig =
                        (channel) =>
                        {
                            return channel.GetDownloadConfig();
                        };

                    updateConfig = TryCatchFinallyWrapper(getDownloadConfig);
                }
                return updateConfig;
            }
        }

        public ObservableCollection<B1InstanceCompanyEntity> Companies
        {
            get
            {
                // Nothing is cached here. Each read of Companies makes a service call and returns
                // a new collection, so a view bound to one result does not see later reads.
                GetConfig<B1ConnectionConfig> getB1ConnectionConfig =
                    (channel) =>
                    {
                        return channel.GetB1ConnectionConfig();
                    };
                var connectionConfig = TryCatchFinallyWrapper(getB1ConnectionConfig);
                // A null or empty connections list produces an empty collection.
                var companies = RSPData.ExchangeToB1InstanceCompanyEntity(connectionConfig.connections);
                if (MonitoredDatabasesConfig != null)
                {
                    MonitoredDatabasesConfig.SetConfig(companies);
                }

                return companies;
            }
        }

        /// <summary>
        /// Skips the null check and always calls GetCompaniesConfig, replacing the cached
        /// companyConfig. Later reads of CompanyConfig and Validate then see the newly fetched
        /// data.
        /// </summary>
        public B1CompanyConfig ForceGetCompanyconfig()
        {
            GetConfig<B1CompanyConfig> getCompanyConfig =
                (channel) =>
                {
                    return channel.GetCompaniesConfig();
                };
            companyConfig = TryCatchFinallyWrapper(getCompanyConfig);
            return companyConfig;
        }

        #region Validation
        /// <summary>
        /// Checks run in this order: proxy, SAP channel, partner channel, email channel, database,
        /// companies, download. Each step may fetch its section first, so a service failure throws
        /// here instead of returning false. The proxy is read from GeneralConfig.proxy, not from
        /// the cached Proxy property.
        /// </summary>
        public bool Validate()
        {
            if (!ValidateProxyConfig(GeneralConfig.proxy))
            {
                return false;
            }

            if (!ValidateSAPChannelConfig(ChannelConfig.sapChannel))
            {
                return false;
            }

            if (!ValidatePartnerChannelConfig(ChannelConfig.partnerChannel))
            {
                return false;
            }

            if (!ValidateEmailChannelConfig(ChannelConfig.emailChannel))
            {
                return false;
            }

            if (!ValidateDbConnectionConfig(DatabaseConfig))
            {
                return false;
            }

            if (!ValidateB1Companies(CompanyConfig))
            {
                return false;
            }

            if (!ValidateDownloadConfig(SoftwareUpdateConfig))
            {
                return false;
            }
            return true;
        }

        // Validation Methods
        private bool ValidateProxyConfig(Proxy proxyConfig)
        {
            // Host and port are required only when the proxy is enabled and does not use default
            // settings. For example, enabled with useDefaultSettings false and port 0 fails, while
            // enabled with useDefaultSettings true passes whatever the host is.
            if (proxyConfig.enabled && !proxyConfig.useDefaultSettings)
            {
                if (string.IsNullOrEmpty(proxyConfig.host) || proxyConfig.port <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        private bool ValidateSAPChannelConfig(SAPChannelConfig sapChannelConfig)
        {
            // Unlike the other channels, the SAP channel must be enabled to pass, and it also
            // needs both s_Number and password.
            if (!sapChannelConfig.enabled ||
                string.IsNullOrEmpty(sapChannelConfig.s_Number) || string.IsNullOrEmpty(sapChannelConfig.password))
            {
                return false;
            }

            return true;
        }

        private bool ValidatePartnerChannelConfig(RSPAgentServiceClient.PartnerChannelConfig partnerChannelConfig)
        {
            if (partnerChannelConfig.enabled)
            {
                if (string.IsNullOrEmpty(partnerChannelConfig.webDavAddress))
                {
                    return false;
                }
                // An enabled partner channel needs a WebDAV address plus either a complete user
                // name and password pair or a certificate serial number. For example, a user name
                // with an empty password passes only if certificateSerialNumber is set.
                if (
                    (string.IsNullOrEmpty(partnerChannelConfig.userName) ||
                     string.IsNullOrEmpty(partnerChannelConfig.password)) &&
                    string.IsNullOrEmpty(partnerChannelConfig.certificateSerialNumber))
                {
                    return false;
                }
            }

            return true;
        }

        private bool ValidateEmailChannelConfig(RSPAgentServiceClient.EmailChannelConfig emailChannelConfig)
        {
            if (emailChannelConfig.enabled)
            {
                if (string.IsNullOrEmpty(emailChannelConfig.smtpServer))
                {
                    return false;
                }
                // A password is required only when an SMTP user name is given; an empty user name
                // means no credentials are checked.
                if (!string.IsNullOrEmpty(emailChannelConfig.smtpUserName) &&
                    string.IsNullOrEmpty(emailChannelConfig.smtpPassword))
                {
                    return false;
                }
            }
            return true;
        }

        private bool ValidateDbConnectionConfig(DbConnectionConfig databaseConfig)
        {
            if (string.IsNullOrEmpty(databaseConfig.server))
            {
                return false;
            }

            // Without a trusted connection, this fails only when both user name and password are
            // empty. A user name with an empty password passes.
            if (
                !databaseConfig.useTrustedConnection &&
                string.IsNullOrEmpty(databaseConfig.userName) &&
                string.IsNullOrEmpty(databaseConfig.password))
            {
                return false;
            }

            return true;
        }

        private bool ValidateB1Companies(B1CompanyConfig companyConfig)
        {
            // An empty company list passes. Otherwise at least one company must be both monitored
            // and of SystemType.Productive, and the loop stops at the first match.
            if (companyConfig.companies.Count > 0)
            {
                bool hasMonitored = false;
                foreach (var companyEntity in companyConfig.companies)
                {
                    if (companyEntity.IsMonitored && companyEntity.systemType == SystemType.Productive)
                    {
                        hasMonitored = true;
                        break;
                    }
                }
                if (!hasMonitored)
                {
                    return false;
                }
            }

            return true;
        }

        private bool ValidateDownloadConfig(DownloadConfig downloadConfig)
        {
            // User and password are checked only when downloading is enabled.
            if (downloadConfig.downloadEnable)
            {
                if (string.IsNullOrEmpty(downloadConfig.downloadUser) ||
                    string.IsNullOrEmpty(downloadConfig.downloadPassword))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// The delegate takes the channel as a parameter, so each fetch lambda gets the field that
        /// TryCatchFinallyWrapper passes in.
        /// </summary>
        private delegate T GetConfig<T>(IConfigurationServiceChannel channel);
    }
}
