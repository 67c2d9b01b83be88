using BELTARIA.Agent.Common.Persisting;
using BELTARIA.TaskManagement.Models;
using SeldeRex.Entities;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The login window's user name and password; the logon rules themselves are the user
    /// manager's.
    /// </summary>
    public class RSPLoginViewModel : ViewModelBase
    {
        private string userName;

        public string UserName
        {
            get { return userName; }
            set { Set(ref userName, value, "UserName"); }
        }

        public string Password { get; set; }

        /// <summary>
        /// Logs on through the user manager, which records the attempt in the logon history. A
        /// failed logon that left the account locked reads as UserLocked.
        /// </summary>
        public LoginResult Logon(string userName, string password)
        {
            UserName = userName;
            if (new StudioUserManager().Logon(userName, password))
                return LoginResult.Success;

            using (StudioUserProvider provider = new StudioUserProvider())
            {
                StudioUserEntity user = provider.GetUserByName(userName);
                if (user != null && user.IsUserLock == IsUserLock.Disabled)
                    return LoginResult.UserLocked;
            }
            return LoginResult.Fail;
        }
    }
}
