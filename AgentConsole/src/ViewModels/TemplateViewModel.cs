/*
 * Loads wizard settings from an XML template file and copies them into the shared
 * InitializationWizardModel. SelectFileCommand only asks the file-selection service for a path and
 * stores it in TemplateFilePath; LoadTemplate must run afterwards to open that path, deserialize a
 * ConfigurationTemplate and hand each section it contains to the matching part of the model. Once
 * the sections are applied, DataReloaded is raised so subscribers can refresh from the updated
 * model.
 */
using System;
using System.IO;
using System.Windows.Input;
using System.Xml.Serialization;

using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.Commands;

using EmailChannelConfig = BELTARIA.Agent.Console.Models.EmailChannelConfig;
using PartnerChannelConfig = BELTARIA.Agent.Console.Models.PartnerChannelConfig;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class TemplateViewModel : RSPData
    {
        /// <summary>
        /// May be null; LoadTemplate then still reads the file but applies nothing and raises no
        /// event.
        /// </summary>
        private InitializationWizardModel model;
        private ISelectFileService selectFileService;
        private IMessageService messageService;

        /// <summary>
        /// Null or empty means LoadTemplate reads no file and copies nothing.
        /// </summary>
        private String templateFilePath;

        public TemplateViewModel(InitializationWizardModel model, ISelectFileService selectFileService, IMessageService messageService)
        {
            this.model = model;
            this.selectFileService = selectFileService;
            this.messageService = messageService;
            SelectFileCommand = new RelayCommand(SelectFile, null);
        }

        # region Properties

        public String TemplateFilePath
        {
            get
            {
                return templateFilePath;
            }
            set
            {
                if (templateFilePath != value)
                {
                    templateFilePath = value;
                    OnPropertyChanged("TemplateFilePath");
                }
            }
        }

        /// <summary>
        /// Raised at most once per LoadTemplate call, and only after a template was read and
        /// applied to a non-null model.
        /// </summary>
        public event EventHandler DataReloaded;

        # endregion

        # region Commands

        public ICommand SelectFileCommand { get; private set; }

        #endregion

        #region Handlers

        /// <summary>
        /// Returns false only when opening or deserializing the file throws; an empty path or a
        /// null model returns true with the model unchanged, so true means no error rather than
        /// that something was loaded.
        /// </summary>
        public Boolean LoadTemplate()
        {
            ConfigurationTemplate template = null;
            if (!String.IsNullOrEmpty(TemplateFilePath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationTemplate));
                FileStream file = null;

                try
                {
                    file = File.OpenRead(TemplateFilePath);
                    // XmlSerializer reports malformed XML, or a root element that doesn't match
                    // ConfigurationTemplate, as InvalidOperationException, which is caught first
                    // to show the template error; file-system errors such as a missing file fall
                    // to the general handler.
                    template = (ConfigurationTemplate)serializer.Deserialize(file);
                }
                catch (InvalidOperationException) // corrupted xml file
                {
                    messageService.ShowError(GeneralResources.Invalid_Template);
                    return false;
                }
                catch (Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                    return false;
                }
                finally
                {
                    // The finally block also runs on both early returns, so the stream is closed
                    // whether or not deserialization succeeded; file stays null when OpenRead
                    // itself threw.
                    if (file != null)
                    {
                        file.Dispose();
                    }
                }
            }

            if (template != null && model != null)
            {
                // Each of these setters skips a section the template leaves out, so a partial
                // template overwrites only the sections it contains.
                SetBOneServer(template);
                SetProxy(template);
                SetChannels(template);
                SetDatabase(template);
                SetCompany(template);
                SetSoftwareUpdate(template);
                // The same MonitoredDatabases object is applied to model.Companies by SetCompany
                // and also stored whole on the model; unlike the other sections it is assigned
                // even when null.
                model.MonitoredDatabasesConfig = template.MonitoredDatabases;
                
                if (DataReloaded != null)
                {
                    DataReloaded(this, EventArgs.Empty);
                }
            }
            return true;
        }

        private void SetBOneServer(ConfigurationTemplate template)
        {
            var bOneServerTemplate = template.BOneServer;
            if (bOneServerTemplate != null)
            {
                bOneServerTemplate.SetConfig(model.B1ServerConfig);
            }
        }

        private void SetDatabase(ConfigurationTemplate template)
        {
            var dbaseTemplate = template.Database;
            if (dbaseTemplate != null)
            {
                dbaseTemplate.SetConfig(model.DatabaseConfig);
            }
        }

        private void SetProxy(ConfigurationTemplate template)
        {
            var proxyTemplate = template.Proxy;
            if (proxyTemplate != null)
            {
                proxyTemplate.SetProxy(model.Proxy);
            }
        }

        private void SetChannels(ConfigurationTemplate template)
        {
            // Channel sections are applied only when the model has a ChannelConfig; SAP, partner
            // and email are each optional and are applied independently.
            ChannelConfig chanConfig = model.ChannelConfig;
            if (chanConfig != null)
            {
                var channelsTemplate = template.Channels;
                if (channelsTemplate != null)
                {
                    SapChannelConfig sapConfig = channelsTemplate.SAP;
                    if (sapConfig != null)
                    {
                        sapConfig.SetConfig(chanConfig.sapChannel);
                    }

                    PartnerChannelConfig partnerConfig = channelsTemplate.Partner;
                    if (partnerConfig != null)
                    {
                        partnerConfig.SetConfig(chanConfig.partnerChannel);
                    }

                    EmailChannelConfig emailConfig = channelsTemplate.Email;
                    if (emailConfig != null)
                    {
                        emailConfig.SetConifg(chanConfig.emailChannel);
                    }
                }
            }
        }

        private void SetCompany(ConfigurationTemplate template)
        {
            var dbsTemplate = template.MonitoredDatabases;
            if (dbsTemplate != null)
            {
                dbsTemplate.SetConfig(model.Companies);
            }
        }

        private void SetSoftwareUpdate(ConfigurationTemplate template)
        {
            SoftwareUpdateConfig softwareUpdateConfig = template.SoftwareUpdate;
            if (softwareUpdateConfig != null)
            {
                softwareUpdateConfig.SetConfig(model.SoftwareUpdateConfig);
            }
        }

        /// <summary>
        /// Whatever the service returns is assigned, including null or empty, replacing any earlier
        /// choice; nothing is loaded until LoadTemplate runs.
        /// </summary>
        private void SelectFile(object parameter)
        {
            if (selectFileService != null)
            {
                String selectedFilePath = selectFileService.GetSelectedFilePath();
                TemplateFilePath = selectedFilePath;
            }
        }

        #endregion
    }
}
