using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.TaskManagement.Models;
using JalteVel;
using SeldeRex.Entities;
using System;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The user being added or edited in the new user window. Without a user it adds one; with a
    /// user it edits that user, whose password is changed through its own dialog.
    /// </summary>
    public class NewUserViewModel : ViewModelBase
    {
        private readonly User editedUser;
        private string userName;
        private string groupName = "User";
        private string email;

        public NewUserViewModel()
        {
        }

        public NewUserViewModel(User user)
        {
            editedUser = user;
            userName = user.Name;
            groupName = user.GroupName;
            email = user.Email;
        }

        public string UserName { get { return userName; } set { Set(ref userName, value, "UserName"); } }

        /// <summary>
        /// "Admin" or "User".
        /// </summary>
        public string GroupName { get { return groupName; } set { Set(ref groupName, value, "GroupName"); } }

        public string Email { get { return email; } set { Set(ref email, value, "Email"); } }

        public string Password { get; set; }

        public string ConfirmPassword { get; set; }

        /// <summary>
        /// A name is required and must not belong to another user. A new user needs a password
        /// that matches its confirmation and the password policy.
        /// </summary>
        public bool ValidateUser(User currentUser)
        {
            if (string.IsNullOrEmpty(UserName))
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_MandatoryParam);
                return false;
            }

            if (currentUser == null || currentUser.Name != UserName)
            {
                using (StudioUserProvider provider = new StudioUserProvider())
                {
                    if (provider.GetUserByName(UserName) != null)
                    {
                        BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_AddUser);
                        return false;
                    }
                }
            }

            if (currentUser == null)
            {
                if (string.IsNullOrEmpty(Password))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdMissing);
                    return false;
                }
                if (Password != ConfirmPassword)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdNotMatch);
                    return false;
                }
                if (!new StudioUserManager().CheckPasswordPolicy(UserName, Password))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_4007);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the user, or saves the edited user's name, group and e-mail.
        /// </summary>
        public bool SaveUser()
        {
            StudioUserManager userManager = new StudioUserManager();
            if (editedUser == null)
            {
                StudioUserEntity entity = new StudioUserEntity();
                entity.Name = UserName;
                entity.GroupName = GroupName == "Admin" ? SeldeRex.Entities.GroupName.Admin : SeldeRex.Entities.GroupName.User;
                entity.Email = Email;
                entity.Password = Password;
                entity.IsUserLock = IsUserLock.Active;
                entity.PasswordModifyDate = DateTime.Now;
                return userManager.SaveUserToDB(entity);
            }

            StudioUserEntity user;
            using (StudioUserProvider provider = new StudioUserProvider())
            {
                user = provider.GetUserByName(editedUser.Name);
            }
            if (user == null)
                return false;

            user.Name = UserName;
            user.GroupName = GroupName == "Admin" ? SeldeRex.Entities.GroupName.Admin : SeldeRex.Entities.GroupName.User;
            user.Email = Email;
            return userManager.SaveUserToDB(user);
        }
    }
}
