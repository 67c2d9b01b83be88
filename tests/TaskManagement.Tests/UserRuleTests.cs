/*
 * Checks the user rules of StudioUserManager against the user table and the logon history file
 * that the Servers fixture provides. Each test starts with an emptied S_User table and no history
 * file. It seeds users through StudioUserProvider and logons through the XML config provider. It
 * then asks the manager for roles, user lists, password matches and policy verdicts. Tests in the
 * "Servers" collection share one fixture and run one after another, so the reset in the
 * constructor is what keeps them independent.
 */
using BELTARIA.Agent.Common.Entities.Xml;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.TaskManagement.Models;
using SeldeRex.Entities;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using Hash = BELTARIA.Agent.Common.Utilities.Security.Cryptographer.HashCryptographer;

namespace TaskManagement.Tests
{
    /// <summary>
    /// The task management app's user rules through its StudioUserManager. The logon, lockout, expiry
    /// and change/reset paths show their results in JalteVel's message box (a WPF window), so Mono cannot
    /// compile those methods; the rules here are the ones those paths and the management window rest on.
    /// </summary>
    [Collection("Servers")]
    public class UserRuleTests
    {
        private readonly Servers db;

        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test.
        /// Deleting a history file that does not exist does not throw.
        /// </summary>
        public UserRuleTests(Servers db)
        {
            this.db = db;
            db.Execute(Servers.UserDatabase, "DELETE FROM [dbo].[S_User]");
            File.Delete(Path.Combine(db.ConfigFolder, "LogonHistoryList.xml"));
        }

        /// <summary>
        /// Passwords are stored hashed, which is the form CheckUserPassword compares against. A
        /// failed save stops the test here rather than in a later lookup.
        /// </summary>
        private static void AddUser(string name, GroupName group, string password)
        {
            var user = new StudioUserEntity { Name = name, GroupName = group, Password = Hash.Encrypt(password), IsUserLock = IsUserLock.Active };
            using (var provider = new StudioUserProvider())
                Assert.True(provider.SaveUser(user));
        }

        private void LogOn(string userName, DateTime at)
        {
            // When the file is missing, a root-only document is written so that GetConfig on the
            // first logon has a list to read. Each call then reads the whole list, appends one
            // successful logon with the given time and writes the list back.
            var file = Path.Combine(db.ConfigFolder, "LogonHistoryList.xml");
            if (!File.Exists(file))
                new XDocument(new XElement("logonHistoryList")).Save(file);
            var provider = new ConfigProvider<LogonHistoryListEntity>();
            var history = provider.GetConfig();
            history.Items.Add(new LogonHistory { Status = LogonStatus.Success, UserName = userName, CreateTime = at });
            provider.SetConfig(history);
        }

        [Fact]
        public void ConfigurationMenuRoleIsTheStoredGroupOfTheNewestLogon()
        {
            AddUser("admin", GroupName.Admin, "Admin123");
            AddUser("bob", GroupName.User, "Bob12345");
            var manager = new StudioUserManager();

            // bob's logon at -5 minutes is newer than admin's at -10, so bob is the logged-in user
            // and his stored group User is the role.
            LogOn("admin", DateTime.Now.AddMinutes(-10));
            LogOn("bob", DateTime.Now.AddMinutes(-5));
            Assert.Equal("bob", manager.GetLoginUserName());
            Assert.Equal("User", manager.GetLoginUserRole());

            // An entry written later but dated earlier does not become the logged-in user.
            LogOn("admin", DateTime.Now.AddMinutes(-20));
            Assert.Equal("User", manager.GetLoginUserRole());

            // Once the name is set directly, the role comes from admin's stored group.
            manager.UpdateLoggedinUserName("admin");
            Assert.Equal("Admin", manager.GetLoginUserRole());

            // When the newest logon is for a name with no row in S_User, there is no role.
            LogOn("ghost", DateTime.Now);
            Assert.Null(manager.GetLoginUserRole());
        }

        [Fact]
        public void DeletedUserIsGoneAndOthersKeepTheirGroupAndLock()
        {
            AddUser("admin", GroupName.Admin, "Admin123");
            AddUser("bob", GroupName.User, "Bob12345");
            // bob is disabled before admin is deleted, to show that the delete leaves the lock
            // state of other rows untouched.
            using (var provider = new StudioUserProvider())
            {
                var bob = provider.GetUserByName("bob");
                bob.IsUserLock = IsUserLock.Disabled;
                Assert.True(provider.SaveUser(bob));
            }
            var manager = new StudioUserManager();

            manager.DeleteUser("admin");

            var users = manager.GetAllUsers();
            var only = Assert.Single(users);
            Assert.Equal("bob", only.Name);
            // The entity's group is set from an enum, but GetAllUsers returns it as the string
            // "User".
            Assert.Equal("User", only.GroupName);
            Assert.Equal(IsUserLock.Disabled, only.IsUserLock);
        }

        [Fact]
        public void OnlyTheCurrentPasswordOfTheHistoryLogsOn()
        {
            var manager = new StudioUserManager();
            // The stored value holds comma-separated hashes with the current one first. Only that
            // first hash matches, so the older "Old12345" fails, and so does a case variant of the
            // current password.
            var user = new StudioUserEntity { Name = "bob", Password = Hash.Encrypt("New12345") + "," + Hash.Encrypt("Old12345") };

            Assert.True(manager.CheckUserPassword(user, "New12345"));
            Assert.False(manager.CheckUserPassword(user, "Old12345"));
            Assert.False(manager.CheckUserPassword(user, "new12345"));
            Assert.False(manager.CheckUserPassword((StudioUserEntity)null, "New12345"));
        }

        /// <summary>
        /// An accepted password needs at least 8 characters, an upper-case letter, a lower-case
        /// letter and a digit.
        /// </summary>
        [Theory]
        [InlineData("Abcdefg1", true)]
        [InlineData("Abcdef1", false)]     // 7 characters
        [InlineData("abcdefg1", false)]    // no capital
        [InlineData("ABCDEFG1", false)]    // no lower case
        [InlineData("Abcdefgh", false)]    // no digit
        [InlineData("Ab1", false)]
        public void NewPasswordMustMeetThePolicy(string password, bool accepted)
        {
            Assert.Equal(accepted, new StudioUserManager().CheckPasswordPolicy("bob", password));
        }

        [Fact]
        public void PasswordPolicyCapsTheLengthAt150()
        {
            var manager = new StudioUserManager();
            // "Ab1" plus 147 characters is exactly 150 and passes; one more character, 151, is
            // refused.
            Assert.True(manager.CheckPasswordPolicy("bob", "Ab1" + new string('x', 147)));
            Assert.False(manager.CheckPasswordPolicy("bob", "Ab1" + new string('x', 148)));
        }
    }
}
