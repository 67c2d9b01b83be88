/*
 * Edits one UserEntity for the user dialog: either a fresh one in the User group, or an existing
 * one passed in. ValidateUser shows an error box and returns false at the first failed check. For
 * a new user it also asks the agent's user service whether the name is taken and whether the
 * password meets policy. SaveUser checks nothing itself, so callers run ValidateUser first; it
 * copies the password fields onto a new user only and sends the whole entity. Both methods pass
 * service faults and other exceptions to UIExceptionHandler and return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// The user dialog: a new user (name, group, password) or an existing one whose group is edited;
    /// saved through IUserService.
    /// </summary>
    public class NewUserViewModel : RSPBasicViewModel
    {
        /// <summary>
        /// UserName and Group write straight into this object. For an edited user it is the
        /// caller's own entity, not a copy, so changes show there even before saving.
        /// </summary>
        private readonly UserEntity user;
        /// <summary>
        /// Fixed at construction; it decides whether SaveUser sets the password fields.
        /// </summary>
        private readonly bool isNew;

        public NewUserViewModel()
        {
            user = new UserEntity() { groupName = GroupName.User };
            isNew = true;
        }

        public NewUserViewModel(UserEntity currentUser)
        {
            user = currentUser;
            isNew = false;
        }

        public string UserName
        {
            get { return user.name; }
            set
            {
                user.name = value;
                OnPropertyChanged("UserName");
            }
        }

        public IEnumerable<GroupName> Groups
        {
            // Lists every GroupName value, in declaration order, for the group selector.
            get { return Enum.GetValues(typeof(GroupName)).Cast<GroupName>(); }
        }

        public GroupName Group
        {
            get { return user.groupName; }
            set
            {
                user.groupName = value;
                OnPropertyChanged("Group");
            }
        }

        public string Password { get; set; }

        public string ConfirmPassword { get; set; }

        /// <summary>
        /// A new user needs a name not yet taken and a password that is confirmed and meets the
        /// agent's policy; an edited user keeps its password.
        /// </summary>
        public bool ValidateUser(UserEntity currentUser)
        {
            if (string.IsNullOrWhiteSpace(UserName))
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Empty_User_Error);
                return false;
            }
            // Any non-null currentUser means an edit: only the name is checked, and the password,
            // duplicate and policy checks are skipped.
            if (currentUser != null)
            {
                return true;
            }

            // IsNullOrEmpty, not IsNullOrWhiteSpace: a password of only spaces passes here and is
            // left to the policy check.
            if (string.IsNullOrEmpty(Password))
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Empty_Password_Error);
                return false;
            }
            if (Password != ConfirmPassword)
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdNotMatch);
                return false;
            }

            try
            {
                IUserServiceChannel userService = AgentConsoleController.Instance.UserService;
                // The name check ignores case, so "Admin" clashes with an existing "admin". The
                // list is fetched from the agent on each call.
                if (userService.GetUserList().Any(u => string.Equals(u.name, UserName, StringComparison.OrdinalIgnoreCase)))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Customer_Exist);
                    return false;
                }
                // Runs after the duplicate check, so a taken name is reported even when the
                // password would also fail.
                if (!userService.CheckPasswordPolicy(UserName, Password))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdPolicyNotMatch);
                    return false;
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
                return false;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return false;
            }
            return true;
        }

        public bool SaveUser()
        {
            try
            {
                // Only a new user gets a password, its change date and the reset flag. An edited
                // user is sent with these fields as they were loaded.
                if (isNew)
                {
                    user.password = Password;
                    user.passwordModifyDate = DateTime.Now;
                    user.isRequirePasswordReset = true;
                }
                // Returns the service's own result, which may be false without any exception.
                return AgentConsoleController.Instance.UserService.SaveUser(user);
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
                return false;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return false;
            }
        }

        public bool IsCurrentUserNew()
        {
            // Asks the user service directly; this dialog's user entity plays no part.
            return AgentConsoleController.Instance.UserService.IsUserNew();
        }
    }
}
