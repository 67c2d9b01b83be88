/*
 * Runs one full scheduled backup end to end against the local database server. It builds a small
 * company database and its entry in the common database with direct SQL, imports the system backup
 * task, and points the backup configuration at a fresh share folder. It then registers the server
 * connection through the company service and schedules a daily full backup a few seconds ahead.
 * The test polls the backup history until the run is recorded, checks the statuses, path and file
 * against that record, then changes data and restores from the recorded backup. The finally block
 * turns the backup strategy off, restores the custom system flag, reloads the licence and deletes
 * the connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class BackupRunTests
    {
        /// <summary>
        /// The company database that the backup and the restore work on.
        /// </summary>
        public const string CompanyDb = "SBOBACKUP8";
        private readonly AgentHost agent;
        public BackupRunTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// Builds a connection string to the local server. With pooling off, a closed connection
        /// really closes instead of waiting in a pool. Enlist=false keeps it out of any ambient
        /// transaction.
        /// </summary>
        private static string Db(string name) { return "Server=127.0.0.1;Database=" + name + ";User ID=sa;Password=Stand1n!;Pooling=false;Enlist=false"; }

        /// <summary>The database backup system task (GUID 0000000001) as content delivers it, signed as the studio signs task files.</summary>
        internal static void ImportBackupTask(string folder)
        {
            XmlDocument doc = new XmlDocument();
            // The task has no steps and no recurrence. Its GUID 0000000001 also names the file
            // written below.
            doc.LoadXml("<Definition schema-version=\"2.0\"><Tasks><Task><General><Name>Database Backup</Name><GUID>0000000001</GUID><Category>System</Category>"
                + "<Version>1</Version><Status>New</Status><Priority>Medium</Priority><Description>Database Backup</Description></General>"
                + "<Validity><DbTypes><DbType>*</DbType></DbTypes><RSPVersion><Version From=\"*\" To=\"*\"/></RSPVersion><InstallationTypes B1OnDemand=\"1\" B1OnPremise=\"1\"/></Validity>"
                + "<Parameters/><Schedule RecurrenceType=\"None\" RecurrenceUnit=\"1\" StartTime=\"2026-01-01T00:00:00\" RangeStart=\"2026-01-01T00:00:00\" RangeEnd=\"2099-01-01T00:00:00\"/>"
                + "<Steps/></Task></Tasks></Definition>");
            // The checksum is computed over the root element alone and placed before it as a
            // processing instruction, so the instruction is not part of the text it covers.
            doc.InsertBefore(doc.CreateProcessingInstruction("checksum", TaskValidator.Current.GenerateChecksum(doc.DocumentElement.OuterXml)), doc.DocumentElement);
            // Inserted before FirstChild, which is now the checksum instruction, so the XML
            // declaration ends up first in the file as XML requires.
            doc.InsertBefore(doc.CreateXmlDeclaration("1.0", "utf-8", null), doc.FirstChild);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "0000000001.xml");
            doc.Save(file);
            ITaskService tasks = AgentHost.Channel<ITaskService>("TaskService");
            // The service opens the file by its full path, so the agent must be able to read this
            // same path.
            Assert.True(tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
        }

        /// <summary>
        /// A company's daily full backup is scheduled through the backup service, fires from the
        /// backup thread pool, runs the database backup task (consistency check, backup into the
        /// mapped share, validity check) and is kept in the backup history; the company database is
        /// then restored from the recorded backup file.
        /// </summary>
        [Fact]
        public void ScheduledFullBackupIsWrittenRecordedAndRestored()
        {
            // The company database: its items, version, company details and the folders of its attachments.
            string attachments = Path.Combine(AgentHost.Work, "backup-attachments");
            // One file in the attachment folder. The folder's path is stored in OADP.AttachPath
            // below.
            Directory.CreateDirectory(attachments);
            File.WriteAllText(Path.Combine(attachments, "offer.txt"), "offer 4711");
            // Each table is dropped and created again, so every run starts from the single item A1
            // with 5 on hand, which the final restore check expects.
            foreach (string sql in new[]
            {
                "DROP TABLE IF EXISTS OITM", "CREATE TABLE OITM (ItemCode nvarchar(20) NOT NULL, OnHand int NOT NULL)", "INSERT INTO OITM VALUES (N'A1', 5)",
                "DROP TABLE IF EXISTS OADM", "CREATE TABLE OADM (CompnyName nvarchar(100) NULL, CompnyAddr nvarchar(254) NULL, ExcelPath nvarchar(254) NULL, XMLPath nvarchar(254) NULL)",
                "INSERT INTO OADM (CompnyName, CompnyAddr) VALUES (N'Backup Company', N'Loopback 8')",
                "DROP TABLE IF EXISTS CINF", "CREATE TABLE CINF (Version nvarchar(20) NULL)", "INSERT INTO CINF VALUES (N'1000190')",
                "DROP TABLE IF EXISTS OADP", "CREATE TABLE OADP (WordPath nvarchar(254) NULL, BitmapPath nvarchar(254) NULL, AttachPath nvarchar(254) NULL, ExtPath nvarchar(254) NULL)",
            })
                AgentHost.Execute(Db(CompanyDb), sql);
            AgentHost.Execute(Db(CompanyDb), "INSERT INTO OADP (AttachPath) VALUES (@path)", new SqlParameter("@path", attachments));
            string common = Db("SBO-COMMON");
            // SRGC is created only when missing. The delete before the insert keeps exactly one
            // row for this company across reruns.
            if (AgentHost.Scalar(common, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'SRGC'").ToString() == "0")
                AgentHost.Execute(common, "CREATE TABLE SRGC (dbName nvarchar(100) NOT NULL, cmpName nvarchar(100) NULL, versStr nvarchar(20) NULL)");
            AgentHost.Execute(common, "DELETE FROM SRGC WHERE dbName = @db", new SqlParameter("@db", CompanyDb));
            AgentHost.Execute(common, "INSERT INTO SRGC (dbName, cmpName, versStr) VALUES (@db, N'Backup Company', N'1000190')", new SqlParameter("@db", CompanyDb));
            // Defines TmSp_RefreshCompanyList as a function that does nothing and returns void, so
            // a call to it succeeds without changing data.
            AgentHost.Execute(common, "CREATE OR REPLACE FUNCTION TmSp_RefreshCompanyList() RETURNS void LANGUAGE sql AS 'SELECT NULL::void'");
            ImportBackupTask(Path.Combine(AgentHost.Work, "backup-tasks"));

            // The share is emptied on every run, so any backup file in it comes from this run.
            string share = Path.Combine(AgentHost.Work, "backup-share");
            if (Directory.Exists(share)) Directory.Delete(share, true);
            Directory.CreateDirectory(share);
            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            DatabaseBackupConfig backupConfig = config.GetDatabaseBackupConfig();
            backupConfig.BackupPath = share;
            // The drive letter and account under which the share is mapped; the net use line
            // masked by ReplacePassword in the rule tests carries them.
            backupConfig.BackupDrive = "Z";
            backupConfig.UserName = "backup";
            backupConfig.Password = "Stand1n!";
            // Turned off again in the finally block.
            backupConfig.EnableMSSQLBackupStrategy = true;
            config.SetDatabaseBackupConfig(backupConfig);
            // The system the agent serves, given in its configuration instead of a licence file.
            B1ServerConfig system = config.GetB1ServerConfig();
            // Remembered so the finally block can put the flag back.
            bool customSystem = system.UseCustomSystemID;
            system.UseCustomSystemID = true;
            system.SystemNumber = "000000000312345678";
            system.InstallationNumber = "0020123456";
            system.HardwareKey = "T8000000001";
            config.SetB1ServerConfig(system);
            IGeneralSerivce general = AgentHost.Channel<IGeneralSerivce>("GeneralSerivce");
            // Reloads the agent-level licence so the numbers just set take effect.
            general.ReloadAgentLevelLicense();

            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            B1ConnectionEntity connection = companies.DetectB1InstancesByB1Connection(DbServerType.MSSQL, "127.0.0.1,1433", "", false, "sa", "Stand1n!", "", "");
            companies.SaveConnection(connection);
            // Single fails if a connection from another test is still saved.
            connection = companies.GetAllB1Connections().Single();
            try
            {
                CompanyEntity company = companies.GetAllCompanies().Single(c => c.DbName == CompanyDb);
                company.DBCCEnable = true;
                company.ValidateEnable = true;
                company.FullBackupEnable = true;
                company.FullBackup = StrategyType.Daily;
                // Four seconds ahead, written as HH:mm:ss. The daily schedule then fires shortly
                // after the strategy is saved.
                DateTime at = DateTime.Now.AddSeconds(4);
                company.FullBackupTime = new BackupDate { TimeString = at.ToString("HH:mm:ss") };
                IBackupRestoreService backups = AgentHost.Channel<IBackupRestoreService>("BackupRestoreService");
                Assert.True(backups.UpdateCompanyDBBackupStrategy(company));

                // The address form under which the history is kept; it is the key for the count
                // and the page queries.
                string server = connection.GetFullAddress(true);
                // Polls up to 120 times, 500 ms apart, so the backup has about 60 seconds to be
                // recorded. The loop stops at the first nonzero count.
                for (int i = 0; i < 120 && backups.GetBackupHistoryCountByServerDatabaseDate(server, CompanyDb, true) == 0; i++)
                    System.Threading.Thread.Sleep(500);
                // Page size 10, page 1, sorted by Time. Single fails if the history holds no
                // record or more than one.
                BackupStatisticEntity history = backups.GetPagedBackupHistoriesByServerDatabaseDate(10, 1, "Time", false, server, CompanyDb, true).Single();
                Assert.Equal(BackupType.Full, history.BackupType);
                Assert.Equal(ActionType.Schedule, history.ActionType);
                Assert.Equal(ActionResultStatus.Success, history.DBCCStatus);
                Assert.Equal(ActionResultStatus.Success, history.DBBackupStatus);
                Assert.Equal(ActionResultStatus.Success, history.ValidityStatus);
                // The backup went into the share, in a folder per server, common database and company,
                // and the history links it to the server's backup set.
                Assert.StartsWith(Path.Combine(share, connection.Address, "SBO-COMMON", CompanyDb, "Full_" + CompanyDb + "_"), history.Path, StringComparison.OrdinalIgnoreCase);
                Assert.True(File.Exists(history.Path));
                // The recorded size must match the real file on disk.
                Assert.Equal(new FileInfo(history.Path).Length, history.FileSize);
                Assert.True(history.BackupSetId > 0);
                Assert.True(history.LastLSN > 0);

                // Restore: the company goes back to the state of the backup.
                AgentHost.Execute(Db(CompanyDb), "UPDATE OITM SET OnHand = 0; INSERT INTO OITM VALUES (N'B2', 7)");
                B1ConnectionEntity live = AgentController.Current.GetB1ConnectionEntityByCompany(company);
                using (DataAccesser dao = DataAccesserFactory.CreateSystemDataAccesser(live))
                {
                    // Single checks that the server knows exactly one latest full backup, and that
                    // it is the backup set the history recorded.
                    IList<BackupInfo> latest = DatabaseManagerFactory.CurrentByConnection(live).GetLatestFullBackupInfo(dao, CompanyDb);
                    Assert.Equal(history.BackupSetId, latest.Single().BackupSetID);
                    // Combines the file path from the history with the type, position and set ID
                    // the server reported.
                    BackupInfo info = new BackupInfo { BackupFilePath = history.Path, BackupType = latest[0].BackupType, Position = latest[0].Position, BackupSetID = latest[0].BackupSetID };
                    Assert.True(DatabaseManagerFactory.CurrentByConnection(live).RestoreDatabase(dao, CompanyDb, info, true));
                }
                // Only "A1:5" remains: B2 is gone and A1's quantity is back to 5.
                Assert.Equal("A1:5", AgentHost.Scalar(Db(CompanyDb), "SELECT STRING_AGG(ItemCode + ':' + CAST(OnHand AS nvarchar(10)), ',') FROM OITM"));
            }
            finally
            {
                backupConfig.EnableMSSQLBackupStrategy = false;
                config.SetDatabaseBackupConfig(backupConfig);
                system.UseCustomSystemID = customSystem;
                config.SetB1ServerConfig(system);
                // Reloads the licence after the system flag has been restored, as in the setup.
                general.ReloadAgentLevelLicense();
                companies.DeleteB1Instances(connection.ID);
            }
        }
    }
}
