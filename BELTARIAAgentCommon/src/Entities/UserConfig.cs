/*
 * Keeps agent user accounts in a list and moves them to and from a config section. ConfigToObject
 * turns each property group of the section into one User, and ObjectToConfig writes each User back
 * under its GroupName. Every value is stored as text, so each reader parses the form its writer
 * produces: password history joined with ';', the lock state as an enum name, dates in
 * current-culture format, and an empty string when there is no lock time. GetUser finds a user by
 * name ignoring case. Both Clone methods build independent copies, including a new history list
 * for each user.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Utilities;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// User.
    /// </summary>
    [Serializable]
    public class User : Entity, ICloneable
    {
        private string name = null;
        private string groupName = null;
        private string password = null;
        private string email = null;
        /// <summary>
        /// Stays 0 when the stored FailedLogonCount value is empty, because ConfigToObject then
        /// skips parsing it.
        /// </summary>
        private uint failedLogonCount = 0;
        /// <summary>
        /// Starts as null; ConfigToObject always sets a list, which may be empty. ObjectToConfig
        /// calls ToArray on it, so a User added in code needs a list before the config is saved.
        /// </summary>
        private List<string> historicalPasswords;
        private bool isRequirePasswordReset = false;
        /// <summary>
        /// Saved as the enum name. On load, only "0" or the Disabled name map back to Disabled; any
        /// other text becomes Active.
        /// </summary>
        private IsUserLock isUserLock = IsUserLock.Disabled;
        private DateTime passwordModifyDate = DateTime.Now;
        /// <summary>
        /// Null means no lock time. It round-trips as an empty string, because a null DateTime?
        /// formats as empty text.
        /// </summary>
        private DateTime? lockDateTime = null;


        /// <summary>
        /// Name of user. Default is null.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                this.UpdateProperty<string>("name", value);
            }
        }


        /// <summary>
        /// Group name of user. Default is null.
        /// </summary>
        public string GroupName
        {
            get { return groupName; }
            set
            {
                this.UpdateProperty<string>("groupName", value);
            }
        }

        /// <summary>
        /// Password of user. Default is null.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { this.UpdateSensitiveProperty<string>("password", value); }
        }

        /// <summary>
        /// Email of user. Default is null.
        /// </summary>
        public string Email
        {
            get { return email; }
            set { this.UpdateSensitiveProperty<string>("email", value); }
        }

        /// <summary>
        /// Count of failed Logon, Default = 0
        /// </summary>
        public uint FailedLogonCount
        {
            get { return failedLogonCount; }
            set
            {
                this.UpdateProperty<uint>("failedLogonCount", value);
            }
        }

        /// <summary>
        /// IsRequirePasswordReset to reset the password, Default = false
        /// </summary>
        public bool IsRequirePasswordReset
        {
            get { return isRequirePasswordReset; }
            set
            {
                this.UpdateSensitiveProperty<bool>("isRequirePasswordReset", value);
            }
        }

        /// <summary>
        /// IsUserLock to check the user is lock or unlock, Default = Disable
        /// </summary>
        public IsUserLock IsUserLock
        {
            get { return isUserLock; }
            set
            {
                this.UpdateProperty<IsUserLock>("isUserLock", value);
            }
        }

        /// <summary>
        /// PasswordModifyDate to reset passwordModifyDate, Default = current date
        /// </summary>
        public DateTime PasswordModifyDate
        {
            get { return passwordModifyDate; }
            set
            {
                this.UpdateSensitiveProperty<DateTime>("passwordModifyDate", value);
            }
        }

        /// <summary>
        /// LockDateTime to check the user is lock or unlock and set the time for unlock, Default = null
        /// </summary>
        public DateTime? LockDateTime
        {
            get { return lockDateTime; }
            set
            {
                this.UpdateProperty<DateTime?>("lockDateTime", value);
            }
        }

        /// <summary>
        /// HistoricalPasswords to save the last passwords, Default = null
        /// </summary>
        public List<string> HistoricalPasswords
        {
            get { return historicalPasswords; }
            set
            {
                this.UpdateSensitiveProperty<List<string>>("historicalPasswords", value);
            }
        }

        /// <summary>
        /// Clone user.
        /// </summary>
        public object Clone()
        {
            // Copies fields directly instead of going through the setters. Strings and value types
            // can be shared, but the history goes into a new list, so editing one user's history
            // leaves the other's alone. A null history stays null.
            User _ret = new User();
            _ret.name = this.name;
            _ret.groupName = this.groupName;
            _ret.password = this.password;
            _ret.email = this.email;
            _ret.failedLogonCount = this.failedLogonCount;
            _ret.historicalPasswords = this.historicalPasswords == null ? null : new List<string>(this.historicalPasswords);
            _ret.isRequirePasswordReset = this.isRequirePasswordReset;
            _ret.isUserLock = this.isUserLock;
            _ret.passwordModifyDate = this.passwordModifyDate;
            _ret.lockDateTime = this.lockDateTime;
            return _ret;
        }
    }

    /// <summary>
    /// User config.
    /// </summary>
    [Serializable]
    public class UserConfig : ConfigEntity
    {
        #region - Private fields -
        private List<User> users = new List<User>();
        #endregion

        #region - Public properties -
        /// <summary>
        /// User list.
        /// </summary>
        public List<User> Users
        {
            get { return users; }
            set { this.UpdateProperty<User>("users", value); }
        }
        #endregion

        #region - public method -
        /// <summary>
        /// Get user by user name.
        /// </summary>
        /// <param name="userName">User name.</param>
        /// <exception cref="EntityException">Null user list.</exception>
        /// <returns>Requested user, null if not found.</returns>
        public User GetUser(string userName)
        {
            // A null list raises EntityException, which is separate from returning null when no
            // user matches.
            if (users == null)
                throw new EntityException("NULL user list");
            foreach (User _user in users)
            {
                // Matches ignoring case under the invariant culture, so "Admin" finds a user named
                // "ADMIN". When names repeat, the first match in list order is returned.
                if (_user.Name.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                    return _user;
            }
            return null;
        }
        #endregion

        #region - Protected overriden methods -
        protected override string ConfigName
        {
            get { return "Users"; }
        }

        protected override string ConfigSectionName
        {
            get { return "userList"; }
        }

        /// <summary>
        /// Drops every property group from the section. ObjectToConfig only writes groups for users
        /// still in the list, so any group left here would keep the data of a user who was removed.
        /// </summary>
        protected override void ClearBeforeSave()
        {
            this.Section.PropertyGroupList.Clear();
        }

        /// <summary>
        /// Rebuilds users from the section, one User per property group name. The group name is
        /// kept on the user, so ObjectToConfig writes it back to the same group.
        /// </summary>
        protected override void ConfigToObject()
        {
            // read all property group names
            List<string> _groupNames = Section.GetPropertyGroupNames();

            // clear user list and read from config
            users.Clear();

            // add all users
            foreach (string _groupName in _groupNames)
            {
                User _user = new User();
                _user.GroupName = _groupName;
                _user.Name = this.Section[_groupName, "Name"];
                _user.Password = this.Section[_groupName, "Password"];
                _user.Email = this.Section[_groupName, "Email"];
                // An absent or empty count is skipped instead of passed to uint.Parse, which would
                // throw on it.
                if (!string.IsNullOrEmpty(this.Section[_groupName, "FailedLogonCount"]))
                {
                    _user.FailedLogonCount = uint.Parse(this.Section[_groupName, "FailedLogonCount"]);
                }

                string historicalPassword = this.Section[_groupName, "HistoricalPasswords"];
                // Splits on ';' and drops empty entries, so "p1;;p2" becomes [p1, p2] and an empty
                // value becomes an empty list.
                string[] historicalPasswords = historicalPassword.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                _user.HistoricalPasswords = new List<string>(historicalPasswords);

                // bool.Parse ignores case, so it accepts the "True"/"False" text that
                // ObjectToConfig writes. Any other text throws and stops the load.
                _user.IsRequirePasswordReset = bool.Parse(this.Section[_groupName, "IsRequirePasswordReset"]);
                string isUserLock = this.Section[_groupName, "IsUserLock"];
                // Example: "0" or "Disabled" give Disabled, while "1", "Active" or an empty value
                // give Active.
                _user.IsUserLock = (isUserLock == "0" || isUserLock == IsUserLock.Disabled.ToString() ? IsUserLock.Disabled : IsUserLock.Active);
                // Parsed with the current culture, which matches the current-culture ToString used
                // when saving.
                _user.PasswordModifyDate = DateTime.Parse(this.Section[_groupName, "PasswordModifyDate"]);
                string lockDateTime = this.Section[_groupName, "LockDateTime"];
                // An empty value gives null instead of a parse error.
                _user.LockDateTime = string.IsNullOrEmpty(lockDateTime) ? (DateTime?)null : DateTime.Parse(lockDateTime);

                users.Add(_user);
            }
        }

        /// <summary>
        /// Writes one property group per user, keyed by GroupName. When two users share a GroupName
        /// they write to the same group, and the later user's values replace the earlier one's.
        /// </summary>
        protected override void ObjectToConfig()
        {
            // add all users
            foreach (User _user in users)
            {
                this.Section[_user.GroupName, "Name"] = _user.Name;
                this.Section[_user.GroupName, "Password"] = _user.Password;
                this.Section[_user.GroupName, "Email"] = _user.Email;
                this.Section[_user.GroupName, "FailedLogonCount"] = _user.FailedLogonCount.ToString();
                // Joins the history with ';' so that ConfigToObject's split restores it; for
                // example, [p1, p2] is saved as "p1;p2".
                this.Section[_user.GroupName, "HistoricalPasswords"] = string.Join(";", _user.HistoricalPasswords.ToArray());
                this.Section[_user.GroupName, "IsRequirePasswordReset"] = _user.IsRequirePasswordReset.ToString();
                this.Section[_user.GroupName, "IsUserLock"] = _user.IsUserLock.ToString();
                this.Section[_user.GroupName, "PasswordModifyDate"] = _user.PasswordModifyDate.ToString();
                // A null LockDateTime formats as an empty string, which ConfigToObject reads back
                // as null.
                this.Section[_user.GroupName, "LockDateTime"] = _user.LockDateTime.ToString();
            }
        }
        #endregion

        #region - ICloneable -
        public override object Clone()
        {
            UserConfig _ret = new UserConfig();
            // A null user list stays null in the copy instead of becoming an empty list.
            if (this.users == null)
            {
                _ret.users = null;
            }
            else
            {
                _ret.users = new List<User>();
                foreach (User _user in this.users)
                {
                    // Each user is cloned, so the copy shares no User objects with this config.
                    _ret.users.Add((User)_user.Clone());
                }
            }
            return _ret;
        }
        #endregion

    }
}
