using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Globalization;
using System.Globalization;
using JalteVel;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Describes agent configuration.
    /// </summary>
    public class AgentConsoleConfig : RSPData
    {
        /// <summary>
        /// Current culture info.
        /// </summary>
        private CultureInfo currentCulture = new CultureInfo("en-US");

        /// <summary>
        /// Gets current culture info setting.
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get { return currentCulture; }
        }

        /// <summary>
        /// BELTARIA server list.
        /// </summary>
        private ObservableCollection<RSPServer> configuredBELTARIAServer = new ObservableCollection<RSPServer>();

        /// <summary>
        /// selected BELTARIA server name.
        /// </summary>
        private string selectAgent;

        /// <summary>
        /// selected agent 
        /// </summary>
        public string SelectAgent
        {
            get
            {
                // An unset selection reads back as the localized "Default" text rather than null,
                // which is what gets persisted as SelectedBELTARIAServer.
                if (selectAgent == null)
                {
                    return GeneralResources.General_Text_Default;
                }

                return selectAgent;
            }

            set
            {
                // The value is accepted only if it names a configured server that is not the local
                // agent; any other value, including the "Default" text, resets the selection to
                // null.
                bool isAdded = false;
                foreach (RSPServer server in ConfiguredBELTARIAServer)
                {
                    if (!server.IsLocalAgent && server.Name == value)
                    {
                        isAdded = true;
                        break;
                    }
                }

                if (isAdded)
                {
                    selectAgent = value;
                }
                else
                {
                    selectAgent = null;
                }

                OnPropertyChanged("SelectAgent");
                // Every assignment writes the whole configuration to disk, including the one made
                // from the constructor.
                this.SaveConfig();
            }
        }

        /// <summary>
        /// Gets or sets all configured BELTARIA server for UI binding
        /// </summary>
        public ObservableCollection<RSPServer> ConfiguredBELTARIAServer
        {
            get
            {
                return configuredBELTARIAServer;
            }

            set
            {
                configuredBELTARIAServer = value;
                OnPropertyChanged("ConfiguredBELTARIAServer");
            }
        }

        /// <summary>
        /// Local agent address
        /// </summary>
        public static string LocalAgentAddress = "localhost";

        /// <summary>
        /// Local agent port
        /// </summary>
        public static string LocalAgentPort = "48800";

        /// <summary>
        /// Gets the Current BELTARIA Server.
        /// </summary>
        public RSPServer CurrentBELTARIAServer
        {
            get
            {
                // This reads the controller's shared config rather than this instance, so it
                // resolves against the global selection even when called on another
                // AgentConsoleConfig.
                foreach (RSPServer server in AgentConsoleController.Instance.AgentConsoleConfig.ConfiguredBELTARIAServer)
                {
                    if (server.Name == AgentConsoleController.Instance.AgentConsoleConfig.SelectAgent)
                    {
                        return server;
                    }
                }

                // With no matching server, a new server is built from the static local endpoint
                // (default localhost:48800, possibly overridden by LoadConfig).
                return new RSPServer() { ServiceAddress = LocalAgentAddress, ServicePort = LocalAgentPort };
            }
        }

        /// <summary>
        /// System language.
        /// </summary>
        private string language = string.Empty;

        /// <summary>
        /// Gets or sets language of system
        /// </summary>
        public string Language
        {
            get
            {
                return language;
            }

            set
            {
                // Null or empty values are ignored entirely; the culture, flow direction and file
                // stay unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    language = value;
                    // The CultureInfo constructor throws for an unknown culture name, so an
                    // invalid value fails before the field-backed UI state is updated further.
                    this.currentCulture = new CultureInfo(value);
                    Thread.CurrentThread.CurrentUICulture = CurrentCulture;
                    GeneralResources.Culture = CurrentCulture;
                    // Only these two cultures switch the window to right-to-left; the same rule is
                    // duplicated in the constructor.
                    if (value == "he-IL" || value == "ar-SA")
                    {
                        FlowDirectionSetting.WindowFlowDirection = FlowDirection.RightToLeft;
                    }
                    else
                    {
                        FlowDirectionSetting.WindowFlowDirection = FlowDirection.LeftToRight;
                    }

                    SaveConfig();
                }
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
            // No validation; any text is stored and saved immediately.
            set
            {
                timeoutInterval = value;
                OnPropertyChanged("TimeoutInterval");
                SaveConfig();
            }
        }

        /// <summary>
        /// domain user name.
        /// </summary>
        private string domainUser = string.Empty;

        /// <summary>
        /// domian user password.
        /// </summary>
        private string domainPassword = string.Empty;


        /// <summary>
        /// Gets or set the domain user name.
        /// </summary>
        public string DomainUser
        {
            get
            {
                return domainUser;
            }

            // Unlike the other setters these neither raise change notification nor save, so a new
            // user or password reaches the file only on the next save from another property.
            set
            {
                domainUser = value;
            }
        }

        /// <summary>
        /// Gets or sets the password of domain user.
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
        /// Initializes a new instance of the AgentConsoleConfig class.
        /// </summary>
        /// <param name="generalSetting">general setting.</param>
        public AgentConsoleConfig(GeneralSetting generalSetting)
        {
            // Server objects are shared with the GeneralSetting, not copied.
            foreach (RSPServer server in generalSetting.ConfiguredBELTARIAServer)
            {
                configuredBELTARIAServer.Add(server);
            }

            // Fields are assigned directly to bypass the setters, which would save the file for
            // each value during construction.
            language = generalSetting.Language;
            if (generalSetting.Language == "he-IL" || generalSetting.Language == "ar-SA")
            {
                FlowDirectionSetting.WindowFlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirectionSetting.WindowFlowDirection = FlowDirection.LeftToRight;
            }

            domainUser = generalSetting.DomainUser;
            domainPassword = generalSetting.DomainPassword;
            // Throws if the loaded language is empty or not a valid culture name, since
            // CultureInfo rejects such names.
            currentCulture = new CultureInfo(this.Language);
            timeoutInterval = generalSetting.TimeoutInterval;
            // Goes through the setter on purpose to validate the stored name against the servers
            // loaded above, so this constructor also writes the configuration once.
            this.SelectAgent = generalSetting.SelectedBELTARIAServer;
        }

        /// <summary>
        /// Save configuration to file.
        /// </summary>
        public void SaveConfig()
        {
            // A fresh GeneralSetting is built each time, so Domain is never set here and
            // SaveConfig writes it as empty.
            GeneralSetting generalSetting = new GeneralSetting();

            generalSetting.Language = this.Language;
            generalSetting.TimeoutInterval = this.TimeoutInterval;
            generalSetting.ConfiguredBELTARIAServer = new ObservableCollection<RSPServer>();
            generalSetting.SelectedBELTARIAServer = this.SelectAgent;
            generalSetting.DomainUser = this.DomainUser;
            generalSetting.DomainPassword = this.DomainPassword;

            for (int i = 0; i < ConfiguredBELTARIAServer.Count; i++)
            {
                generalSetting.ConfiguredBELTARIAServer.Add(ConfiguredBELTARIAServer[i]);
            }

            OnPropertyChanged("ConfiguredBELTARIAServer");
            // Saves into whatever folder is current process-wide; GeneralSetting.SaveConfig swaps
            // it temporarily and restores it.
            GeneralSetting.SaveConfig(generalSetting, BELTARIA.Agent.Common.Utilities.Utility.ConfigurationFolder);
        }
    }
}
