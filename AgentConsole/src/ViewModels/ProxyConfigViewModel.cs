/*
 * Exposes a Proxy object's settings to a WPF view by reading and writing its fields directly,
 * raising property-change notifications for each binding a change affects. A setter changes the
 * proxy only when the proxy is non-null and the value differs, and then notifies the computed
 * properties that read the same field. TestConnection probes internet access with the values now
 * in the form: a manual run reports success, while a failed non-manual run warns and then throws
 * RSPWizardNavigateFailedException.
 */
using System;
using System.Windows;

using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.Commands;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;

using GeneralRes = BELTARIA.Agent.Console.Globalization.GeneralResources;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class ProxyConfigViewModel : RSPData
    {
        /// <summary>
        /// Edited in place; while it is null each proxy-backed getter returns false, 0 or null and
        /// each setter does nothing.
        /// </summary>
        private Proxy proxy;
        private IMessageService messageService;
        
        public ProxyConfigViewModel(Proxy proxy, IMessageService messageService)
        {
            this.proxy = proxy;
            this.messageService = messageService;

            // The command passes true, so a test started from the view shows a message on success
            // and does not throw on failure.
            TestConnectionCommand = new RelayCommand(_ => TestConnection(true), null);
        }

        # region Methods
        /// <summary>
        /// With false the method acts as a gate: a passing test stays silent, and a failed one
        /// shows the warning and then throws RSPWizardNavigateFailedException, so the failure
        /// reaches the caller as an exception rather than a return value. With true, a failure only
        /// warns.
        /// </summary>
        public void TestConnection(Boolean isManual)
        {
            if (TestConnectionUtility.TestInternet(Enabled, UseDefault, ServerAddress, ServerPort, UserName, Password))
            {
                if (isManual)
                {
                    messageService.ShowInfo(GeneralRes.Config_Info_ConnToInternet_S);
                }
            }
            else
            {
                messageService.ShowWarning(GeneralRes.Config_Error_ConnToInternet_F);
                if (!isManual)
                {
                    throw new RSPWizardNavigateFailedException();
                }
            }
        }
        #endregion

        # region Properties

        /// <summary>
        /// True only when the proxy is enabled and not using default settings, the same condition
        /// under which CanMoveNext requires an address; both flag setters re-raise it because it
        /// depends on both.
        /// </summary>
        public Boolean EnableProxySettings
        {
            get
            {
                return proxy != null ? proxy.enabled && !proxy.useDefaultSettings : false;
            }
        }

        public Boolean Enabled
        {
            get
            {
                return proxy != null ? proxy.enabled : false;
            }
            set
            {
                if (proxy != null && proxy.enabled != value)
                {
                    // The computed properties read enabled, so they are notified along with it.
                    proxy.enabled = value;
                    OnPropertyChanged("Enabled");
                    OnPropertyChanged("MandatoryVisibility");
                    OnPropertyChanged("CanMoveNext");
                    OnPropertyChanged("EnableProxySettings");
                }
            }
        }

        public Boolean UseDefault
        {
            get
            {
                // Reports the stored flag only while the proxy is enabled; with enabled false the
                // getter gives false whatever useDefaultSettings holds, while the setter still
                // updates the flag itself.
                return proxy != null ? proxy.enabled && proxy.useDefaultSettings : false;
            }
            set
            {
                if (proxy != null && proxy.useDefaultSettings != value)
                {
                    proxy.useDefaultSettings = value;
                    OnPropertyChanged("UseDefault");
                    OnPropertyChanged("MandatoryVisibility");
                    OnPropertyChanged("CanMoveNext");
                    OnPropertyChanged("EnableProxySettings");
                }
            }
        }

        public String ServerAddress
        {
            get
            {
                return proxy != null ? proxy.host : null;
            }
            set
            {
                if (proxy != null && proxy.host != value)
                {
                    // Every space is removed, not only leading and trailing ones, so " proxy
                    // .local " is stored as "proxy.local"; Trim then strips remaining edge
                    // whitespace such as tabs. The equality check runs on the raw input, so
                    // re-entering the same address padded with spaces still raises notifications.
                    proxy.host = value.Replace(" ", "").Trim();
                    OnPropertyChanged("ServerAddress");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        public Int32 ServerPort
        {
            get
            {
                return proxy != null ? proxy.port : 0;
            }
            set
            {
                if (proxy != null && proxy.port != value)
                {
                    proxy.port = value;
                    OnPropertyChanged("ServerPort");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        public String UserName
        {
            get
            {
                return proxy != null ? proxy.userName : null;
            }
            set
            {
                if (proxy != null && proxy.userName != value)
                {
                    // Credentials do not affect CanMoveNext, so only their own notification is
                    // raised.
                    proxy.userName = value;
                    OnPropertyChanged("UserName");
                }
            }
        }

        public String Password
        {
            get
            {
                return proxy != null ? proxy.password : null;
            }
            set
            {
                if (proxy != null && proxy.password != value)
                {
                    proxy.password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// An address is required only while the proxy is enabled without default settings.
        /// Any Int32 gives a non-empty ToString(), so a port of 0 still passes.
        /// </summary>
        public Boolean CanMoveNext
        {
            get
            {
                if (Enabled && !UseDefault)
                {
                    return !String.IsNullOrEmpty(ServerAddress) && !String.IsNullOrEmpty(ServerPort.ToString());
                }
                return true;
            }
        }

        public Visibility MandatoryVisibility
        {
            get
            {
                // Visible only when UseDefault is true, which itself requires Enabled; every other
                // state collapses the element.
                if (!UseDefault)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        # endregion

        /// <summary>
        /// Re-raises notifications for the proxy-backed properties so bindings re-read them after
        /// the Proxy fields were changed without going through these setters.
        /// </summary>
        public void DataReload()
        {
            OnPropertyChanged("Enabled");
            OnPropertyChanged("EnableProxySettings");
            OnPropertyChanged("UseDefault");
            OnPropertyChanged("MandatoryVisibility");
            OnPropertyChanged("ServerAddress");
            OnPropertyChanged("ServerPort");
            OnPropertyChanged("UserName");
            OnPropertyChanged("Password");
        }

        # region Commands
        public RelayCommand TestConnectionCommand { get; private set; }
        #endregion
    }
}
