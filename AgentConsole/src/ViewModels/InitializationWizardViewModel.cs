/*
 * Takes snapshots of the agent's channel, B1 server and database settings when the wizard opens,
 * and can later send those snapshots back to the service through a configuration channel. The
 * constructor must run before RestoreConfig, because RestoreConfig writes back only what it
 * captured. RestoreConfig first writes the channel and server copies, and writes the database copy
 * only when it differs from the current model. It then refreshes the shared configuration view and
 * asks the general service to reload the agent-level license. Every service error goes to
 * UIExceptionHandler and is not rethrown, so the caller learns nothing of a failure.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using System;
using System.ServiceModel;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Keeps deep copies of the channel, server and database settings taken at construction so
    /// RestoreConfig can write them back later.
    /// </summary>
    public class InitializationWizardViewModel
    {
        private InitializationWizardModel model;
        private ChannelConfig backupChannelConfig;
        private B1ServerConfig backupB1ServerConfig;
        /// <summary>
        /// Compared field by field with Model.DatabaseConfig in RestoreConfig to decide whether the
        /// database connection must be written back.
        /// </summary>
        public DbConnectionConfig backupDatabaseConfig;

        public InitializationWizardViewModel(InitializationWizardModel model)
        {
            // Model and the private field start out as the same object, but the RSPConfiguration
            // setter replaces only the field. After that assignment Model still holds the object
            // RestoreConfig compares against.
            this.Model = model;
            this.model = model;
            // These are deep clones, so edits the wizard makes through the model do not change the
            // saved copies.
            this.backupChannelConfig = MemoryCloneUtility.MemoryClone(model.ChannelConfig) as ChannelConfig;
            this.backupB1ServerConfig = MemoryCloneUtility.MemoryClone(model.B1ServerConfig) as B1ServerConfig;
            this.backupDatabaseConfig = MemoryCloneUtility.MemoryClone(model.DatabaseConfig) as DbConnectionConfig;
        }

        public InitializationWizardModel Model { get; private set; }
        public Boolean CollectAndSendReport { get; set; }
        public Boolean RetrieveTasks { get; set; }
        public InitializationWizardModel RSPConfiguration
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
            }
        }

        #region 加载或保存到模板
        public String TemplatePathToLoad { get; set; }
        public String TemplatePathToSave { get; set; }
        #endregion

        public void RestoreConfig()
        {
            // A channel is taken from the controller for each restore and disposed in finally,
            // whether or not the calls succeed.
            IConfigurationServiceChannel configurationServiceChannel = AgentConsoleController.Instance.ConfigurationService;
            try
            {
                // Restore the backup channels
                this.backupChannelConfig.isNew = true;
                // The isNew flags are set on the stored backup objects themselves, so they stay
                // set if RestoreConfig runs again.
                this.backupChannelConfig.sapChannel.isNew = true;
                this.backupChannelConfig.partnerChannel.isNew = true;
                this.backupChannelConfig.emailChannel.isNew = true;
                this.backupChannelConfig.directoryChannel.isNew = true;
                configurationServiceChannel.SetChannelConfig(this.backupChannelConfig);

                // Restore the backup B1server config
                this.backupB1ServerConfig.isNew = true;
                configurationServiceChannel.SetB1ServerConfig(this.backupB1ServerConfig);
                // The database connection is written back only if a connection field differs from
                // the saved copy, so the data refresh is skipped when nothing changed.
                if (Model.DatabaseConfig.server != this.backupDatabaseConfig.server
                    || Model.DatabaseConfig.useTrustedConnection != this.backupDatabaseConfig.useTrustedConnection
                    || Model.DatabaseConfig.userName != this.backupDatabaseConfig.userName
                    || Model.DatabaseConfig.password != this.backupDatabaseConfig.password
                    || Model.DatabaseConfig.type != this.backupDatabaseConfig.type
                    || Model.DatabaseConfig.InstanceName != this.backupDatabaseConfig.InstanceName)
                {
                    this.backupDatabaseConfig.isNew = true;
                    configurationServiceChannel.SetDatabaseConnectionConfig(this.backupDatabaseConfig);
                    // When the database is written back, the configuration is refreshed here and
                    // again at the end of the try block, so it is refreshed twice.
                    RSPConfigurationViewModel.Instance.RefreshConfiguration();
                    RSPAgentConsoleData.Instance.RefreshData();
                }

                RSPConfigurationViewModel.Instance.RefreshConfiguration();
            }
            catch (FaultException<RSPFault> fe)
            {
                // Errors are only reported. Execution goes on to the license reload below.
                UIExceptionHandler.HandleRSPServiceFaultException(fe);
            }
            catch (Exception e)
            {
                UIExceptionHandler.HandleUIException(e);
            }
            finally
            {
                try
                {
                    if (configurationServiceChannel != null)
                    {
                        // Any exception from Dispose is swallowed by the empty catch, so cleanup
                        // cannot hide the earlier outcome or stop the license reload.
                        configurationServiceChannel.Dispose();
                    }
                }
                catch { }
            }

            // The license reload runs on its own channel and is attempted even if restoring the
            // configuration failed.
            IGeneralSerivceChannel generalService = AgentConsoleController.Instance.GeneralService;
            try
            {
                // This runs on every call, including when no database change was restored.
                generalService.ReloadAgentLevelLicense();
            }
            catch (FaultException<RSPFault> fe)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(fe);
            }
            catch (Exception e)
            {
                UIExceptionHandler.HandleUIException(e);
            }
            finally
            {
                try
                {
                    if (generalService != null)
                    {
                        generalService.Dispose();
                    }
                }
                catch { }
            }
        }
    }
}
