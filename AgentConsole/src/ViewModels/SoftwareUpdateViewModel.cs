/*
 * Exposes a DownloadConfig to the software-update wizard page. Its properties read and write
 * fields of the config object directly, so edits land in the instance passed to the constructor.
 * Setters raise change notifications for themselves and for the properties that depend on them.
 * When the config is null, getters return false or null and setters do nothing. CanMoveNext
 * decides both whether the page can advance and whether TestConnectionCommand can run. The
 * connection test combines the download credentials with the SAP channel credentials and the
 * general config.
 */
namespace BELTARIA.Agent.Console.ViewModels
{
    using BELTARIA.Agent.Console.Models;
    using BELTARIA.Agent.Console.RSPAgentServiceClient;
    using BELTARIA.Agent.Console.Utility;
    using BELTARIA.Agent.Console.ViewModels.Commands;
    using JalteVel;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using BELTARIA.Agent.Console.Globalization;

    public class SoftwareUpdateViewModel : RSPData 
    {
        private DownloadConfig config;
        private GeneralConfig generalConfig;
        /// <summary>
        /// Read only by TestConnection, which takes its user name and password.
        /// </summary>
        private SAPChannelConfig sapConfig;
        public SoftwareUpdateViewModel(DownloadConfig config, GeneralConfig generalConfig, SAPChannelConfig sapConfig)
        {
            this.config = config;
            this.generalConfig = generalConfig;
            this.sapConfig = sapConfig;
            // CanTestSoftwareDownload delegates to CanMoveNext, so the test button follows the
            // same rule as page navigation.
            this.TestConnectionCommand = new RelayCommand(this.TestSoftwareDownload, this.CanTestSoftwareDownload);
        }

        /// <summary>
        /// Flag is software update download opened
        /// </summary>
        public bool DownloadEnabled
        {
            get
            {
                return config != null ? config.downloadEnable : false;
            }
            set
            {
                if (config != null && config.downloadEnable != value)
                {
                    config.downloadEnable = value;

                    OnPropertyChanged("DownloadEnabled");
                    // MandatoryVisibility and CanMoveNext are both derived from downloadEnable, so
                    // their bindings are refreshed here.
                    OnPropertyChanged("MandatoryVisibility");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        /// <summary>
        /// Software update service Username
        /// </summary>
        public string SUser
        {
            get
            {
                return config != null ? config.downloadUser : null;
            }
            set
            {
                if (config != null && config.downloadUser != value)
                {
                    config.downloadUser = value;

                    OnPropertyChanged("SUser");
                    // CanMoveNext checks the user name while downloads are enabled, so it must be
                    // re-evaluated.
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        /// <summary>
        /// Software update service password
        /// </summary>
        public string Password
        {
            get
            {
                return config != null ? config.downloadPassword : null;
            }
            set
            {
                if (config != null && config.downloadPassword != value)
                {
                    config.downloadPassword = value;

                    OnPropertyChanged("Password");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        /// <summary>
        /// Update RSP according to software update download config.
        /// </summary>
        public bool KeepRspUpdate
        {
            get
            {
                return config != null ? config.rspAction == DownloadAction.DownloadandUpdate : false;
            }
            set
            {
                if (config != null)
                {
                    // True stores DownloadandUpdate and false stores DownloadandSendNotification.
                    // The getter reports true only for DownloadandUpdate. Unlike the setters
                    // above, this one notifies even when the value is unchanged.
                    config.rspAction = value ? DownloadAction.DownloadandUpdate : DownloadAction.DownloadandSendNotification;

                    OnPropertyChanged("KeepRspUpdate");
                }
            }
        }

        /// <summary>
        /// Flag keeps whether to update hdb or not.
        /// </summary>
        public bool KeepB1Update
        {
            get
            {
                // Either pretest action reads as true. Example: a stored PretestAndNotification
                // reads true, but writing true back replaces it with PretestAndDownload.
                return config != null ? config.b1Action == DownloadAction.PretestAndDownload || config.b1Action == DownloadAction.PretestAndNotification : false;
            }
            set
            {
                if (config != null)
                {
                    // False stores DownloadandSendNotification, so any pretest action is dropped.
                    config.b1Action = value ? DownloadAction.PretestAndDownload : DownloadAction.DownloadandSendNotification;
                    OnPropertyChanged("KeepB1Update");
                }
            }
        }

        public DownloadConfig DownloadConfig
        {
            get
            {
                return config;
            }
        }

        public GeneralConfig GeneralConfig
        {
            get{
                return generalConfig;
            }
        }
        /// <summary>
        /// Command for test connection
        /// </summary>
        public RelayCommand TestConnectionCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Visibility of mandatory Downloade.
        /// </summary>
        public Visibility MandatoryVisibility
        {
            get
            {
                // Hidden, unlike Collapsed, keeps the layout space of the mandatory markers when
                // downloads are off.
                return DownloadEnabled ? Visibility.Visible : Visibility.Hidden;
            }
        }

        public bool CanMoveNext
        {
            get
            {
                // With downloads disabled the page can always advance. Otherwise both SUser and
                // Password must be non-empty. Example: user set and password empty gives false.
                if (!DownloadEnabled)
                {
                    return true;
                }

                return !string.IsNullOrEmpty(this.SUser) && !string.IsNullOrEmpty(this.Password);
            }
        }

        /// <summary>
        /// Tests the connection to the software download service.
        /// </summary>
        public bool TestConnection()
        {
            // Takes the current download credentials through the properties, which are null when
            // config is null.
            string downloadUser = this.SUser;
            string downloadPassword = this.Password;

            var sapUser = sapConfig.userName;
            var sapPassword = sapConfig.password;
            return BELTARIA.Agent.Console.Utility.TestConnectionUtility.TestSoftwareDownload(sapUser, sapPassword, downloadUser, downloadPassword, this.GeneralConfig, this.DownloadConfig);
        }

        private void TestSoftwareDownload(object parameter) {
            // Shows a localized info box on success and a warning on failure. It runs only when
            // CanTestSoftwareDownload allows it.
            if (TestConnection())
            {
                BELTARIAMessageBox.ShowInfo(GeneralResources.Config_Info_ConnToDownload_S);
            }
            else
            {
                BELTARIAMessageBox.ShowWarning(GeneralResources.Config_Error_ConnToDownload_F);
            }
        }

        private bool CanTestSoftwareDownload(object parameter)
        {
            return this.CanMoveNext;
        }

        public void DataReload()
        {
            // For use after the config fields were changed outside these setters. The config
            // reference is fixed at construction, so this only makes the bindings read its fields
            // again.
            OnPropertyChanged("DownloadEnabled");
            OnPropertyChanged("SUser");
            OnPropertyChanged("Password");
            OnPropertyChanged("KeepRspUpdate");
            OnPropertyChanged("KeepB1Update");
            OnPropertyChanged("MandatoryVisibility");
        }
    }
}
