/*
 * Writes a UserConfig through ConfigProvider and reads it back. It then changes one user, adds
 * another, and writes and reads again, checking that each User survives both passes. GetUser is
 * called with differing letter case, so name lookup ignores case.
 */
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIAAgentCommon.Tests
{
    public class ConfigurationTests
    {
        // UserConfig keeps each user in a property group of RSP.Agent.Service.Config.Users.config.
        [Fact]
        public void UserConfigIsSavedReadChangedAndSavedAgainThroughPropertyGroups()
        {
            ConfigProvider<UserConfig> provider = new ConfigProvider<UserConfig>();
            UserConfig config = new UserConfig();
            config.Users = new List<User>
            {
                new User { GroupName = "user1", Name = "admin", Password = "hash", Email = "admin@example.org",
                           HistoricalPasswords = new List<string> { "old1", "old2" }, IsUserLock = IsUserLock.Disabled }
            };
            provider.SetConfig(config);

            UserConfig read = provider.GetConfig();
            User admin = read.GetUser("ADMIN");
            Assert.NotNull(admin);
            Assert.Equal("user1", admin.GroupName);
            Assert.Equal("admin@example.org", admin.Email);
            // HistoricalPasswords comes back as the same values in the same order.
            Assert.Equal(new[] { "old1", "old2" }, admin.HistoricalPasswords);

            admin.Email = "root@example.org";
            read.Users.Add(new User { GroupName = "user2", Name = "guest", Password = "x", HistoricalPasswords = new List<string>() });
            // Saving the object that was read must update admin in place and add guest as a second
            // group.
            provider.SetConfig(read);

            UserConfig reread = provider.GetConfig();
            // Two users after rewriting shows that the saved set replaced the earlier one instead
            // of being appended, which would have repeated admin.
            Assert.Equal(2, reread.Users.Count);
            Assert.Equal("root@example.org", reread.GetUser("admin").Email);
            Assert.Equal("user2", reread.GetUser("guest").GroupName);
        }
    }
}
