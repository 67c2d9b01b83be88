/*
 * Binding source for the service connection user, password and "use SWU config" flag, each wrapped
 * in ChangeNotify. LoadSUserConf reads the channel configuration and records those values as
 * originals. The property setters change only current values and raise property-change
 * notifications. SaveSUserConf writes back only when IsDirty finds a difference. Load is meant to
 * come first; before it, the originals are default values, so any edit counts as dirty.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.ViewModels;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    public class ServiceConnectionViewModel : RSPData
    {
        public ServiceConnectionViewModel()
        {
            this.sUser = new ChangeNotify<string>();
            this.pw = new ChangeNotify<string>();
            this.useConfigFromSWU = new ChangeNotify<bool>();
        }

        private ChangeNotify<string> sUser;
        private ChangeNotify<string> pw;
        private ChangeNotify<bool> useConfigFromSWU;

        public bool IsDirty()
        {
            // One changed field is enough to make the whole set dirty.
            return this.sUser.IsDirty || this.pw.IsDirty || this.useConfigFromSWU.IsDirty;
        }

        /// <summary>
        /// This sets original and current values without raising property-change notifications, so
        /// bindings made before it are not refreshed.
        /// </summary>
        public void Initialize(string user, string pass, bool useSWU)
        {
            this.sUser.InitValue(user);
            this.pw.InitValue(pass);
            this.useConfigFromSWU.InitValue(useSWU);
        }

        public string SUser
        {
            get { return this.sUser.Value; }
            set
            {
                this.sUser.Value = value;
                OnPropertyChanged("SUser");
            }
        }

        public string Pw
        {
            get { return this.pw.Value; }
            set
            {
                this.pw.Value = value;
                OnPropertyChanged("Pw");
            }
        }

        public bool UseConfigFromSWU
        {
            get { return this.useConfigFromSWU.Value; }
            set
            {
                this.useConfigFromSWU.Value = value;
                OnPropertyChanged("UseConfigFromSWU");
            }
        }

        public void LoadSUserConf()
        {
            var sapSettings = AgentConsoleController.Instance.ConfigurationService.GetChannelConfig();
            Initialize(sapSettings.sapChannel.sC_User, sapSettings.sapChannel.sC_Password, sapSettings.sapChannel.sC_UseUserFromSWU);
        }

        public void SaveSUserConf()
        {
            // The configuration is re-read and only these three fields are overwritten, so other
            // channel settings keep their stored values. Originals are not reset afterwards, so
            // IsDirty stays true after a save.
            if(IsDirty())
            {
                var sapSettings = AgentConsoleController.Instance.ConfigurationService.GetChannelConfig();
                sapSettings.sapChannel.sC_UseUserFromSWU = this.UseConfigFromSWU;
                sapSettings.sapChannel.sC_User = this.SUser;
                sapSettings.sapChannel.sC_Password = this.Pw;
                AgentConsoleController.Instance.ConfigurationService.SetChannelConfig(sapSettings);
            }
        }
    }
}
