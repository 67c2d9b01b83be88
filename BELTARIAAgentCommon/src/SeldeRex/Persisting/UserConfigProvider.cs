/*
 * Keeps the default user in a configuration file and copies it into the database. GetUser treats
 * the first configured user as the default if it has a name. SaveUser copies fields onto that user
 * and writes the whole config back. CopyUserFromConfigToDb inserts that user as an active admin
 * when no database user has the same name.
 */
namespace SeldeRex.Persisting
{
    using System;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.Logging;
    using BELTARIA.Agent.Common.Persisting;
    using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
    using SeldeRex.Entities;

    public class UserConfigProvider : ConfigProvider<UserConfig>
    {
        /// <summary>
        /// Get default user from configuration
        /// </summary>
        public User GetUser()
        {
            var entities = this.GetConfig().Users;
            // An empty list, or a first user without a name, gives null; users after the first are
            // not looked at.
            if (entities != null && entities.Count > 0 && !String.IsNullOrEmpty(entities[0].Name))
                return entities[0];
            else
                return null;
        }

        /// <summary>
        /// Modify current default user
        /// </summary>
        /// <param name="user">user information</param>
        /// <returns>Whether success to save or not</returns>
        public bool SaveUser(User user)
        {
            // Check the parameter is valid or not
            if (user == null)
                throw new PersistException("NULL user");

            // Get user information
            UserConfig userConfig = this.GetConfig();
            // GetUser calls GetConfig again, so the changes below reach the user inside userConfig
            // only if GetConfig returns the same object both times.
            User DBUser = this.GetUser();

            if (DBUser == null)
                throw new PersistException("Cannot find the user " + user.Name);

            // An empty password keeps the stored hash; any other password is hashed here, so
            // callers pass plain text.
            if (!String.IsNullOrEmpty(user.Password))
            {
                DBUser.Password = HashCryptographer.Encrypt(user.Password);
            }

            // The stored user's name is never changed; the incoming name is used only in the error
            // message above.
            DBUser.Email = user.Email;
            DBUser.FailedLogonCount = user.FailedLogonCount;
            DBUser.IsRequirePasswordReset = user.IsRequirePasswordReset;
            DBUser.IsUserLock = user.IsUserLock;
            DBUser.PasswordModifyDate = user.PasswordModifyDate;
            DBUser.LockDateTime = user.LockDateTime;
            DBUser.HistoricalPasswords = user.HistoricalPasswords;

            // Save the user information
            SetConfig(userConfig);

            // True comes back whenever no exception was raised, since the result of SetConfig is
            // not checked.
            return true;
        }

        /// <summary>
        /// Copy user from config file to database;Add if it does not exist in database.
        /// </summary>
        public bool CopyUserFromConfigToDb()
        {
            UserProvider userProvider = new UserProvider();
            User currentUserInfo = this.GetUser();
            // No default user, an empty name, or a database user already holding that name all
            // return false with nothing written.
            if (currentUserInfo != null && currentUserInfo.Name != "" && userProvider.GetUserByName(currentUserInfo.Name) == null)
            {
                // The config's password is copied as already stored, without hashing again. The
                // new user is an active admin with no reset required and a modify date of now,
                // whatever the config says for these.
                UserEntity userEntity = new UserEntity
                {
                    Name = currentUserInfo.Name,
                    Password = currentUserInfo.Password,
                    Email = currentUserInfo.Email,
                    FailedLogonCount = (int)currentUserInfo.FailedLogonCount,
                    GroupName = GroupName.Admin,
                    IsRequirePasswordReset = false,
                    IsUserLock = IsUserLock.Active,
                    PasswordModifyDate = DateTime.Now
                };

                try
                {
                    userProvider.SaveUserFromConfig(userEntity);
                    LogManager.Logger.Info("User successfully added to database from config file.");
                }
                catch (PersistException ex)
                {
                    // A PersistException while saving is logged as the user already existing, and
                    // the method still returns true.
                    LogManager.Logger.Info("User from config file already exists in database.", ex);
                }
            }
            else
            {
                return false;
            }
            
            // Dispose provider
            userProvider.Dispose();

            return true;
        }
    }
}
