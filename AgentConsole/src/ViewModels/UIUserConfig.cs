/*
 * Holds the state of the user account page: the logon policy in LogonConfig, the current user, the
 * new-password entry pair, the logon history, the account list and the selected tab index. Each of
 * these raises a change notice when it is replaced. Compare decides whether another instance
 * matches this one, and what it checks depends on which tab this instance has selected.
 */
using System;
using System.Collections.ObjectModel;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UIUserConfig : RSPData
    {
        string newPassword = string.Empty;
        string confirmNewPassword = string.Empty;
        LogonConfig logonConfig;
        string currentUser;
        ObservableCollection<LogonHistory> loginLogHistory = new ObservableCollection<LogonHistory>();
        ObservableCollection<UserEntity> allAccounts = new ObservableCollection<UserEntity>();
        /// <summary>
        /// Tab index of the page, which Compare reads as a UIAccountTabIndex value.
        /// </summary>
        Int32 selectedConfig;
        #region Public Properties
        public LogonConfig LogonConfig
        {
            get { return logonConfig; }
            set
            {
                logonConfig = value;
                OnPropertyChanged("LogonConfig");
            }
        }

        public string CurrentUser
        {
            get { return currentUser; }
            set
            {
                currentUser = value;
                OnPropertyChanged("CurrentUser");
            }
        }

        public string NewPassword
        {
            get { return newPassword; }
            set
            {
                newPassword = value;
                OnPropertyChanged("NewPassword");
            }
        }

        public string ConfirmNewPassword
        {
            get { return confirmNewPassword; }
            set
            {
                confirmNewPassword = value;
                OnPropertyChanged("ConfirmNewPassword");
            }
        }

        public ObservableCollection<LogonHistory> LoginLogHistory
        {
            get { return loginLogHistory; }
            set
            {
                loginLogHistory = value;
                OnPropertyChanged("LoginLogHistory");
            }
        } 

        public ObservableCollection<UserEntity> AllAccounts
        {
            get { return allAccounts; }
            set
            {
                allAccounts = value;
                OnPropertyChanged("AllAccounts");
            }
        }
        public Int32 SelectConfig
        {
            get { return selectedConfig; }
            set
            {
                selectedConfig = value;
                OnPropertyChanged("SelectConfig");
            }
        }      

        public readonly RefreshDataHandler RefreshAllUsers;
        #endregion

        public UIUserConfig()
        {            
        }
        public bool Compare(object obj)
        {
            if (obj is UIUserConfig)
            {
                UIUserConfig uiUserConfig = obj as UIUserConfig;
                bool boolResult = true;

                // The tab is taken from this instance only; the other instance's SelectConfig is
                // not consulted.
                UIAccountTabIndex tabIndex = (UIAccountTabIndex)SelectConfig;
                switch (tabIndex)
                {
                    case UIAccountTabIndex.CurrentUser:
                        if (uiUserConfig == null)
                        {
                            return false;
                        }
                        LogonConfig other = uiUserConfig.LogonConfig;
                        // The same LogonConfig object, or both sides null, counts as equal before
                        // any field is read.
                        if (object.ReferenceEquals(this.logonConfig, other))
                        {
                            return true;
                        }

                        // If exactly one side is null, the settings differ.
                        if (this.logonConfig == null || other == null)
                        {
                            return false;
                        }

                        // Equality rests on seven LogonConfig fields, from failedLogonCount to
                        // logRetentionPeriodCount. The current user, the password fields, the
                        // history and the account list are not compared.
                        return this.logonConfig.failedLogonCount == other.failedLogonCount &&
                               this.logonConfig.historicalPasswordsCount == other.historicalPasswordsCount &&
                               this.logonConfig.logonHistoryCount == other.logonHistoryCount &&
                               this.logonConfig.passwordExpiryDays == other.passwordExpiryDays &&
                               this.logonConfig.autoUnlockTime == other.autoUnlockTime &&
                               this.logonConfig.lockPermanently == other.lockPermanently &&
                               this.logonConfig.logRetentionPeriodCount == other.logRetentionPeriodCount;
                    case UIAccountTabIndex.AllUsers:
                        // The all-users tab compares nothing, so it always reports a match. Any
                        // tab index outside the two handled values also reports a match.
                        break;
                }
                return boolResult;
            }
            // Any object that is not a UIUserConfig, including null, gives false.
            return false;

        }
    }
}
