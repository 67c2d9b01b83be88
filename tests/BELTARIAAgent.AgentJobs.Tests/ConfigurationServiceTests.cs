/*
 * For each configuration group, reads the current settings through the configuration service,
 * changes one field and saves it. It then checks the value both by reading it back and in that
 * group's file under the agent's config folder. The two groups kept in the agent database are only
 * read and written back unchanged.
 */
using System;
using System.IO;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class ConfigurationServiceTests
    {
        private readonly AgentHost agent;
        public ConfigurationServiceTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// Looks for the exact text value="..." in the file. It matches only values written as a
        /// value attribute, and only values that need no XML escaping.
        /// </summary>
        private void Saved(string file, string value)
        {
            // The file is read fresh each time, so the check shows what Set wrote to disk, not
            // what Get returns from memory.
            Assert.Contains("value=\"" + value + "\"", File.ReadAllText(Path.Combine(agent.ConfigFolder, file)));
        }

        [Fact]
        public void EachConfigurationGroupIsReadAndSavedToItsFile()
        {
            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");

            GeneralConfig general = config.GetGeneralConfig();
            general.SharedFolder = "/tmp/jobs-shared";
            config.SetGeneralConfig(general);
            Assert.Equal("/tmp/jobs-shared", config.GetGeneralConfig().SharedFolder);
            // Each group has its own file. Most names start "RSP.Agent", but the last-record file
            // starts "BELTARIA.Agent".
            Saved("RSP.Agent.Service.Config.General.config", "/tmp/jobs-shared");

            B1ServerConfig server = config.GetB1ServerConfig();
            server.InstallationNumber = "0020123456";
            config.SetB1ServerConfig(server);
            Assert.Equal("0020123456", config.GetB1ServerConfig().InstallationNumber);
            Saved("RSP.Agent.Service.Config.B1Server.config", "0020123456");

            DatabaseBackupConfig backup = config.GetDatabaseBackupConfig();
            backup.BackupPath = "/tmp/jobs-backup";
            config.SetDatabaseBackupConfig(backup);
            Assert.Equal("/tmp/jobs-backup", config.GetDatabaseBackupConfig().BackupPath);
            Saved("RSP.Agent.Service.Config.DatabaseBackup.config", "/tmp/jobs-backup");

            ApprovalConfig approval = config.GetApprovalConfig();
            approval.Recipients = new System.Collections.Generic.List<string> { "approver@example.org" };
            config.SetApprovalConfig(approval);
            Assert.Equal(new[] { "approver@example.org" }, config.GetApprovalConfig().Recipients);
            // Recipients form a list, so the file is searched for the address itself, not for a
            // value attribute.
            Assert.Contains("approver@example.org", File.ReadAllText(Path.Combine(agent.ConfigFolder, "RSP.Agent.Service.Config.Approval.config")));

            LastRecordConfig record = config.GetLastRecordConfig();
            record.CurrentLogonUserName = "jobs.last";
            config.SetLastRecordConfig(record);
            Assert.Equal("jobs.last", config.GetLastRecordConfig().CurrentLogonUserName);
            Saved("BELTARIA.Agent.Service.Record.config", "jobs.last");

            DbConnectionConfig db = config.GetDatabaseConnectionConfig();
            // The agent's own database sits on the local server, the same one the other tests
            // reach directly.
            Assert.Equal("127.0.0.1", db.Server);
            db.SslHostName = "jobs.host";
            config.SetDatabaseConnectionConfig(db);
            Assert.Equal("jobs.host", config.GetDatabaseConnectionConfig().SslHostName);
            Saved("RSP.Agent.Common.System.config", "jobs.host");

            ChannelConfig channels = config.GetChannelConfig();
            channels.DirectoryChannel.OutputPath = "/tmp/jobs-out";
            config.SetChannelConfig(channels);
            Assert.Equal("/tmp/jobs-out", config.GetChannelConfig().DirectoryChannel.OutputPath);
            Assert.Contains("/tmp/jobs-out", File.ReadAllText(Path.Combine(agent.ConfigFolder, "RSP.Agent.Service.Config.Channels.config")));

            DownloadConfig download = config.GetDownloadConfig();
            download.DownloadUser = "jobs.download";
            download.MaximumDirectorySize = 2048;
            config.SetDownloadConfig(download);
            Assert.Equal("jobs.download", config.GetDownloadConfig().DownloadUser);
            // Only the directory size is checked in the file; the download user is checked only by
            // reading it back.
            Saved("RSP.Agent.Service.Config.Download.config", "2048");

            UploadConfig upload = config.GetUploadConfig();
            upload.ChunkSize = 65536;
            config.SetUploadConfig(upload);
            Assert.Equal(65536, config.GetUploadConfig().ChunkSize);
            Saved("RSP.Agent.Service.Config.Upload.config", "65536");

            LogonConfig logon = config.GetLogonConfig();
            logon.LogonHistoryCount = 77;
            config.SetLogonConfig(logon);
            // 77u matches the unsigned type of LogonHistoryCount, so Assert.Equal compares values
            // of the same type.
            Assert.Equal(77u, config.GetLogonConfig().LogonHistoryCount);
            Saved("RSP.Agent.Service.Config.Users.config", "77");

            SLDConfig sld = config.GetSLDConfig();
            sld.PublicAccessAddress = "jobs.public";
            config.SetSLDConfig(sld);
            Assert.Equal("jobs.public", config.GetSLDConfig().PublicAccessAddress);
            Saved("RSP.Agent.Service.Config.SLD.config", "jobs.public");

            // Companies and connections are kept in the agent database, not in a file.
            config.SetCompaniesConfig(config.GetCompaniesConfig());
            // Passes as long as writing back what was just read does not throw.
            config.SetB1ConnectionConfig(config.GetB1ConnectionConfig());
        }
    }
}
