/*
 * Manages studio user accounts: logon checks with lockout and auto-unlock, password checks and
 * changes with a history of recent hashes, mapping between StudioUserEntity and the User view
 * model, and a logon history kept in an XML config file. Logon runs VerifyLogon and then
 * RecordLogonHistory, and GetLoginUserName treats the first history entry after Sort(false) as the
 * logged-in user. A stored Password holds comma-separated hashes with the newest first; only
 * element 0 is compared at logon, and every element is compared by the reuse check. Password
 * changes pass plaintext into UpdateUserToDB, which runs HistoricalPasswordsContains and then
 * UpdateUserPassword, where the hashing and history trimming happen. Settings are read as strings
 * from GeneralSettingsProvider and parsed on each call, and failures are logged, shown in a
 * message box and returned as false.
 */
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.Xml;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.TaskManagement.ViewModels;
using BELTARIA.TaskManagement.ViewModels.Config;
using SeldeRex.Entities;
using JalteVel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Principal;
using System.Xml.Linq;

namespace BELTARIA.TaskManagement.Models
{
    /// <summary>
    /// Holds no fields; each method opens and disposes its own providers, so calls share state only
    /// through the user store and the logon history config.
    /// </summary>
    public class StudioUserManager
    {
        /// <summary>
        /// Returns true only when both arguments are non-null and VerifyLogon accepts them. Every
        /// attempt, including one with null arguments, is written to the logon history.
        /// </summary>
        public bool Logon(string userName, string password)
        {
            bool isSuccessed = false;

            // A null user name or password skips verification, so the result stays false, but a
            // history entry is still recorded with the given name.
            if (userName != null && password != null)
            {
                isSuccessed = this.VerifyLogon(userName, password);
            }

            // The address is a fixed loopback string; it goes into both the history entry and the
            // description.
            var ipaddress = "127.0.0.1";
            var windowsIdentity = WindowsIdentity.GetCurrent();
            var windowsName = windowsIdentity.Name;

            var logonRes = isSuccessed ? "successfully" : "failed";
            var description = $"User {userName} logon from {ipaddress} {logonRes}";

            // Recording comes after verification, so a failed attempt that already showed an error
            // box is still added to the history.
            this.RecordLogonHistory(isSuccessed, userName, windowsName, ipaddress, description);
            return isSuccessed;
        }

        /// <summary>
        /// Checks run in a set order: the user exists, the lock state (possibly auto-unlocking),
        /// password expiry, then the hash comparison. Only a wrong password changes
        /// FailedLogonCount; a locked or expired account is rejected before the counter is touched.
        /// Each false path shows a message box, and changes are saved through EntityProvider.
        /// </summary>
        private bool VerifyLogon(string userName, string password)
        {
            StudioUserEntity user = null;
            // A PersistException is logged and swallowed, leaving user null so the invalid-user
            // branch below reports it. Other exception types propagate to the caller.
            try
            {
                using (StudioUserProvider userProvider = new StudioUserProvider())
                {
                    user = userProvider.GetUserByName(userName);
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Debug("Failed to get user, user name= {0}", ex, userName);
                LogManager.Logger.Error("Failed to get user details.");
            }

            using (StudioUserProvider _userprovider = new StudioUserProvider())
            {
                // The settings provider stays open so every setting read below comes from the same
                // instance.
                using (GeneralSettingsProvider _settingProvider = new GeneralSettingsProvider())
                {
                    if (user == null)
                    {
                        LogManager.Logger.Debug("User doesn't exist, user name= {0}", userName);
                        LogManager.Logger.Error("Invalid user.");

                        BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_4);
                        return false;
                    }
                    else
                    {
                        // Disabled marks a locked account. With LockPermanently set to true it
                        // stays locked here; otherwise it unlocks once AutoUnlockTime minutes have
                        // passed since LockDateTime.
                        if (user.IsUserLock == IsUserLock.Disabled)
                        {
                            // bool.Parse accepts only "True" or "False" in any letter case; any
                            // other stored value throws FormatException.
                            var lockpermanently = bool.Parse(_settingProvider.GetLockPermanentlyStatus());
                            if (lockpermanently)
                            {
                                LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                                LogManager.Logger.Error("User has been locked.");

                                JalteVel.BELTARIAMessageBox.ShowError("User has been locked");
                                return false;
                            }
                            else
                            {
                                // Relies on LockDateTime being set whenever IsUserLock is
                                // Disabled, as the lock branches in this class do.
                                var diff = (DateTime.Now - user.LockDateTime.Value);
                                var autounlocktime = uint.Parse(_settingProvider.GetAutoUnlockTime());
                                // Example: AutoUnlockTime "15" gives 900 seconds. A lock set 10
                                // minutes ago (600 s) is still active, and after 16 minutes (960
                                // s) the account unlocks.
                                if (diff.TotalSeconds >= autounlocktime * 60)
                                {
                                    // Unlocking resets the counter and clears the lock time and
                                    // saves them, then the same attempt continues into the expiry
                                    // and password checks.
                                    user.FailedLogonCount = 0;
                                    user.LockDateTime = null;
                                    user.IsUserLock = IsUserLock.Active;
                                    using (EntityProvider<StudioUserEntity> entiryprovider = new EntityProvider<StudioUserEntity>())
                                    {
                                        entiryprovider.Save(user);
                                    }
                                }
                                else
                                {
                                    LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                                    LogManager.Logger.Error("User has been locked.");

                                    JalteVel.BELTARIAMessageBox.ShowError("User has been locked");
                                    return false;
                                }
                            }
                        }

                        // Example: with PasswordExpiryDays "90", a password changed 90.5 days ago
                        // is rejected even if it is correct, and the failed-logon count is not
                        // increased.
                        var passwordAge = DateTime.Now - user.PasswordModifyDate;
                        var days = uint.Parse(_settingProvider.GetPasswordExpiryDays());
                        if (passwordAge.TotalDays > days)
                        {
                            // Logs event code 4008 with the expiry day count as its argument.
                            LogManager.Logger.Error(4008, new object[] { days });
                            var message = string.Format(GeneralResources.Service_Exception_Error_4008, days);
                            BELTARIAMessageBox.ShowWarning(message);
                            return false;
                        }

                        // The entity overload compares only the newest stored hash and does not
                        // change lock state or counters.
                        if (this.CheckUserPassword(user, password))
                        {
                            LogManager.Logger.Debug("Logon succeeded, User: {0}", userName);
                            LogManager.Logger.Info("Logon succeeded.");

                            // A successful logon clears the counter and saves the record, even
                            // when the counter was already zero.
                            user.FailedLogonCount = 0;
                            using (EntityProvider<StudioUserEntity> entiryprovider = new EntityProvider<StudioUserEntity>())
                            {
                                entiryprovider.Save(user);
                            }
                            return true;
                        }
                        else
                        {
                            // A FailedLogonLimit of 0 turns off both counting and locking on this
                            // path.
                            var count = uint.Parse(_settingProvider.GetFailedLogonLimit());
                            if (count != 0)
                            {
                                // The incremented count is saved first; if the limit is reached, a
                                // second save below stores the lock.
                                user.FailedLogonCount++;
                                using (EntityProvider<StudioUserEntity> entiryprovider = new EntityProvider<StudioUserEntity>())
                                {
                                    entiryprovider.Save(user);
                                }
                            }

                            LogManager.Logger.Debug("Logon failed, User: {0}", userName);
                            LogManager.Logger.Error("Logon failed.");

                            // Example: with limit 3, the third consecutive failure brings the
                            // count to 3, and 3 >= 3 locks the account.
                            if (count != 0 && user.FailedLogonCount >= count)
                            {
                                user.IsUserLock = IsUserLock.Disabled;
                                user.LockDateTime = DateTime.Now;
                                using (EntityProvider<StudioUserEntity> entiryprovider = new EntityProvider<StudioUserEntity>())
                                {
                                    entiryprovider.Save(user);
                                }

                                LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                                LogManager.Logger.Error("User has been locked.");
                                JalteVel.BELTARIAMessageBox.ShowError("User has been locked.");
                                return false;
                            }
                            else
                            {
                                // Remaining attempts are the limit minus the count, clamped to
                                // zero when the stored count exceeds the limit. Example: limit 5
                                // and count 2 gives 3.
                                LogManager.Logger.Error(GeneralResources.Service_Exception_Error_4003, count < user.FailedLogonCount ? 0 : count - user.FailedLogonCount);
                                var message = string.Format(GeneralResources.Service_Exception_Error_4003, count < user.FailedLogonCount ? 0 : count - user.FailedLogonCount);
                                JalteVel.BELTARIAMessageBox.ShowError(message);
                                return false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a User view model to a new entity, or returns null for null input. The Password
        /// string is copied unchanged and is not hashed here.
        /// </summary>
        public StudioUserEntity ConvertUserToEntity(User user)
        {
            StudioUserEntity retUser = null;

            if (user != null)
            {
                retUser = new StudioUserEntity();

                retUser.Name = user.Name;
                retUser.Password = user.Password;
                // Only the exact, case-sensitive string "Admin" maps to GroupName.Admin; any other
                // value, including null or "admin", becomes GroupName.User.
                retUser.GroupName = user.GroupName == "Admin" ? GroupName.Admin : GroupName.User;
                retUser.Email = user.Email;
                // Convert.ToInt32 throws OverflowException for a uint count above int.MaxValue.
                retUser.FailedLogonCount = Convert.ToInt32(user.FailedLogonCount);
                retUser.IsRequirePasswordReset = user.IsRequirePasswordReset;
                retUser.IsUserLock = user.IsUserLock;
                retUser.PasswordModifyDate = user.PasswordModifyDate;
                retUser.LockDateTime = user.LockDateTime;
            }

            return retUser;
        }

        /// <summary>
        /// Hashes the supplied plaintext and compares it by string equality with the first
        /// comma-separated stored hash, so Encrypt must give the same output for the same input.
        /// Returns false for a null user and records no failure.
        /// </summary>
        public bool CheckUserPassword(StudioUserEntity user, string password)
        {
            if (user != null)
            {
                // A stored value with no comma splits into a one-element array, so index 0 always
                // exists for a non-null Password.
                var entPassword = user.Password.Split(',');
                var userPassword = HashCryptographer.Encrypt(password);
                
                bool ret = entPassword[0] == userPassword;

                if (ret)
                {
                    LogManager.Logger.Debug("Checking password for User {0} successfully", user.Name);
                }
                else
                {
                    LogManager.Logger.Debug("Checking password for User {0} failed", user.Name);
                }

                return ret;
            }
            else
                return false;
        }

        /// <summary>
        /// Inverse of ConvertUserToEntity. The copied Password contains the whole comma-separated
        /// hash list, not just the current hash.
        /// </summary>
        public User ConvertEntityToUser(StudioUserEntity userEntity)
        {
            User retUser = null;

            if (userEntity != null)
            {
                retUser = new User();

                retUser.Name = userEntity.Name;
                // GroupName.Admin becomes "Admin" and every other group becomes "User", matching
                // the mapping in ConvertUserToEntity.
                retUser.GroupName = userEntity.GroupName == GroupName.Admin ? "Admin" : "User";
                retUser.Password = userEntity.Password;
                retUser.Email = userEntity.Email;
                // Convert.ToUInt32 throws OverflowException if the stored count is negative.
                retUser.FailedLogonCount = Convert.ToUInt32(userEntity.FailedLogonCount);
                retUser.IsRequirePasswordReset = userEntity.IsRequirePasswordReset;
                // Any lock value other than Active is normalised to Disabled.
                retUser.IsUserLock = userEntity.IsUserLock == IsUserLock.Active ? IsUserLock.Active : IsUserLock.Disabled;
                retUser.PasswordModifyDate = userEntity.PasswordModifyDate;
                retUser.LockDateTime = userEntity.LockDateTime;
            }

            return retUser;
        }

        /// <summary>
        /// Builds a new collection on each call, in the order the provider returns users. The
        /// enumeration runs inside the using block, before the provider is disposed.
        /// </summary>
        public ObservableCollection<User> GetAllUsers()
        {
            using (StudioUserProvider ssprovider = new StudioUserProvider())
            {
                var users = ssprovider.GetAllUsers();
                var allAgents = new ObservableCollection<User>();

                foreach (var user in users)
                {
                    var item = this.ConvertEntityToUser(user);
                    allAgents.Add(item);
                }
                return allAgents;
            }
        }

        /// <summary>
        /// Reads the logon history and returns the UserName of the entry that Sort(false) puts
        /// first, the same order RecordLogonHistory uses before trimming. Logon records failed
        /// attempts too, so this entry can belong to a rejected logon. An empty history makes the
        /// index fail.
        /// </summary>
        public string GetLoginUserName()
        {
            var configProvider = new ConfigProvider<LogonHistoryListEntity>();

            var history = configProvider.GetConfig();
            history.Sort(false);

            return history.Items[0].UserName;
        }

        /// <summary>
        /// Returns "Admin" or "User" for the name given by GetLoginUserName, or null when no stored
        /// user has that name.
        /// </summary>
        public string GetLoginUserRole()
        {
            string role = null;

            var userName = this.GetLoginUserName();
            using (StudioUserProvider provider = new StudioUserProvider())
            {
                var user = provider.GetUserByName(userName);

                if (user != null)
                {
                    role = user.GroupName == GroupName.Admin ? "Admin" : "User";
                }
            }

            return role;
        }

        /// <summary>
        /// Makes no existence check; whatever the name lookup returns is passed straight to Delete.
        /// </summary>
        public void DeleteUser(string username)
        {
            using (StudioUserProvider provider = new StudioUserProvider())
            {
                var deletedEntity = provider.GetUserByName(username);

                using (EntityProvider<StudioUserEntity> entiryprovider = new EntityProvider<StudioUserEntity>())
                {
                    entiryprovider.Delete(deletedEntity);
                }
            }
        }

        /// <summary>
        /// Existing users whose dirty fields do not include Password are saved as they are, with no
        /// hashing. If Password changed, reused passwords are rejected, then UpdateUserPassword
        /// hashes and records history and MarkAsOld clears the reset flag. New users are hashed and
        /// saved. A PersistException shows an error and returns false.
        /// </summary>
        public bool SaveUserToDB(StudioUserEntity user)
        {
            LogManager.Logger.Debug("Start to save user.");

            // GetDirtyFields gives a comma-separated list, and the Contains check below needs an
            // exact element match on "Password".
            var dirtyfields = user.GetDirtyFields();
            try
            {
                using (StudioUserProvider provider = new StudioUserProvider())
                {
                    bool ret = false;
                    if (!user.IsNew)
                    {
                        if (!dirtyfields.Split(',').Contains("Password"))
                        {
                            ret = provider.SaveUser(user);
                            LogManager.Logger.Debug("Finish saving user.");
                            return ret;
                        }

                        if (this.HistoricalPasswordsContains(user.Name, user.Password))
                        {
                            LogManager.Logger.Error("New password cannot be same as recent passwords.");
                            BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_4005);
                            return false;
                        }

                        // The && short-circuits, so MarkAsOld runs only after the password update
                        // succeeds. MarkAsOld reloads the record by name and saves it again.
                        ret = (StudioUserManager.UpdateUserPassword(user) && MarkAsOld(user.Name));
                    }
                    else
                    {
                        // A new user with a null or empty password is not saved, and ret stays
                        // false.
                        if (!string.IsNullOrEmpty(user.Password))
                        {
                            // A new user's stored value is a single hash with no history.
                            user.Password = HashCryptographer.Encrypt(user.Password);
                            ret = provider.SaveUser(user);
                            LogManager.Logger.Debug("Finish saving user.");
                        }
                    }

                    return ret;
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Error("Save user failed", ex);
                BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_19);
                return false;
            }
        }

        /// <summary>
        /// Reads the stored record by name and reports whether the hash of newPassword equals any
        /// entry in its comma-separated list. Example: stored "h3,h2,h1" and a candidate hashing to
        /// h2 returns true. A HistoricalPasswordsCount of 0 turns the check off.
        /// </summary>
        private bool HistoricalPasswordsContains(string userName, string newPassword)
        {
            bool ret = false;
            uint count = 0;

            using (GeneralSettingsProvider provider = new GeneralSettingsProvider())
            {
                // uint.Parse throws on a negative or non-numeric setting value.
                count = uint.Parse(provider.GetHistoricalPasswordsCount());
            }

            if (count == 0)
            {
                return ret;
            }

            using (StudioUserProvider provider = new StudioUserProvider())
            {
                var user = provider.GetUserByName(userName);

                // A missing user or an empty candidate password counts as not previously used.
                if (user != null && !string.IsNullOrEmpty(newPassword))
                {
                    var passwords = user.Password.Split(',');
                    foreach (var pass in passwords)
                    {
                        if (pass == HashCryptographer.Encrypt(newPassword))
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// With passwordChange false, the entity is saved unchanged. Otherwise user.Password must
        /// hold plaintext: it is hashed once, placed before the stored history, trimmed to
        /// HistoricalPasswordsCount entries, and lock and expiry state are reset. userChanged lets
        /// a missing record under user.Name (the new name when renaming) pass the first check.
        /// </summary>
        private static bool UpdateUserPassword(StudioUserEntity user, bool passwordChange = true, bool userChanged = false)
        {
            try
            {
                using (StudioUserProvider provider = new StudioUserProvider())
                {
                    // Looks up by the entity's current Name, which may differ from the stored name
                    // when the user is being renamed.
                    var oldUser = provider.GetUserByName(user.Name);
                    if (oldUser == null && !userChanged)
                    {
                        LogManager.Logger.Debug("User {0} is not found", user.Name);
                        LogManager.Logger.Error("Invalid user.");
                        return false;
                    }

                    if (!passwordChange)
                    {
                        var ret = provider.SaveUser(user);
                        if (ret)
                        {
                            LogManager.Logger.Debug("Studio User is saved.", user.Name);
                            LogManager.Logger.Info("Saved studio user.");
                        }

                        return ret;
                    }

                    using (GeneralSettingsProvider settingProvider = new GeneralSettingsProvider())
                    {
                        // A count of 0 replaces the whole list with just the new hash.
                        var count = uint.Parse(settingProvider.GetHistoricalPasswordsCount());
                        if (count == 0)
                        {
                            user.Password = HashCryptographer.Encrypt(user.Password);
                        }
                        else
                        {
                            // Example with count 3: stored "h2,h1,h0" becomes "hN,h2,h1,h0", four
                            // entries, which the resize trims to "hN,h2,h1".
                            user.Password = HashCryptographer.Encrypt(user.Password) + "," + oldUser.Password;
                            var passwords = user.Password.Split(',');
                            if (passwords.Length > count)
                            {
                                // Array.Resize keeps the leading elements, so the oldest hashes at
                                // the end are dropped.
                                Array.Resize(ref passwords, Convert.ToInt32(count));
                                user.Password = string.Join(",", passwords);
                            }
                        }

                        // A password change clears failed attempts and any lock, and restarts the
                        // expiry clock used by VerifyLogon.
                        user.FailedLogonCount = 0;
                        user.PasswordModifyDate = DateTime.Now;
                        user.IsUserLock = IsUserLock.Active;
                        user.LockDateTime = null;

                        var ret = provider.SaveUser(user);
                        if (ret)
                        {
                            LogManager.Logger.Debug("Studio User is saved.", user.Name);
                            LogManager.Logger.Info("Saved studio user.");
                        }

                        return ret;
                    }
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Error("Password change failed", ex);
                BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_20);
                return false;
            }
        }

        /// <summary>
        /// currentUserName names the stored record and userEntity carries the edits, possibly with
        /// a new Name. The stored ID is copied so the save targets that record. Returns false with
        /// no message when currentUserName is not found.
        /// </summary>
        public bool UpdateUserToDB(StudioUserEntity userEntity, string currentUserName, bool passwordChange = true)
        {
            bool isSuccessed = false;
            bool userChanged = true;
            StudioUserEntity originDBUserEntity = null;
            using (StudioUserProvider provider = new StudioUserProvider())
            {
                originDBUserEntity = provider.GetUserByName(currentUserName);
            }
            if (originDBUserEntity == null)
                return false;
            userEntity.ID = originDBUserEntity.ID;
            // When editing the logged-in user, the stored group is kept, so a user cannot change
            // their own role through this path.
            if (GetLoginUserName() == currentUserName)
            {
                userEntity.GroupName = originDBUserEntity.GroupName;
            }

            // userChanged stays true only when the entity's Name differs from the stored name,
            // which UpdateUserPassword uses to allow a record missing under the new name.
            if (currentUserName == userEntity.Name)
            {
                userChanged = false;
            }
            if (passwordChange)
            {
                // The reuse check runs on the plaintext still in userEntity.Password, before
                // UpdateUserPassword hashes it.
                if (HistoricalPasswordsContains(userEntity.Name, userEntity.Password))
                {
                    LogManager.Logger.Error("New password cannot be same as recent passwords.");
                    BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_4005);
                    isSuccessed = false;
                }
                else
                {
                    isSuccessed = StudioUserManager.UpdateUserPassword(userEntity);
                }
            }
            else
            {
                isSuccessed = StudioUserManager.UpdateUserPassword(userEntity, passwordChange, userChanged);
            }

            return isSuccessed;
        }
        /// <summary>
        /// Reloads the stored record and clears IsRequirePasswordReset in a separate save; returns
        /// false if the name is not found.
        /// </summary>
        private static bool MarkAsOld(string userName)
        {
            using (StudioUserProvider provider = new StudioUserProvider())
            {
                var user = provider.GetUserByName(userName);
                if (user == null)
                {
                    LogManager.Logger.Debug("User is not found");
                    return false;
                }

                user.IsRequirePasswordReset = false;

                return provider.SaveUser(user);
            }
        }

        /// <summary>
        /// Verifies the current password with the string overload of CheckUserPassword, which
        /// applies lock rules and counts failures. It then applies the policy and saves through
        /// UpdateUserToDB. A missing user is caught by that check's own lookup before user is used.
        /// </summary>
        public bool ChangePassword(string userName, string currentPassword, string newPassword)
        {
            bool ret = false;
            StudioUserEntity user;

            using (StudioUserProvider provider = new StudioUserProvider())
            {
                user = provider.GetUserByName(userName);

                // Runs before the policy check, so a wrong current password counts toward lockout
                // even when the new password would fail the policy.
                if (!this.CheckUserPassword(userName, currentPassword))
                    return false;

                if (!CheckPasswordPolicy(userName, newPassword))
                {
                    LogManager.Logger.Error("New password does not meet password policy.");
                    BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_4007);
                    return false;
                }

                // Plaintext is assigned here; UpdateUserPassword does the hashing and history
                // update.
                user.Password = newPassword;

                ret = this.UpdateUserToDB(user, userName);
            }

            return ret;
        }

        /// <summary>
        /// Sets a new password without asking for the current one; only the password policy and the
        /// reuse check in UpdateUserToDB apply.
        /// </summary>
        public bool ChangePassword(string userName, string newPassword)
        {
            bool ret = false;
            using (StudioUserProvider provider = new StudioUserProvider())
            {
                var user = provider.GetUserByName(userName);

                if (!CheckPasswordPolicy(userName, newPassword))
                {
                    LogManager.Logger.Error("New password does not meet password policy.");
                    BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_4007);
                    return false;
                }

                user.Password = newPassword;

                ret = this.UpdateUserToDB(user, userName);
            }

            return ret;
        }

        /// <summary>
        /// Authorises the change by testing SQL Server credentials against the configured studio
        /// database server instead of asking for the user's current password. Then checks that the
        /// user exists and that the new password meets the policy, and saves through
        /// UpdateUserToDB.
        /// </summary>
        public bool ChangePassword(string userName, string dbUserName, string dbPassword, string newPassword)
        {
            bool ret = false;
            var serverconfig = ConfigurationViewModel.Instance.StudioDatabaseConfiguration;
            try
            {
                // A false result shows the invalid-credentials message. Any exception during the
                // test is logged and returns false without a message box.
                if (!DataAccesserFactory.DatabaseHelper(DbServerType.MSSQL).TestConnection(serverconfig.DataBase_Server, false, dbUserName, dbPassword, "", "", ""))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.ResetPwd_Error_InvalidDBCred);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Connection to DB server failed", ex);
                return false;
            }

            StudioUserEntity user;
            using (StudioUserProvider provider = new StudioUserProvider())
            {
                user = provider.GetUserByName(userName);


                if (user == null)
                {
                    LogManager.Logger.Error("User does not exists.");
                    BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_4002);
                    return false;
                }

                if (!CheckPasswordPolicy(userName, newPassword))
                {
                    LogManager.Logger.Error("New password does not meet password policy.");
                    BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_4007);
                    return false;
                }

                user.Password = newPassword;

                ret = this.UpdateUserToDB(user, userName);
            }

            return ret;
        }

        /// <summary>
        /// The password must not be null. Rules: 8 to 150 characters inclusive, with at least one
        /// lowercase letter, one uppercase letter and one digit, as char.IsLower, IsUpper and
        /// IsDigit classify them. Example: "Abcdefg1" passes, "abcdefg1" fails for lacking a
        /// capital, and "Abc1" fails on length.
        /// </summary>
        public bool CheckPasswordPolicy(string userName, string password)
        {
            if (password.Length < 8 || password.Length > 150)
            {
                LogManager.Logger.Warning(string.Format("Password must be {0} to {1} characters long.", 8, 150));
                return false;
            }

            bool hasLowerCase = password.Any(char.IsLower);
            bool hasCapitalCase = password.Any(char.IsUpper);
            bool hasNumber = password.Any(char.IsDigit);
            if (!hasLowerCase || !hasCapitalCase || !hasNumber)
            {
                LogManager.Logger.Warning("Password must contain lowercase letter, uppercase letter and digit.");
                return false;
            }

            LogManager.Logger.Info("New password passes password policy");

            return true;
        }

        /// <summary>
        /// Used by ChangePassword. Applies the same lock and auto-unlock rules as VerifyLogon but
        /// not the expiry check, and saves through StudioUserProvider.SaveUser. Unlike VerifyLogon,
        /// a wrong password always increments FailedLogonCount, even when the limit is 0.
        /// </summary>
        public bool CheckUserPassword(string userName, string password)
        {
            LogManager.Logger.Debug("Start to check user password.");

            StudioUserEntity user = null;
            try
            {
                using (StudioUserProvider userProvider = new StudioUserProvider())
                {
                    user = userProvider.GetUserByName(userName);
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Debug("Check user password failed, user= {0}", ex, userName);
                LogManager.Logger.Error("Password check failed.");
                BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_19);
                return false;
            }

            // The missing-user case shows error 4002, where VerifyLogon shows error 4.
            if (user == null)
            {
                LogManager.Logger.Debug("User doesn't exist, user name= {0}", userName);
                LogManager.Logger.Error("Invalid user.");
                BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_4002);
                return false;
            }
            else
            {
                if (user.IsUserLock == IsUserLock.Disabled)
                {
                    using (GeneralSettingsProvider _settingProvider = new GeneralSettingsProvider())
                    {
                        var lockpermanently = bool.Parse(_settingProvider.GetLockPermanentlyStatus());
                        if (lockpermanently)
                        {
                            LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                            LogManager.Logger.Error("User has been locked.");
                            JalteVel.BELTARIAMessageBox.ShowError("User has been locked.");
                            return false;
                        }
                        else
                        {
                            var diff = (DateTime.Now - user.LockDateTime.Value);
                            var autounlocktime = uint.Parse(_settingProvider.GetAutoUnlockTime());
                            if (diff.TotalSeconds >= autounlocktime * 60)
                            {
                                user.FailedLogonCount = 0;
                                user.LockDateTime = null;
                                user.IsUserLock = IsUserLock.Active;
                                using (StudioUserProvider provider = new StudioUserProvider())
                                {
                                    provider.SaveUser(user);
                                }
                            }
                            else
                            {
                                LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                                LogManager.Logger.Error("User has been locked.");
                                JalteVel.BELTARIAMessageBox.ShowError("User has been locked.");
                                return false;
                            }
                        }
                    }
                }

                // Only the newest stored hash is compared, as in the entity overload.
                var entPassword = user.Password.Split(',');
                var userPassword = HashCryptographer.Encrypt(password);

                bool ret = entPassword[0] == userPassword;

                if (ret)
                {
                    LogManager.Logger.Debug("Checking password for User {0} successfully", user.Name);

                    // The record is saved only when there is a nonzero count to clear.
                    if (user.FailedLogonCount != 0)
                    {
                        user.FailedLogonCount = 0;
                        using (StudioUserProvider provider = new StudioUserProvider())
                        {
                            provider.SaveUser(user);
                        }
                    }
                }
                else
                {
                    LogManager.Logger.Debug("Checking password for User {0} failed", user.Name);

                    // The counter is increased and saved before the limit is read, so the failure
                    // is stored whatever the limit is.
                    user.FailedLogonCount++;
                    using (StudioUserProvider provider = new StudioUserProvider())
                    {
                        provider.SaveUser(user);
                    }

                    using (GeneralSettingsProvider _settingProvider = new GeneralSettingsProvider())
                    {
                        var count = uint.Parse(_settingProvider.GetFailedLogonLimit());
                        if (count != 0 && user.FailedLogonCount >= count)
                        {
                            user.IsUserLock = IsUserLock.Disabled;
                            user.LockDateTime = DateTime.Now;
                            using (StudioUserProvider provider = new StudioUserProvider())
                            {
                                provider.SaveUser(user);
                            }

                            LogManager.Logger.Debug("User has been locked, user name= {0}", userName);
                            LogManager.Logger.Error("User has been locked.");
                            JalteVel.BELTARIAMessageBox.ShowError("User has been locked.");
                            return false;
                        }

                        // With a limit of 0 the count exceeds it, so the message shows 0 remaining
                        // attempts. Example: limit 5 and count 4 shows 1.
                        var errorMessage = string.Format(GeneralResources.Service_Exception_Error_4003, count < user.FailedLogonCount ? 0 : count - user.FailedLogonCount);
                        LogManager.Logger.Error(errorMessage);
                        JalteVel.BELTARIAMessageBox.ShowError(errorMessage);
                        return false;
                    }
                }

                LogManager.Logger.Debug("finish checking user password.");

                return ret;
            }
        }

        /// <summary>
        /// Renames the first history entry after Sort(false) and writes the whole history back, so
        /// GetLoginUserName then returns currentUserName. Null or empty input does nothing, and an
        /// empty history makes the index fail.
        /// </summary>
        public void UpdateLoggedinUserName(string currentUserName)
        {
            if (string.IsNullOrEmpty(currentUserName))
            {
                return;
            }

            var configProvider = new ConfigProvider<LogonHistoryListEntity>();

            var history = configProvider.GetConfig();
            history.Sort(false);
            history.Items[0].UserName = currentUserName;
            configProvider.SetConfig(history);
        }

        /// <summary>
        /// Builds a timestamped entry, makes sure the history file exists, adds the entry, sorts,
        /// trims to LogonConfig.LogonHistoryCount and writes the list back.
        /// </summary>
        private void RecordLogonHistory(bool success, string userName, string windowsUserName, string ipAddress, string message)
        {
            var logonHistory = new LogonHistory();
            logonHistory.Status = success ? LogonStatus.Success : LogonStatus.Failure;
            logonHistory.UserName = userName;
            logonHistory.WindowsUserName = windowsUserName;
            logonHistory.IPAddress = ipAddress;
            logonHistory.Message = message;
            logonHistory.CreateTime = DateTime.Now;

            // Resolves to a Config folder beside the application's base directory.
            var configFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../Config", "LogonHistoryList.xml");

            if (!System.IO.File.Exists(configFilePath))
            {
                this.CreateConfig(configFilePath);
            }

            var configProvider = new ConfigProvider<LogonHistoryListEntity>();
            var history = configProvider.GetConfig();
            history.Items.Add(logonHistory);
            // Sorting happens before trimming, so the entries Sort(false) places last are the ones
            // removed.
            history.Sort(false);

            var maxHistory = new ConfigProvider<LogonConfig>().GetConfig().LogonHistoryCount;

            // Example: with LogonHistoryCount 100 and 101 entries, one entry is removed from the
            // end. A limit of 0 empties the list.
            while (history.Items.Count > maxHistory)
                history.Items.RemoveAt(history.Items.Count - 1);

            configProvider.SetConfig(history);
        }

        /// <summary>
        /// Writes an XML document with an empty logonHistoryList root, and does nothing if the file
        /// already exists. XDocument.Save throws if the Config directory itself is absent.
        /// </summary>
        private void CreateConfig(string filePath)
        {
            if (!System.IO.File.Exists(filePath))
            {
                var doc = new XDocument(new XElement("logonHistoryList"));

                doc.Save(filePath);
            }
        }
    }
}
