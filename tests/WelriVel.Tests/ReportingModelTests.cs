/*
 * Tests of the RSPSrvEntities model. Each opens a context through
 * BELTARIASrvDBFactory.CreateDBContext with the constants from ReportingDatabase. The first test
 * checks only the SQL text that queries generate: each ObjectSet property maps to a dbo table of
 * the same name, and navigation chains join on TaskID and DatabaseServerID. The second calls
 * EnsureCreated first, saves a customer graph in one context, and reads it back through a fresh
 * one.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Xunit;

namespace WelriVel.Tests
{
    public class ReportingModelTests
    {
        private static RSPSrvEntities Open() =>
            BELTARIASrvDBFactory.CreateDBContext(ReportingDatabase.Server, ReportingDatabase.Name, false, ReportingDatabase.User, ReportingDatabase.Password);

        [Fact]
        public void EveryEntitySetAndNavigationResolvesAgainstTheModel()
        {
            using (var ctx = Open())
            {
                // Reflection picks every property typed ObjectSet<T>, e.g. T_RawResult must appear
                // in its SQL as [dbo].[T_RawResult].
                foreach (var set in typeof(RSPSrvEntities).GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>)))
                    Assert.Contains("[dbo].[" + set.Name + "]", ((ObjectQuery)set.GetValue(ctx)).ToTraceString());

                // The query is never executed; ToTraceString only shows that both navigation
                // chains become joins on the expected key columns.
                var byCustomer = ctx.T_RawResult.Where(r => r.S_TaskMasterData.S_CustomerMasterData.CustomerName == "c" && r.S_DatabaseMasterData.S_DatabaseServerMasterData.CustomerID > 0);
                var sql = ((ObjectQuery)byCustomer).ToTraceString();
                Assert.Contains("[TaskID]", sql);
                Assert.Contains("[DatabaseServerID]", sql);
            }
        }

        [Fact]
        public void ResultGraphIsStoredAndReadBack()
        {
            ReportingDatabase.EnsureCreated();
            // "SN" plus 10 hex digits gives a 12-character system number that is unique to this
            // run.
            string systemNumber = "SN" + Guid.NewGuid().ToString("N").Substring(0, 10);
            int resultId;
            using (var ctx = Open())
            {
                var customer = new S_CustomerMasterData { SystemNumber = systemNumber, CustomerName = "Customer", InstallationNumber = "0020", UpdateOn = DateTime.Now, UpdateBy = "test", B1Version = "9.3", RSPVersion = "3.0", SDKVersion = "9.3" };
                var server = new S_DatabaseServerMasterData { S_CustomerMasterData = customer, DatabaseType = "MSSQL", Version = "2019", Language = "en", MemoryAllocated = "1", Collation = "SQL_Latin1", DefaultIndexFillFactor = "0", MinimumServerMemory = "0", MaximumServerMemory = "1" };
                var database = new S_DatabaseMasterData { S_DatabaseServerMasterData = server, DatabaseName = "SBODEMO", Type = "Company", Version = "930", SystemType = "x", DataFileSize = "1", LogFileSize = "1", RecoveryModel = "SIMPLE", Parametrization = "SIMPLE", Collation = "SQL_Latin1", BackupCount = "0" };
                var task = new S_TaskMasterData { S_CustomerMasterData = customer, TaskGUID = Guid.NewGuid().ToString(), Version = "1", Priority = "High", Category = "SSR", TaskName = "System Status Report" };
                var raw = new T_RawResult { S_TaskMasterData = task, S_DatabaseMasterData = database, Timestamp = DateTime.Now, RSPVersion = "3.0", ResultStatus = "Success", XmlData = "<Task />", BinaryData = new byte[] { 1, 2, 3 } };
                database.S_Addon.Add(new S_Addon { Timestamp = DateTime.Now, AddonName = "Addon", Namespace = "Vendor", AddonVersion = "1.0" });
                // Only the customer is added; the server, database, addon, task and raw result are
                // reached through navigation properties and saved with it.
                ctx.AddToS_CustomerMasterData(customer);
                ctx.SaveChanges();
                // The generated keys are read after SaveChanges, which is when they are filled in.
                resultId = raw.ID;
                Assert.True(resultId > 0 && database.ID > 0);
            }
            // A second context makes the read come from the database, not from objects the first
            // context still tracks.
            using (var ctx = Open())
            {
                // Include eager-loads both navigation paths, so the assertions below read loaded
                // data.
                var raw = ctx.T_RawResult.Include("S_TaskMasterData.S_CustomerMasterData").Include("S_DatabaseMasterData.S_Addon").Single(r => r.ID == resultId);
                Assert.Equal(systemNumber, raw.S_TaskMasterData.S_CustomerMasterData.SystemNumber);
                Assert.Equal("Addon", raw.S_DatabaseMasterData.S_Addon.Single().AddonName);
                Assert.Equal(new byte[] { 1, 2, 3 }, raw.BinaryData);
                // The task and the server were both linked to the same customer object, so the
                // server found through DatabaseServerID must carry the task's CustomerID.
                Assert.Equal(raw.S_TaskMasterData.CustomerID, ctx.S_DatabaseServerMasterData.Single(s => s.ID == raw.S_DatabaseMasterData.DatabaseServerID).CustomerID);
            }
        }
    }
}
