/*
 * Holds the console's general settings as plain values and moves them to and from the
 * "generalConfig" section of the console's configuration through two static methods. LoadConfig
 * builds a new instance from the stored section, and SaveConfig writes an instance back and saves
 * it. Both point the shared Utility.ConfigurationFolder at the given folder for the length of the
 * call and put the previous value back afterwards, so the configuration manager reads and writes
 * in that folder. Servers are kept as one delimited string, and the domain password is decrypted
 * on load and encrypted on save.
 */
using System;
using System.Collections.ObjectModel;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Globalization;
using System.Text;
using BELTARIA.Agent.Console.Models;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// BELTARIA Agent system general setting.
    /// </summary>
    public class GeneralSetting
    {
        /// <summary>
        /// BELTARIA server list.
        /// </summary>
        private ObservableCollection<RSPServer> configuredBELTARIAServer = new ObservableCollection<RSPServer>();

        /// <summary>
        /// All configured BELTARIA servers.
        /// </summary>
        public ObservableCollection<RSPServer> ConfiguredBELTARIAServer
        {
            get { return configuredBELTARIAServer; }

            set { configuredBELTARIAServer = value; }
        }

        /// <summary>
        /// current BELTARIA server list in the UI
        /// </summary>
        private string selectedBELTARIAServer = string.Empty;

        /// <summary>
        /// Get or set the selected BELTARIA server.
        /// </summary>
        public string SelectedBELTARIAServer
        {
            get
            {
                return selectedBELTARIAServer;
            }

            set
            {
                selectedBELTARIAServer = value;
            }
        }

        /// <summary>
        /// System language.
        /// </summary>
        private string language = string.Empty;

        /// <summary>
        /// Get or set language of system
        /// </summary>
        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }

        /// <summary>
        /// The time interval of task execution starting.
        /// </summary>
        private string timeoutInterval = string.Empty;

        /// <summary>
        /// Get or set the time interval of task execution starting.
        /// </summary>
        public string TimeoutInterval
        {
            get
            {
                return timeoutInterval;
            }
            set
            {
                timeoutInterval = value;
            }
        }

        /// <summary>
        /// domain name
        /// </summary>
        private string domain = string.Empty;

        /// <summary>
        /// domain user's windows user name.
        /// </summary>
        private string domainUser = string.Empty;

        /// <summary>
        /// domain user password.
        /// </summary>
        private string domainPassword = string.Empty;

        /// <summary>
        /// Get Or set the domain name.
        /// </summary>
        public string Domain
        {
            get
            {
                return domain;
            }

            set
            {
                domain = value;
            }
        }

        /// <summary>
        /// Get or set the user name.
        /// </summary>
        public string DomainUser
        {
            get
            {
                return domainUser;
            }

            set
            {
                domainUser = value;
            }
        }

        /// <summary>
        /// get or set the password.
        /// </summary>
        public string DomainPassword
        {
            get
            {
                return domainPassword;
            }

            set
            {
                domainPassword = value;
            }
        }

        /// <summary>
        /// Configuration name for "Language".
        /// </summary>
        private const string LanageConfigurationName = "Language";

        /// <summary>
        /// Configuration name for "BELTARIA Server".
        /// </summary>
        private const string BELTARIAServerConfigurationName = "ConfiguredBELTARIAServer";

        /// <summary>
        /// Configuration name for "TimeoutInterval".
        /// </summary>
        private const string TimeoutIntervalConfigurationName = "NoActionTimeout";

        /// <summary>
        /// Configuration name for "DefaultLocalAgentAddressConfigurationName".
        /// </summary>
        private const string DefaultLocalAgentAddressConfigurationName = "DefaultLocalAgentAddress";

        /// <summary>
        /// Configuration name for "DefaultLocalAgentPortConfigurationName".
        /// </summary>
        private const string DefaultLocalAgentPortConfigurationName = "DefaultLocalAgentPort";

        /// <summary>
        /// Configuration name for "SelectedBELTARIAServer".
        /// </summary>
        private const string SelectedBELTARIAServerConfigurationName = "SelectedBELTARIAServer";

        /// <summary>
        /// Configuration name for "Domain".
        /// </summary>
        private const string DomainConfigurationName = "Domain";

        /// <summary>
        /// Configuration name for "Domain User".
        /// </summary>
        private const string DomainUserConfigurationName = "DomainUserName";

        /// <summary>
        /// Configuration name for "Domain user Password".
        /// </summary>
        private const string DomainPasswordConfigurationName = "DomainPassword";

        /// <summary>
        /// Load config form configuration file.
        /// </summary>
        /// <param name="configFolder">Configuration folder.</param>
        public static GeneralSetting LoadConfig(string configFolder)
        {
            // Starts from empty-string defaults, so a missing section or an exception part way
            // through still returns a usable object holding whatever was read up to that point.
            GeneralSetting generalSetting = new GeneralSetting();
            // Saved so the finally block can restore the shared folder setting that other
            // configuration reads rely on.
            string originalConfigFolder = BELTARIA.Agent.Common.Utilities.Utility.ConfigurationFolder;
            try
            {
                BELTARIA.Agent.Common.Utilities.Utility.ConfigurationFolder = configFolder;

                // Resolved only after the folder switch above, so the lookup is made against
                // configFolder.
                RSPConfigSection section = ConfigurationManager.getConfiguration("BELTARIA.Agent.Console", "Config.General").getRSPConfigSection("BELTARIAConfiguration", "generalConfig");

                if (section != null)
                {
                    generalSetting.Language = section[LanageConfigurationName];
                    generalSetting.ConfiguredBELTARIAServer = new ObservableCollection<RSPServer>();
                    // Each server is stored as Name:Address:Port, and entries end with ';', the
                    // same format SaveConfig writes. For example "Main:hostA:48800;" splits into
                    // "Main:hostA:48800" and a trailing empty string.
                    string[] server_array = section[BELTARIAServerConfigurationName].Split(';');
                    foreach (string str in server_array)
                    {
                        string[] s = str.Split(':');
                        // Entries with fewer than three parts, such as the trailing empty string
                        // after the last ';', are skipped. Parts beyond the third are ignored.
                        if (null != s && s.Length > 2)
                        {
                            RSPServer server = new RSPServer();
                            server.Name = s[0];
                            server.ServiceAddress = s[1];
                            server.ServicePort = s[2];
                            generalSetting.ConfiguredBELTARIAServer.Add(server);
                        }
                    }

                    // Read without a ContainsProperty check, unlike the keys below.
                    generalSetting.TimeoutInterval = section[TimeoutIntervalConfigurationName];
                    // The local agent address and port are written into static fields on
                    // AgentConsoleConfig, which CurrentBELTARIAServer falls back to when no
                    // configured server matches. If a key is absent, the static keeps its built-in
                    // value.
                    if (section.ContainsProperty(DefaultLocalAgentAddressConfigurationName))
                    {
                        AgentConsoleConfig.LocalAgentAddress = section[DefaultLocalAgentAddressConfigurationName];
                    }

                    if (section.ContainsProperty(DefaultLocalAgentPortConfigurationName))
                    {
                        AgentConsoleConfig.LocalAgentPort = section[DefaultLocalAgentPortConfigurationName];
                    }

                    // Each optional key overwrites the empty-string default only when it is
                    // present in the section.
                    if (section.ContainsProperty(SelectedBELTARIAServerConfigurationName))
                    {
                        generalSetting.SelectedBELTARIAServer = section[SelectedBELTARIAServerConfigurationName];
                    }

                    if (section.ContainsProperty(DomainConfigurationName))
                    {
                        generalSetting.Domain = section[DomainConfigurationName];
                    }

                    if (section.ContainsProperty(DomainUserConfigurationName))
                    {
                        generalSetting.DomainUser = section[DomainUserConfigurationName];
                    }

                    if (section.ContainsProperty(DomainPasswordConfigurationName))
                    {
                        // An empty stored value is kept empty rather than passed to Decrypt.
                        generalSetting.DomainPassword = string.IsNullOrEmpty(section[DomainPasswordConfigurationName]) ? string.Empty : ProtectedDataCryptographer.Decrypt(section[DomainPasswordConfigurationName]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported to the UI instead of being thrown, so callers always get an
                // instance back.
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                // Runs on success and on failure, so a bad read never leaves the shared folder
                // pointing at configFolder.
                BELTARIA.Agent.Common.Utilities.Utility.ConfigurationFolder = originalConfigFolder;
            }

            return generalSetting;
        }
        
        /// <summary>
        /// Save config to configuration file.
        /// </summary>
        /// <param name="setting">General setting.</param>
        /// <param name="configFolder">Configuration folder.</param>
        public static void SaveConfig(GeneralSetting setting, string configFolder)
        {
            // Uses the same save-and-restore of the shared folder as LoadConfig.
            string originalConfigFolder = BELTARIA.Agent.Common.Utilities.Utility.ConfigurationFolder;
            try
            {
                BELTARIA.Agent.Common.Utilities.Utility.ConfigurationFolder = configFolder;

                RSPConfiguration configuration = ConfigurationManager.getConfiguration("BELTARIA.Agent.Console", "Config.General");

                RSPConfigSection section = configuration.getRSPConfigSection("BELTARIAConfiguration", "generalConfig");
                // A null or empty language leaves the stored value unchanged instead of clearing
                // it.
                if (!string.IsNullOrEmpty(setting.Language))
                {
                    section[LanageConfigurationName] = setting.Language;
                }

                // Rebuilds the whole server list string in the Name:Address:Port; format that
                // LoadConfig parses. For example two servers A and B give "A:a:1;B:b:2;".
                StringBuilder sb = new StringBuilder();
                foreach (RSPServer server in setting.ConfiguredBELTARIAServer)
                {
                    // A server whose name equals the localized "Default" text is not persisted.
                    if (server.Name != GeneralResources.General_Text_Default)
                    {
                        sb.Append(server.Name);
                        sb.Append(":");
                        sb.Append(server.ServiceAddress);
                        sb.Append(":");
                        sb.Append(server.ServicePort);
                        sb.Append(";");
                    }
                }

                // Always written, so an empty list or a list holding only Default entries clears
                // the stored servers.
                section[BELTARIAServerConfigurationName] = sb.ToString();
                // An empty timeout is not written, so the value already stored is kept.
                if (!string.IsNullOrEmpty(setting.TimeoutInterval))
                {
                    section[TimeoutIntervalConfigurationName] = setting.TimeoutInterval;
                }

                // The selection, domain and user name are written unconditionally, even when they
                // are empty.
                section[SelectedBELTARIAServerConfigurationName] = setting.SelectedBELTARIAServer;
                section[DomainConfigurationName] = setting.Domain;
                section[DomainUserConfigurationName] = setting.DomainUser;
                // Empty passwords are stored as an empty string. Any other value is stored only in
                // encrypted form.
                section[DomainPasswordConfigurationName] = string.IsNullOrEmpty(setting.DomainPassword) ? string.Empty : ProtectedDataCryptographer.Encrypt(setting.DomainPassword);

                // Nothing reaches storage until this call. An exception before it leaves the
                // stored configuration unchanged.
                configuration.save();
                return;
            }
            catch (Exception ex)
            {
                // Save failures are reported to the UI and not passed on to the caller.
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                BELTARIA.Agent.Common.Utilities.Utility.ConfigurationFolder = originalConfigFolder;
            }
        }
    }
}
