/*
 * Handles user accounts for the agent service: logging on, checking passwords, locking accounts
 * after failed attempts, changing passwords, and keeping logon history. Accounts are read and
 * written through short-lived UserProvider instances, one per step. Lockout, unlock delay,
 * password expiry and history sizes all come from LogonConfig via ConfigProvider. A user's
 * Password field holds a comma-separated list of HashCryptographer.Encrypt outputs: the current
 * one first, then older ones kept for the reuse check. Logon history is a separate
 * LogonHistoryListEntity config list, trimmed to LogonConfig.LogonHistoryCount each time an entry
 * is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.ServiceModel;
using System.Text;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.Xml;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Description for UserManager.
    /// </summary>
	internal class UserManager : IManager, IDisposable
	{
        /// <summary>
        /// Holds the mode passed to Start and starts as Full; the methods shown here do not read
        /// it.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;

        public UserManager() { }

        /// <summary>
        /// Runs its checks in a fixed order: look up the user, handle a lock, reject an expired
        /// password, then compare the password. Each rejection throws a RemoteException with a
        /// specific ErrorCode. On success it returns true and resets the failed count. On a wrong
        /// password it counts the failure, may lock the account, and throws.
        /// </summary>
        public bool LogOn(string userName, string password, IPAddress ip)
        {
            // Get Windows User Name (none where the channel carries no Windows identity, e.g. net.tcp without security on Mono)
            ServiceSecurityContext security = ServiceSecurityContext.Current;
            // Empty when there is no security context or no Windows identity. The name is only
            // stored in the logon history record.
            string windowsUserName = security != null && security.WindowsIdentity != null ? security.WindowsIdentity.Name : string.Empty;

            LogManager.Logger.Debug("Logging on... User: {0}", userName);
            LogManager.Logger.Info(@"Logging on.");

            UserEntity user = null;
            try
            {
                // Each database step opens and disposes its own UserProvider, so the user entity
                // is used after its provider is closed.
                using (UserProvider db = new UserProvider())
                {
                    user = db.GetUserByName(userName);
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Debug("Failed to get user, user name= {0}", ex, userName);
                LogManager.Logger.Error(@"Failed to get user details.");
                // Storage failures are turned into the remote ProviderFailed code, and the
                // exception detail goes only to the debug log.
                throw new RemoteException(ErrorCode.ProviderFailed);
            }

            // An unknown user name fails before the try/finally below, so it gets no audit entry
            // and no logon history record.
            if (user == null)
            {
                LogManager.Logger.Debug("User doesn't exist, user name= {0}", userName);
                LogManager.Logger.Error(@"User doesn't exist.");
                throw new RemoteException(ErrorCode.Logon_UnknownUser);
            }

            // A Disabled account either stays locked or unlocks itself, depending on
            // LogonConfig.LockPermanently.
            if (user.IsUserLock == IsUserLock.Disabled)
            {
                LogonConfig logonConfig = new ConfigProvider<LogonConfig>().GetConfig();
                // With LockPermanently set, a locked account is refused no matter how long ago it
                // was locked.
                if (logonConfig.LockPermanently)
                {
                    LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                    LogManager.Logger.Error(@"User has been locked.");
                    throw new RemoteException(ErrorCode.Logon_AccountLocked);
                }
                else
                {
                    // Time since the lock was set; LockDateTime is expected to hold a value
                    // whenever the account is Disabled.
                    var timeSpan = DateTime.Now - user.LockDateTime.Value;
                    var autoUnlockTime = new ConfigProvider<LogonConfig>().GetConfig().AutoUnlockTime;
                    // AutoUnlockTime is in minutes, so it is multiplied by 60 to compare with
                    // seconds. Example: a value of 15 unlocks the account once 900 seconds have
                    // passed since LockDateTime.
                    if (timeSpan.TotalSeconds >= autoUnlockTime * 60)
                    {
                        // Unlocking clears the failed count and the lock time and saves the user
                        // before the password is checked. An unlock therefore persists even if the
                        // password that follows is wrong.
                        user.FailedLogonCount = 0;
                        user.LockDateTime = null;
                        user.IsUserLock = IsUserLock.Active;

                        using (UserProvider db = new UserProvider())
                        {
                            db.SaveUser(user);
                        }
                    }
                    else
                    {
                        LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                        LogManager.Logger.Error(@"User has been locked.");
                        throw new RemoteException(ErrorCode.Logon_AccountLocked);
                    }
                }
            }

            // Password age is measured from PasswordModifyDate, which UpdateUserPassword sets on
            // every change.
            var timeSpanp = DateTime.Now - user.PasswordModifyDate;
            var autoUnlockTimep = new ConfigProvider<LogonConfig>().GetConfig().PasswordExpiryDays;
            // Strictly greater than: with PasswordExpiryDays = 90, a password 90.5 days old is
            // expired, while one exactly 90 days old still passes.
            if (timeSpanp.TotalDays > autoUnlockTimep)
            {
                LogManager.Logger.Error(ErrorCode.Logon_PasswordExpired);
                throw new RemoteException(ErrorCode.Logon_PasswordExpired);
            }

            // Read by the finally block to choose the audit type and logon status. It stays false
            // when an exception leaves the try block.
            bool success = false;
            try
            {
                // Uses the UserEntity overload, which compares only against the first, current
                // entry of the stored password list.
                if (this.CheckUserPassword(user, password))
                {
                    LogManager.Logger.Debug("Logon succeeded, User: {0}", userName);
                    LogManager.Logger.Info(@"Logon succeeded.");

                    // A successful logon always saves the user so that any earlier failed attempts
                    // stop counting toward a lock.
                    user.FailedLogonCount = 0;

                    using (UserProvider db = new UserProvider())
                    {
                        db.SaveUser(user);
                    }

                    success = true;
                    return success;
                }
                else
                {
                    LogonConfig logonConfig = new ConfigProvider<LogonConfig>().GetConfig();
                    // A configured FailedLogonCount of 0 turns lockout off, and in that case
                    // failures are not counted or saved here.
                    if (logonConfig.FailedLogonCount != 0)
                    {
                        user.FailedLogonCount += 1;
                        using (UserProvider db = new UserProvider())
                        {
                            db.SaveUser(user);
                        }
                    }

                    LogManager.Logger.Debug("Logon failed, User: {0}", userName);
                    LogManager.Logger.Error(@"Logon failed.");

                    // Example: with a limit of 5 and a stored count of 4, this failure raises the
                    // count to 5 and locks the account, recording the lock time for auto-unlock.
                    if (logonConfig.FailedLogonCount != 0 && user.FailedLogonCount >= logonConfig.FailedLogonCount)
                    {
                        user.IsUserLock = IsUserLock.Disabled;
                        user.LockDateTime = DateTime.Now;

                        using (UserProvider db = new UserProvider())
                        {
                            db.SaveUser(user);
                        }

                        LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                        LogManager.Logger.Error(@"User has been locked.");
                        throw new RemoteException(ErrorCode.Logon_AccountLocked);
                    }
                    else
                    {
                        // The extra argument is the number of attempts left, never negative.
                        // Example: limit 5 and count 3 give 2; a count above the limit gives 0;
                        // with lockout off it is 0.
                        throw new RemoteException(ErrorCode.Logon_InvalidUserOrPwd, logonConfig.FailedLogonCount < user.FailedLogonCount ? 0 : logonConfig.FailedLogonCount - user.FailedLogonCount);
                    }
                }
            }
            finally
            {
                // Runs for both outcomes inside the try, including the thrown invalid-password and
                // lockout errors, so each such attempt is audited and recorded with the caller's
                // IP.
                string msg = string.Format("User {0} logon from {1} {2}", userName, ip, success ? "successfully" : "failed");
                AuditLogService.Instance.LogSystemOperation(success ? AuditType.Information : AuditType.Error, "Logon", msg);
                // Adds an entry to the persisted logon history, which is trimmed to the configured
                // size.
                this.RecordLogonHistory(success, userName, windowsUserName, ip.ToString(), msg);
            }
        }

        /// <summary>
        /// Returns the provider's user list unchanged and maps storage failures to
        /// GetUserList_ProviderFailed.
        /// </summary>
        public List<UserEntity> GetUserList()
        {
            LogManager.Logger.Debug("Start to get user list.");

            List<UserEntity> list;
            try
            {
                using (UserProvider db = new UserProvider())
                {
                    list = db.GetUsers();
                    LogManager.Logger.Debug("Finish getting user list.");
                    // The count is logged only when the provider returned a list; a null list is
                    // still returned to the caller.
                    if (list != null)
                    {
                        LogManager.Logger.Debug(string.Format("User count: {0}", list.Count));
                    }
                    return list;
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Error(@"Get user list failed", ex);
                throw new RemoteException(ErrorCode.GetUserList_ProviderFailed);
            }
        }

        /// <summary>
        /// Compares without side effects: no failed-count, lock or save changes. Returns false for
        /// a null user.
        /// </summary>
        public bool CheckUserPassword(UserEntity user, string password)
        {
            if (user != null)
            {
                // Only index 0 is the current password; later entries are history kept by
                // UpdateUserPassword.
                string[] pwds = user.Password.Split(',');
                bool success = pwds[0] == HashCryptographer.Encrypt(password);
                if (success)
                {
                    LogManager.Logger.Debug("Checking password for User {0} successfully", user.Name);
                }
                else
                {
                    LogManager.Logger.Debug("Checking password for User {0} failed", user.Name);
                }

                return success;
            }

            return false;
        }

        /// <summary>
        /// Passes a null IP; the three-argument overload does not use the IP.
        /// </summary>
        public bool CheckUserPassword(string userName, string password)
        {
            return CheckUserPassword(userName, password, null);
        }

        /// <summary>
        /// Carries out the same lock and unlock handling as LogOn but skips password expiry and the
        /// audit and history records. It returns true on a match and otherwise throws, so a false
        /// result is not returned to callers.
        /// </summary>
        public bool CheckUserPassword(string userName, string password, IPAddress ip)
        {
            LogManager.Logger.Debug("Start to check user password.");

            UserEntity user = null;
            try
            {
                using (UserProvider db = new UserProvider())
                {
                    user = db.GetUserByName(userName);
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Debug("Check user password failed, user= {0}", ex, userName);
                LogManager.Logger.Error(@"Password check failed.");
                throw new RemoteException(ErrorCode.ProviderFailed);
            }

            if (user == null)
            {
                LogManager.Logger.Debug("User doesn't exist, user name= {0}", userName);
                LogManager.Logger.Error(@"Invalid user.");
                // An unknown user is reported as ProviderFailed here, not as Logon_UnknownUser as
                // in LogOn.
                throw new RemoteException(ErrorCode.ProviderFailed);
            }

            // Same rule as LogOn: refuse while locked, or clear the lock once AutoUnlockTime
            // minutes have passed.
            if (user.IsUserLock == IsUserLock.Disabled)
            {
                LogonConfig logonConfig = new ConfigProvider<LogonConfig>().GetConfig();
                if (logonConfig.LockPermanently)
                {
                    LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                    LogManager.Logger.Error(@"User has been locked.");
                    throw new RemoteException(ErrorCode.Logon_AccountLocked);
                }
                else
                {
                    var timeSpan = DateTime.Now - user.LockDateTime.Value;
                    var autoUnlockTime = new ConfigProvider<LogonConfig>().GetConfig().AutoUnlockTime;
                    if (timeSpan.TotalSeconds >= autoUnlockTime * 60)
                    {
                        user.FailedLogonCount = 0;
                        user.LockDateTime = null;
                        user.IsUserLock = IsUserLock.Active;

                        using (UserProvider db = new UserProvider())
                        {
                            db.SaveUser(user);
                        }
                    }
                    else
                    {
                        LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                        LogManager.Logger.Error(@"User has been locked.");
                        throw new RemoteException(ErrorCode.Logon_AccountLocked);
                    }
                }
            }

            // The supplied password is run through HashCryptographer.Encrypt and compared with the
            // first stored entry only.
            string[] pwds = user.Password.Split(',');
            bool success = pwds[0] == HashCryptographer.Encrypt(password);
            if (success)
            {
                LogManager.Logger.Debug("Checking password for User {0} successfully", user.Name);
                // Saves only when there is a count to clear, which avoids a write on every
                // successful check.
                if (user.FailedLogonCount != 0)
                {
                    user.FailedLogonCount = 0;
                    using (UserProvider db = new UserProvider())
                    {
                        db.SaveUser(user);
                    }
                }
            }
            else
            {
                LogManager.Logger.Debug("Checking password for User {0} failed", user.Name);

                // Unlike LogOn, the failure is counted and saved even when lockout is turned off
                // in config.
                user.FailedLogonCount += 1;
                using (UserProvider db = new UserProvider())
                {
                    db.SaveUser(user);
                }
                LogonConfig logonConfig = new ConfigProvider<LogonConfig>().GetConfig();
                // Locks once the count reaches the configured limit. Example: limit 3 and a new
                // count of 3 lock the account.
                if (logonConfig.FailedLogonCount != 0 && user.FailedLogonCount >= logonConfig.FailedLogonCount)
                {
                    user.IsUserLock = IsUserLock.Disabled;
                    user.LockDateTime = DateTime.Now;

                    using (UserProvider db = new UserProvider())
                    {
                        db.SaveUser(user);
                    }

                    LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                    LogManager.Logger.Error(@"User has been locked.");
                    throw new RemoteException(ErrorCode.Logon_AccountLocked);
                }
                else
                {
                    // Reports the remaining attempts the same way as LogOn, clamped at 0.
                    throw new RemoteException(ErrorCode.Logon_InvalidUserOrPwd, logonConfig.FailedLogonCount < user.FailedLogonCount ? 0 : logonConfig.FailedLogonCount - user.FailedLogonCount);
                }
            }

            LogManager.Logger.Debug("finish checking user password.");
            return success;
        }

        /// <summary>
        /// Saves a user entity from a client. For an existing user whose Password is not dirty it
        /// saves the entity as given. A dirty Password, or a new user, is treated as plain text and
        /// passed through HashCryptographer.Encrypt before being stored.
        /// </summary>
        public bool SaveUser(UserEntity user)
        {
            LogManager.Logger.Debug("Start to save user.");

            // Read before any change; it feeds both the Password check and the configuration audit
            // record.
            string dirtyFields = user.GetDirtyFields();
            try
            {
                using (UserProvider db = new UserProvider())
                {
                    bool success = false;
                    // For existing users, a dirty Password means user.Password holds the new
                    // plain-text value. It is checked against history, and UpdateUserPassword then
                    // stores it first in the comma-separated list and clears lock state.
                    if (!user.IsNew)
                    {
                        // If password field is not dirty, save and return
                        if (!dirtyFields.Split(new[] { ',' }).Contains("Password"))
                        {
                            // No password change: the entity is saved as given and the
                            // configuration audit records the dirty field names.
                            success = db.SaveUser(user);
                            RSPBizUtilities.SaveConfigurationAudit("Users", dirtyFields, true);
                            LogManager.Logger.Debug("Finish saving user.");
                            return success;
                        }

                        // Check if new password exists in history. If yes, cancel operation
                        if (this.HistoricalPasswordsContains(user.Name, user.Password))
                            throw new RemoteException(ErrorCode.ChangePassword_InHistory);
                        
                        // Save historical passwords and encrypt password, then save
                        success = UpdateUserPassword(user);
                    }
                    else
                    {
                        // Encrypt password and save
                        user.Password = HashCryptographer.Encrypt(user.Password);
                        // A new user starts with a single stored entry and no history, and is not
                        // checked against the password policy here.
                        success = db.SaveUser(user);
                        RSPBizUtilities.SaveConfigurationAudit("Users", dirtyFields, true);
                        LogManager.Logger.Debug("Finish saving user.");
                    }

                    return success;
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Error(@"Save user failed", ex);
                // A failed save is still audited, marked unsuccessful, before the remote error is
                // thrown.
                RSPBizUtilities.SaveConfigurationAudit("Users", dirtyFields, false);
                throw new RemoteException(ErrorCode.SaveUser_ProviderFailed);
            }
        }

        /// <summary>
        /// Returns whatever the provider reports for the named user and maps storage failures to
        /// DeleteUser_ProviderFailed.
        /// </summary>
        public bool DeleteUser(string userName)
        {
            LogManager.Logger.Debug("Start to save user.");

            try
            {
                using (UserProvider db = new UserProvider())
                {
                    bool success = db.DeleteUser(userName);
                    LogManager.Logger.Debug("Finish deleting user.");
                    return success;
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Error(@"Delete user failed", ex);
                throw new RemoteException(ErrorCode.DeleteUser_ProviderFailed);
            }
        }

        /// <summary>
        /// change password after checking the database credentials
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="dbUserName"></param>
        /// <param name="dbPassword"></param>
        /// <param name="newPassword"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public bool ChangePassword(string userName, string dbUserName, string dbPassword, string newPassword, IPAddress ip)
        {
            // Proves the caller's right to change the password by connecting to the configured
            // database server with dbUserName and dbPassword, not by checking the old agent
            // password.
            UserEntity user = null;
            try
            {
                using (UserProvider db = new UserProvider())
                {
                    user = db.GetUserByName(userName);
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Debug("Check user password failed, user= {0}", ex, userName);
                LogManager.Logger.Error(@"Password check failed.");
                throw new RemoteException(ErrorCode.ProviderFailed);
            }

            if (user == null)
            {
                LogManager.Logger.Debug("User doesn't exist, user name= {0}", userName);
                LogManager.Logger.Error(@"Invalid user.");
                throw new RemoteException(ErrorCode.ProviderFailed);
            }

            // Only the type and server come from the agent's current database settings; the
            // credentials come from the caller.
            DbConnectionConfig dbConnectionConfig = AgentController.Current.DbConnectionConfig;

            LogManager.Logger.Debug("Authenticating against database server... \r\nType: {0}, \r\nServer {1},\r\nUser: {2}", dbConnectionConfig.Type, dbConnectionConfig.Server, dbUserName);
            LogManager.Logger.Info(@"Authenticating database server.");
            // The three trailing empty strings fill TestDbConnection's remaining parameters.
            int connectStatus = AgentController.Current.TestDbConnection(dbConnectionConfig.Type, dbConnectionConfig.Server, false, dbUserName, dbPassword, string.Empty, string.Empty, string.Empty);
            // A negative status is treated as failed authentication and reported as
            // SaveUser_ProviderFailed.
            if (connectStatus < 0)
                throw new RemoteException(ErrorCode.SaveUser_ProviderFailed);
            LogManager.Logger.Info(@"Database server authentication passed");

            // Check if new password exists in history. If yes, cancel operation
            if (this.HistoricalPasswordsContains(userName, newPassword))
                throw new RemoteException(ErrorCode.ChangePassword_InHistory);

            // Save historical passwords and encrypt password, then save
            return UpdateUserPassword(userName, newPassword);
        }

        /// <summary>
        /// Requires the current password, then the policy, then a history check, in that order.
        /// Because CheckUserPassword throws on a wrong password or a locked account, those failures
        /// reach the caller as RemoteException, and a wrong old password counts toward lockout.
        /// </summary>
        public bool ChangePassword(string userName, string password, string newPassword, IPAddress ip)
        {
            // Runs first so that a wrong old password is rejected before the new one is examined.
            if (!this.CheckUserPassword(userName, password, ip))
                return false;

            // Policy failures throw rather than return false, so callers get a distinct ErrorCode.
            if (!this.CheckPasswordPolicy(userName, newPassword))
                throw new RemoteException(ErrorCode.ChangePassword_NotMatchPasswordPolicy);

            // Check if new password exists in history. If yes, cancel operation
            if (this.HistoricalPasswordsContains(userName, newPassword))
                throw new RemoteException(ErrorCode.ChangePassword_InHistory);

            // Save historical passwords and encrypt password, then save
            return UpdateUserPassword(userName, newPassword);
        }

        /// <summary>
        /// change password for the first time
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool ChangePassword(string userName, string password)
        {
            // Used for a forced first change. No old password is asked for, but it is allowed only
            // while the account is flagged IsRequirePasswordReset.
            UserEntity user = null;
            try
            {
                using (UserProvider db = new UserProvider())
                {
                    user = db.GetUserByName(userName);
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Debug("Failed to get user, user name= {0}", ex, userName);
                LogManager.Logger.Error(@"Failed to get user details.");
                throw new RemoteException(ErrorCode.ProviderFailed);
            }

            if (user == null)
            {
                LogManager.Logger.Debug("User {0} is not found", userName);
                LogManager.Logger.Error(@"Invalid user.");
                return false;
            }

            // Written as != true so that both false and an unset flag are refused, and the method
            // returns false rather than throwing.
            if (user.IsRequirePasswordReset != true)
            {
                LogManager.Logger.Debug("User {0} does not require a password reset", userName);
                LogManager.Logger.Error(@"Password reset is not required.");
                return false;
            }

            // Policy and history checks run before anything is written, so a rejected password
            // leaves the account unchanged.
            if (!this.CheckPasswordPolicy(userName, password))
                throw new RemoteException(ErrorCode.ChangePassword_NotMatchPasswordPolicy);

            // Check if new password exists in history. If yes, cancel operation
            if (this.HistoricalPasswordsContains(userName, password))
                throw new RemoteException(ErrorCode.ChangePassword_InHistory);

            // Save historical passwords and encrypt password, then save
            return UpdateUserPassword(userName, password) && MarkAsOld(userName);
        }

        /// <summary>
        /// Reports whether newPassword matches any stored entry, the current one included. With
        /// HistoricalPasswordsCount set to 0 the check is skipped and nothing counts as a reuse.
        /// </summary>
        private bool HistoricalPasswordsContains(string userName, string newPassword)
        {
            bool found = false;

            uint historicalPasswordsCount = new ConfigProvider<LogonConfig>().GetConfig().HistoricalPasswordsCount;
            // Returns without opening the database when history is turned off.
            if (historicalPasswordsCount == 0)
            {
                return found;
            }
            
            using (UserProvider db = new UserProvider())
            {
                var user = db.GetUserByName(userName);
                if (!string.IsNullOrEmpty(newPassword))
                {
                    // The stored list already holds at most HistoricalPasswordsCount entries,
                    // because UpdateUserPassword trims it on each change.
                    var historicalPasswords = user.Password.Split(',');
                    foreach (var passwords in historicalPasswords)
                    {
                        // Each stored entry is compared with the Encrypt output of the plain-text
                        // candidate, so matching relies on Encrypt giving the same result for the
                        // same input.
                        if (passwords == HashCryptographer.Encrypt(newPassword))
                        {
                            found = true;
                            break;
                        }
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Empties the persisted logon history list and returns the result of writing it back.
        /// </summary>
        public bool ClearLogonHistory()
        {
            ConfigProvider<LogonHistoryListEntity> configProvider = new ConfigProvider<LogonHistoryListEntity>();
            LogonHistoryListEntity list = configProvider.GetConfig();

            list.Items.Clear();
            return configProvider.SetConfig(list);
        }
        
        /// <summary>
        /// Writes a new password by user name. It puts the Encrypt output of the new password in
        /// front of the stored list, trims the list, clears lock state, sets the modify date and
        /// audits the result.
        /// </summary>
        private static bool UpdateUserPassword(string userName, string newPassword)
        {
            try
            {
                using (UserProvider db = new UserProvider())
                {
                    var user = db.GetUserByName(userName);
                    if(user==null)
                    {
                        LogManager.Logger.Debug("User {0} is not found", userName);
                        LogManager.Logger.Error(@"Invalid user.");
                        return false;
                    }

                    // With history off, the stored list is replaced by a single entry, dropping
                    // all older ones.
                    uint historicalPasswordsCount = new ConfigProvider<LogonConfig>().GetConfig().HistoricalPasswordsCount;
                    if (historicalPasswordsCount == 0)
                    {
                        user.Password = HashCryptographer.Encrypt(newPassword);
                    }
                    else
                    {
                        // Example with HistoricalPasswordsCount = 3 and a stored "h2,h1,h0":
                        // prepending h3 gives four entries, which are trimmed to "h3,h2,h1".
                        user.Password = HashCryptographer.Encrypt(newPassword) + "," + user.Password;
                        string[] pwds = user.Password.Split(',');
                        if (pwds.Length > historicalPasswordsCount)
                        {
                            // Array.Resize keeps the first entries, so the newest passwords
                            // survive and the oldest are dropped from the end.
                            Array.Resize(ref pwds, Convert.ToInt32(historicalPasswordsCount));
                            user.Password = string.Join(",", pwds);
                        }
                    }

                    // A password change also clears any lock, so it counts as an unlock and
                    // restarts the expiry period.
                    user.FailedLogonCount = 0;
                    user.PasswordModifyDate = DateTime.Now;
                    user.IsUserLock = IsUserLock.Active;
                    user.LockDateTime = null;

                    bool success = db.SaveUser(user);
                    if (success)
                    {
                        // Only a successful save is audited as a success; a PersistException is
                        // audited as a failure below.
                        RSPBizUtilities.SaveConfigurationAudit("General Setting", "Password", true);
                    }

                    return success;
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Error(@"Password change failed", ex);
                RSPBizUtilities.SaveConfigurationAudit("General Setting", "Password", false);
                throw new RemoteException(ErrorCode.ChangePassword_ProviderFailed);
            }
        }

        /// <summary>
        /// Same steps as the name-based overload, but it keeps the caller's entity with its other
        /// edited fields. The stored row is loaded only to read the existing password list, and
        /// user.Password must hold plain text on entry.
        /// </summary>
        private static bool UpdateUserPassword(UserEntity user)
        {
            try
            {
                using (UserProvider db = new UserProvider())
                {
                    // The history is taken from the stored row because the incoming entity's
                    // Password field has already been replaced by the new plain-text value.
                    var epUser = db.GetUserByName(user.Name);
                    if (epUser == null)
                    {
                        LogManager.Logger.Debug("User {0} is not found", user.Name);
                        LogManager.Logger.Error(@"Invalid user.");
                        return false;
                    }

                    uint historicalPasswordsCount = new ConfigProvider<LogonConfig>().GetConfig().HistoricalPasswordsCount;
                    if (historicalPasswordsCount == 0)
                    {
                        user.Password = HashCryptographer.Encrypt(user.Password);
                    }
                    else
                    {
                        // The new entry goes first, so index 0 stays the current password that the
                        // check methods compare against.
                        user.Password = HashCryptographer.Encrypt(user.Password) + "," + epUser.Password;
                        string[] pwds = user.Password.Split(',');
                        if (pwds.Length > historicalPasswordsCount)
                        {
                            Array.Resize(ref pwds, Convert.ToInt32(historicalPasswordsCount));
                            user.Password = string.Join(",", pwds);
                        }
                    }

                    user.FailedLogonCount = 0;
                    user.PasswordModifyDate = DateTime.Now;
                    user.IsUserLock = IsUserLock.Active;
                    user.LockDateTime = null;

                    // Saves the whole incoming entity, so any other dirty fields from SaveUser are
                    // written in this same save.
                    bool success = db.SaveUser(user);
                    if (success)
                    {
                        RSPBizUtilities.SaveConfigurationAudit("General Setting", "Password", true);
                    }
                    return success;
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Error(@"Password change failed", ex);
                RSPBizUtilities.SaveConfigurationAudit("General Setting", "Password", false);
                throw new RemoteException(ErrorCode.ChangePassword_ProviderFailed);
            }
        }

        /// <summary>
        /// Clears IsRequirePasswordReset after a first-time change. It runs only when
        /// UpdateUserPassword returned true, because of the &amp;&amp; in ChangePassword.
        /// </summary>
        private static bool MarkAsOld(string userName)
        {
            using (UserProvider db = new UserProvider())
            {
                var user = db.GetUserByName(userName);
                if (user == null)
                {
                    LogManager.Logger.Debug("User {0} is not found", userName);
                    LogManager.Logger.Error(@"Invalid user.");
                    return false;
                }

                user.IsRequirePasswordReset = false;

                return db.SaveUser(user);
            }
        }

        /// <summary>
        /// Accepts passwords of 8 to 150 characters that include at least one lower-case letter,
        /// one upper-case letter and one digit. For example "AbC12345" passes, "abc12345" fails for
        /// lack of an upper-case letter, and "Ab1" fails on length. userName is not used.
        /// </summary>
        public bool CheckPasswordPolicy(string userName, string password)
        {
            // A: 1 Lower-case letter, 1 Upper-case letter, 1 Digital number. e.g. AbC123

            const int minLength = 8;
            const int maxLength = 150;
            // The char checks are Unicode-aware, so non-ASCII letters and digits also count toward
            // the requirement.
            bool hasDigital = password.Any(c => char.IsDigit(c));
            bool hasUpper = password.Any(c => char.IsUpper(c));
            bool hasLower = password.Any(c => char.IsLower(c));

            // Length is checked first, so a too-short password logs only the length warning even
            // if it also lacks a character class.
            if (password.Length < minLength || password.Length > maxLength)
            {
                LogManager.Logger.Warning(string.Format("Password must be {0} to {1} characters long.", minLength, maxLength));
                return false;
            }

            // Rejections return false here; the ChangePassword methods turn that false into
            // ChangePassword_NotMatchPasswordPolicy.
            if (!hasLower || !hasUpper || !hasDigital)
            {
                LogManager.Logger.Warning(string.Format("Password must contain lowercase letter, uppercase letter and digit."));
                return false;
            }

            LogManager.Logger.Info("New password passes password policy");
            return true;
        }

        /// <summary>
        /// Appends the user's current stored Password value, with a timestamp, to a
        /// RecentPasswordListEntity config list. That list is separate from the comma-separated
        /// history kept in the user record.
        /// </summary>
        public void SaveHistoricalPasswords(string userName)
        {
            using (UserProvider db = new UserProvider())
            {
                ConfigProvider<RecentPasswordListEntity> configProvider = new ConfigProvider<RecentPasswordListEntity>();
                var user = db.GetUserByName(userName);
                if (user == null)
                {
                    LogManager.Logger.Debug("User {0} is not found", userName);
                    LogManager.Logger.Error(@"Invalid user.");
                    return ;
                }

                RecentPasswordListEntity historicalPasswords = configProvider.GetConfig();
                RecentPassword historicalPassword = new RecentPassword();
                historicalPassword.Value = user.Password;
                historicalPassword.CreateTime = DateTime.Now;
                historicalPasswords.Items.Add(historicalPassword);
                // After Sort(false), surplus entries are removed from the end of the list, so
                // which entries are kept depends on the order Sort(false) produces.
                historicalPasswords.Sort(false);

                uint historicalPasswordsCount = new ConfigProvider<LogonConfig>().GetConfig().HistoricalPasswordsCount;
                // Removes entries until the count is within HistoricalPasswordsCount; a value of 0
                // leaves the list empty.
                while (historicalPasswords.Items.Count > historicalPasswordsCount)
                    historicalPasswords.Items.RemoveAt(historicalPasswords.Items.Count - 1);

                configProvider.SetConfig(historicalPasswords);
            }
        }

        /// <summary>
        /// Reads the persisted logon history and returns its CSV form from ToCsv.
        /// </summary>
        public StringBuilder ExportLogonHistoryToCsv()
        {
            LogonHistoryListEntity list = new ConfigProvider<LogonHistoryListEntity>().GetConfig();
            return list.ToCsv();
        }

        /// <summary>
        /// Returns the Items list of the config object just loaded, without copying it.
        /// </summary>
        public List<LogonHistory> GetLogonHistory()
        {
            ConfigProvider<LogonHistoryListEntity> configProvider = new ConfigProvider<LogonHistoryListEntity>();
            LogonHistoryListEntity list = configProvider.GetConfig();
            return list.Items;
        }

        /// <summary>
        /// Builds one history entry, adds it to the persisted list, sorts, trims and writes the
        /// list back. LogOn calls it from its finally block for every audited attempt.
        /// </summary>
        private void RecordLogonHistory(bool success, string userName, string windowsUserName, string ipAddress, string message)
        {
            var logonHistory = new LogonHistory
            {
                Status = success ? LogonStatus.Success : LogonStatus.Failure,
                UserName = userName,
                WindowsUserName = windowsUserName,
                IPAddress = ipAddress,
                Message = message,
                CreateTime = DateTime.Now
            };

            ConfigProvider<LogonHistoryListEntity> configProvider = new ConfigProvider<LogonHistoryListEntity>();
            LogonHistoryListEntity list = configProvider.GetConfig();

            list.Items.Add(logonHistory);
            // Trimming removes from the end after Sort(false), so the entries kept are the first
            // LogonHistoryCount in that sorted order.
            list.Sort(false);

            uint logonHistoryCount = new ConfigProvider<LogonConfig>().GetConfig().LogonHistoryCount;
            // Example: with LogonHistoryCount = 100 and 100 stored entries, adding one gives 101,
            // and one entry is removed from the end.
            while (list.Items.Count > logonHistoryCount)
                list.Items.RemoveAt(list.Items.Count - 1);

            configProvider.SetConfig(list);
        }

		#region IManager Members

		/// <summary>
		/// Only stores the mode and logs; there is no other start-up work, so it always returns
		/// true.
		/// </summary>
		public bool Start(ManagerMode mode)
		{
			this.mode = mode;

            LogManager.Logger.Info("User manager started");

			return true;
		}

		/// <summary>
		/// Holds no resources to release; it logs and returns true.
		/// </summary>
		public bool Stop()
		{
            LogManager.Logger.Info("User manager stopped");

			return true;
		}

		/// <summary>
		/// Nothing to prepare beyond logging; it always returns true.
		/// </summary>
		public bool Initialize()
		{
            LogManager.Logger.Info("User manager initialized");

			return true;
		}

		/// <summary>
		/// Only logs, because every UserProvider is opened and disposed inside the method that uses
		/// it.
		/// </summary>
		public void Dispose()
		{
            LogManager.Logger.Info("User manager disposed");
		}

		#endregion
	}
}
