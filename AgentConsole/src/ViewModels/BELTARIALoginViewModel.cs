using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Login window model: the agent list, the user's name and password, and the logon against the
    /// selected agent's IUserService.
    /// </summary>
    public class BELTARIALoginViewModel : RSPBasicViewModel
    {
        private string userName;
        private ObservableCollection<string> agentList;

        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public string Password { get; set; }

        /// <summary>
        /// The local agent, the configured agents and, last, the entry that opens the agent list
        /// manager. Setting null makes it rebuild from the configuration on the next read.
        /// </summary>
        public ObservableCollection<string> AgentList
        {
            get
            {
                if (agentList == null)
                {
                    agentList = new ObservableCollection<string>();
                    agentList.Add(GeneralResources.Login_AgentList_LocalAgent);
                    foreach (RSPServer server in AgentConsoleController.Instance.AgentConsoleConfig.ConfiguredBELTARIAServer)
                    {
                        if (!server.IsLocalAgent)
                        {
                            agentList.Add(server.Name);
                        }
                    }
                    agentList.Add(GeneralResources.Login_AgentList_Manage);
                }
                return agentList;
            }
            set
            {
                agentList = value;
                OnPropertyChanged("AgentList");
            }
        }

        /// <summary>
        /// Opens the service channels and logs on as UserName. A locked account and an expired
        /// password come back as their own results so the form can offer the password reset.
        /// </summary>
        public LoginResult Logon()
        {
            try
            {
                // An unreachable agent has been reported by the service check, a refused Windows
                // log-on by the credential prompt.
                if (!AgentConsoleController.Instance.InitializeServiceClient())
                {
                    return LoginResult.Fail;
                }

                IUserServiceChannel userService = AgentConsoleController.Instance.UserService;
                bool success = userService.LogOn(this.UserName, this.Password, ClientType.Console);
                if (!success)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Logon_Error_Retry);
                    return LoginResult.Fail;
                }

                LogManager.Logger.Info("User {0} logged on.", this.UserName);
                return LoginResult.Success;
            }
            catch (FaultException<RSPFault> fault)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(fault);
                return ResultOf(fault);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return LoginResult.Fail;
            }
        }

        /// <summary>
        /// The log-on fault's result: a locked account and an expired password lead to the password
        /// reset; any other fault fails the log-on.
        /// </summary>
        public static LoginResult ResultOf(FaultException<RSPFault> fault)
        {
            if (fault.Detail != null && fault.Detail.ErrorCode == Utility.ErrorCodes.UserLogonFailedUserLocked)
            {
                return LoginResult.UserLocked;
            }
            if (fault.Detail != null && fault.Detail.ErrorCode == Utility.ErrorCodes.UserLogonFailedPasswordExpired)
            {
                return LoginResult.IsPasswordExpired;
            }
            return LoginResult.Fail;
        }

        /// <summary>
        /// Ends the session on the service; failures are only logged, as the application is closing.
        /// </summary>
        public void LogOff()
        {
            try
            {
                AgentConsoleController.Instance.UserService.LogOff(this.UserName, ClientType.Console);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
        }
    }
}
