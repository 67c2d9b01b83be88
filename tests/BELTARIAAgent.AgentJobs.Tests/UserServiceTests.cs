/*
 * Exercises the user service through its channel. One test adds a user, logs on, promotes the user
 * to Admin and sees the role change within the session. It then changes the password, logs off,
 * logs the harness back on and deletes the user. The other test checks the password policy and the
 * refusal of a password from history. It also checks lock-out after five failed log-ons, the error
 * for an unknown user, and the error-code helper the checks use.
 */
using System.Linq;
using System.ServiceModel;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Services.Faults;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class UserServiceTests
    {
        private readonly AgentHost agent;
        public UserServiceTests(AgentHost agent) { this.agent = agent; }

        private static UserEntity NewUser(string name, string password)
        {
            // Every user made here is an active member of the User group, with an e-mail address
            // built from its name.
            return new UserEntity { Name = name, Password = password, GroupName = GroupName.User, Email = name + "@example.org", IsUserLock = IsUserLock.Active };
        }

        [Fact]
        public void UserIsAddedLogsOnIsEditedChangesPasswordLogsOffAndIsDeleted()
        {
            IUserService users = AgentHost.Channel<IUserService>("UserService");
            Assert.True(users.SaveUser(NewUser("jobs.user", "Start1234")));

            Assert.True(users.LogOn("jobs.user", "Start1234", ClientType.Console));
            Assert.Equal("jobs.user", users.GetCurrentUser());
            // The role is returned as the group name, "User" for a new account.
            Assert.Equal("User", users.GetCurrentUserRole());
            Assert.Contains(users.GetLogonHistory(), h => h.UserName == "jobs.user");

            UserEntity user = users.GetUserList().Single(u => u.Name == "jobs.user");
            user.GroupName = GroupName.Admin;
            Assert.True(users.SaveUser(user));
            // Saving the user as Admin changes the role of the session already logged on, with no
            // new log-on.
            Assert.Equal("Admin", users.GetCurrentUserRole());

            Assert.True(users.ChangePasswordAgainstRSP("jobs.user", "Start1234", "Second5678"));
            Assert.True(users.CheckUserPassword("jobs.user", "Second5678"));
            Assert.True(users.LogOff("jobs.user", ClientType.Console));
            // After log-off the current user is reported as "System". AgentHost.LogOn is called
            // next so the following calls run logged on again.
            Assert.Equal("System", users.GetCurrentUser());
            AgentHost.LogOn();

            Assert.True(users.DeleteUser("jobs.user"));
            Assert.DoesNotContain(users.GetUserList(), u => u.Name == "jobs.user");
        }

        [Fact]
        public void PasswordRulesLockoutAndHistory()
        {
            IUserService users = AgentHost.Channel<IUserService>("UserService");
            // 8 to 150 characters with a lower-case and an upper-case letter and a digit.
            Assert.False(users.CheckPasswordPolicy("x", "Ab1defg"));
            // "abcdefg1" has no upper-case letter.
            Assert.False(users.CheckPasswordPolicy("x", "abcdefg1"));
            // "ABCDEFGh" has no digit. "Abcdefg1" below meets every rule.
            Assert.False(users.CheckPasswordPolicy("x", "ABCDEFGh"));
            Assert.True(users.CheckPasswordPolicy("x", "Abcdefg1"));

            Assert.True(users.SaveUser(NewUser("jobs.lock", "Start1234")));
            // A password used before is refused, as is one breaking the rules.
            Assert.Equal(ErrorCode.ChangePassword_InHistory, Code(() => users.ChangePasswordAgainstRSP("jobs.lock", "Start1234", "Start1234")));
            Assert.Equal(ErrorCode.ChangePassword_NotMatchPasswordPolicy, Code(() => users.ChangePasswordAgainstRSP("jobs.lock", "Start1234", "short")));

            // Config/…Users.config: 5 failed log-ons lock the account; the right password is then refused too.
            for (int i = 1; i < 5; i++)
                Assert.Equal(ErrorCode.Logon_InvalidUserOrPwd, Code(() => users.LogOn("jobs.lock", "Wrong1234", ClientType.Console)));
            Assert.Equal(ErrorCode.Logon_AccountLocked, Code(() => users.LogOn("jobs.lock", "Wrong1234", ClientType.Console)));
            Assert.Equal(ErrorCode.Logon_AccountLocked, Code(() => users.LogOn("jobs.lock", "Start1234", ClientType.Console)));
            // The lock stays on the stored user as Disabled, not only for the session.
            Assert.Equal(IsUserLock.Disabled, users.GetUserList().Single(u => u.Name == "jobs.lock").IsUserLock);
            Assert.Equal(ErrorCode.Logon_UnknownUser, Code(() => users.LogOn("nobody", "Start1234", ClientType.Console)));
            // This is clean-up only; its result is not asserted.
            users.DeleteUser("jobs.lock");
        }

        /// <summary>
        /// Runs the call and requires a FaultException&lt;RSPFault&gt; of exactly that type. Any
        /// other exception, or none, fails the test. The fault's numeric error code is returned for
        /// comparison with ErrorCode constants.
        /// </summary>
        internal static int Code(System.Action call)
        {
            FaultException<RSPFault> fault = Assert.Throws<FaultException<RSPFault>>(call);
            return fault.Detail.ErrorCode;
        }
    }
}
