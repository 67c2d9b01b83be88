using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.TaskManagement.Models;
using BELTARIA.TaskManagement.ViewModels.Config;
using SeldeRex.Entities;
using System;
using Xunit;

namespace TaskManagement.Tests
{
    /// <summary>
    /// A new task database as the studio schema script makes it: the logon settings the user rules read and
    /// the first user, whose first log-on goes through the password reset. Also the Reporting settings page's
    /// port, which the reporting service reads from its own config file.
    /// </summary>
    [Collection("Servers")]
    public class FirstLogonTests
    {
        public FirstLogonTests(Servers db)
        {
            db.CreateStudioTables();
        }

        [Fact]
        public void NewDatabaseHoldsTheLogonSettingsAndAnAdministratorWithoutPassword()
        {
            using (var settings = new GeneralSettingsProvider())
            {
                // The user rules parse these as they are stored.
                Assert.Equal(3u, uint.Parse(settings.GetFailedLogonLimit()));
                Assert.Equal(30u, uint.Parse(settings.GetPasswordExpiryDays()));
                Assert.Equal(5u, uint.Parse(settings.GetHistoricalPasswordsCount()));
                Assert.True(bool.Parse(settings.GetLockPermanentlyStatus()));
                Assert.Equal(15u, uint.Parse(settings.GetAutoUnlockTime()));
            }

            StudioUserEntity admin;
            using (var users = new StudioUserProvider())
                admin = users.GetUserByName("admin");
            Assert.Equal(GroupName.Admin, admin.GroupName);
            Assert.Equal(IsUserLock.Active, admin.IsUserLock);
            Assert.True(admin.IsRequirePasswordReset);
            // Its password has expired, so the log-on window opens the reset; no password logs on.
            Assert.True((DateTime.Now - admin.PasswordModifyDate).TotalDays > 30);
            Assert.False(new StudioUserManager().CheckUserPassword(admin, ""));
        }

        [Fact]
        public void ReportingPortOfTheSettingsPageIsTheReportingServicesPort()
        {
            new UIReportingConfig { Port = 48950 }.Save();

            StudioReportingConfig service = new ConfigProvider<StudioReportingConfig>().GetConfig();
            Assert.Equal(48950, service.Port);
            Assert.Equal(1, service.SyncResultInterval);
            var page = new UIReportingConfig();
            page.Load();
            Assert.Equal(48950, page.Port);
        }
    }
}
