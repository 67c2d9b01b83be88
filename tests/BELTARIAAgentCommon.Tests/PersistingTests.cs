/*
 * Exercises the persisting layer against a live SQL Server: each test first makes sure its table
 * exists, then drives a provider through a full round trip. Channel rows are written inside one
 * PersistTransaction, then read, updated, paged, counted and deleted through a second provider
 * with no transaction. Rows with TaskID 4711 are cleared first, so the later counts always start
 * from zero. System properties use a fresh name on each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using Xunit;

namespace BELTARIAAgentCommon.Tests
{
    public class PersistingTests
    {
        /// <summary>
        /// The OBJECT_ID guard creates the table only when it is missing, so the script can run on
        /// every test run.
        /// </summary>
        private const string ChannelTable =
            "IF OBJECT_ID(N'[Channel]') IS NULL CREATE TABLE [Channel] ([ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [TaskID] int NOT NULL, " +
            "[SystemNumber] nvarchar(50) NULL, [Type] int NOT NULL, [Level] int NOT NULL, [Enabled] int NOT NULL, [Destinations] nvarchar(max) NULL)";

        private const string SystemPropertyTable =
            "IF OBJECT_ID(N'[SystemProperty]', N'U') IS NULL CREATE TABLE [SystemProperty] ([ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY, " +
            "[PropertyName] nvarchar(255) NULL, [PropertyValue] nvarchar(max) NULL, [Description] nvarchar(max) NULL)";

        // The system database named in Config/RSP.Agent.Common.System.config is the stand-in.
        [Fact]
        public void EntityProviderInsertsUpdatesGetsPagesCountsAndDeletesInATransaction()
        {
            SqlServerStandIn.EnsureRunning();
            using (DataAccesser accesser = DataAccesserFactory.CreateRSPDataAccesser())
            {
                accesser.ExecuteNonQueryScript(ChannelTable);
                // Clears rows left by an earlier run; without this, the counts of 3 and 2 asserted
                // below would fail.
                accesser.ExecuteNonQueryScript("DELETE FROM [Channel] WHERE [TaskID] = 4711");
            }

            using (PersistTransaction transaction = new PersistTransaction())
            using (EntityProvider<TaskChannelEntity> provider = new EntityProvider<TaskChannelEntity>(transaction))
            {
                // The provider shares this transaction, so its three saves are committed together
                // or not at all.
                transaction.StartTransaction();
                for (int i = 0; i < 3; i++)
                {
                    TaskChannelEntity channel = new TaskChannelEntity
                    {
                        TaskID = 4711, SystemNumber = "SYS" + i, Type = ChannelType.Email, Level = ChannelLevelType.Custom,
                        Enabled = i != 1, Destinations = new List<string> { "a@example.org", "b'c@example.org" }
                    };
                    Assert.True(provider.Save(channel));
                    // Save fills in the identity value the database assigns to a new row.
                    Assert.True(channel.ID > 0);
                }
                transaction.CommitTransaction();
            }

            using (EntityProvider<TaskChannelEntity> provider = new EntityProvider<TaskChannelEntity>())
            {
                List<TaskChannelEntity> all = provider.GetEntities("WHERE \"TaskID\" = 4711");
                Assert.Equal(3, all.Count);
                TaskChannelEntity second = all.Find(c => c.SystemNumber == "SYS1");
                Assert.False(second.Enabled);
                // The destination list, including the address with an apostrophe, must come back
                // unchanged.
                Assert.Equal(new[] { "a@example.org", "b'c@example.org" }, second.Destinations);
                Assert.False(second.IsNew);

                second.Enabled = true;
                second.SystemNumber = "*";
                // GetDirtyFields returns the names of the changed properties joined by commas;
                // they are sorted here because their order is not asserted.
                Assert.Equal(new[] { "Enabled", "SystemNumber" }, second.GetDirtyFields().Split(',').OrderBy(f => f));
                Assert.True(provider.Save(second));
                TaskChannelEntity reread = provider.GetEntity(second.ID);
                Assert.True(reread.Enabled);
                Assert.Equal("*", reread.SystemNumber);
                Assert.Equal(ChannelLevelType.Custom, reread.Level);

                // After SYS1 was renamed to "*", sorting by SystemNumber gives *, SYS0, SYS2, so
                // the second page of two holds only SYS2.
                List<TaskChannelEntity> page = provider.GetEntities(2, 2, "WHERE \"TaskID\" = 4711", "SystemNumber", true);
                Assert.Single(page);
                Assert.Equal("SYS2", page[0].SystemNumber);
                // The count takes only the filter and ignores paging, so all three rows are
                // counted.
                Assert.Equal(3, provider.GetEntityCount("WHERE \"TaskID\" = 4711"));

                Assert.True(provider.Delete(reread));
                Assert.Equal(2, provider.GetEntityCount("WHERE \"TaskID\" = 4711"));
            }
        }

        [Fact]
        public void SetSystemPropertyWithForceInsertCreatesAMissingProperty()
        {
            SqlServerStandIn.EnsureRunning();
            using (DataAccesser accesser = DataAccesserFactory.CreateRSPDataAccesser())
            {
                accesser.ExecuteNonQueryScript(SystemPropertyTable);
            }

            // A unique name keeps this property apart from those of other runs on the same
            // database.
            string name = "test.forced." + Guid.NewGuid().ToString("N");
            using (SystemPropertyProvider provider = new SystemPropertyProvider())
            {
                // With the third argument true, the property is inserted even though it does not
                // exist yet.
                Assert.True(provider.SetSystemProperty(name, "on", true));
                Assert.Equal("on", provider.GetSystemProperty(name));
                Assert.True(provider.DeleteSystemProperty(name));
            }
        }
    }
}
