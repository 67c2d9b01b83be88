/*
 * Declares the WCF contract for user accounts and sessions. It covers password checks and changes,
 * listing, saving and deleting users, log-on and log-off per client type, logon history, and
 * queries about the current user. Every operation declares RSPFault as a typed fault.
 * GetCurrentUser, GetCurrentUserRole, IsUserNew, IsUserAccountLock and GetPasswordModifyDate take
 * no user name, so the implementation decides whose account they answer for.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using BELTARIA.Agent.Common.Entities.Xml;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Services.Faults;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface IUserService
    {
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool CheckUserPassword(string userName, string password);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        IList<UserEntity> GetUserList();

        //check when login.
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool LogOn(string userName, string password, ClientType clientType);

        //set when logout.
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool LogOff(string userName, ClientType clientType);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool SaveUser(UserEntity user);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool DeleteUser(string userName);

        /// <summary>
        /// Password changes take two paths: this one checks database credentials, and
        /// ChangePasswordAgainstRSP checks the user's current password. ChangePasswordFirstLogin
        /// below takes no old password at all.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ChangePasswordAgainstDatabase(string userName, string dbUserName, string dbPassword, string newPassword);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool ChangePasswordAgainstRSP(string userName, string password, string newPassword);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool ChangePasswordFirstLogin(string userName, string password);

        //log on history.
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ClearLogonHistory();

        /// <summary>
        /// Returns the CSV text as a StringBuilder, while GetLogonHistory returns the history as
        /// typed LogonHistory items.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        StringBuilder ExportLogonHistoryToCsv();

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        List<LogonHistory> GetLogonHistory();

        /// <summary>
        /// Takes both the user name and the candidate password, so a policy can depend on the user
        /// as well as the password text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool CheckPasswordPolicy(string userName, string password);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        string GetCurrentUser();

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        string GetCurrentUserRole();

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool IsUserNew();

        /// <summary>
        /// Despite the Is prefix this returns a string, not a bool, so callers should not test it
        /// as a flag.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        string IsUserAccountLock();

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        DateTime GetPasswordModifyDate();
    }
}
