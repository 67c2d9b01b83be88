/*
 * Exposes the configuration's showInitializeWizard flag as a bindable ShowWizard property; it
 * reads false and ignores writes when no configuration was given.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class ShowWizardViewModel : RSPData
    {
        private GeneralConfig generalConfig;

        public ShowWizardViewModel(GeneralConfig config)
        {
            if (config != null)
            {
                this.generalConfig = config;
            }
        }

        public Boolean ShowWizard
        {
            get
            {
                return generalConfig != null ? generalConfig.showInitializeWizard : false;
            }
            set
            {
                // A change notification is raised only when the stored flag really changes, so
                // writing the same value again stays silent.
                if (generalConfig != null && generalConfig.showInitializeWizard != value)
                {
                    generalConfig.showInitializeWizard = value;
                    OnPropertyChanged("ShowWizard");
                }
            }
        }
    }
}
