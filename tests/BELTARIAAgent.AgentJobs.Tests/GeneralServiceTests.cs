/*
 * Checks the general service against the running agent. The ping returns the version, and the
 * licence file named in the server settings yields system and installation numbers after a reload.
 * An SMTP connection test against a local server on port 48825 delivers one message and records
 * success, while a send to the unused port 48826 fails. The partner-channel test accepts the right
 * WebDAV account and refuses a wrong password. Every setting is changed through the configuration
 * service, and none is restored afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class GeneralServiceTests
    {
        private readonly AgentHost agent;
        public GeneralServiceTests(AgentHost agent) { this.agent = agent; }

        [Fact]
        public void StatusLicenceDataAndConnectionTestsOfSmtpAndWebDav()
        {
            IGeneralSerivce general = AgentHost.Channel<IGeneralSerivce>("GeneralSerivce");
            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            Assert.Equal(Utility.VersionNumber, general.PingRSPService());

            // The agent-level system number comes from the B1 licence file named in the settings.
            string licence = Path.Combine(AgentHost.Work, "agentjobs-licence.txt");
            // The expected numbers below are the SYSTEM-NR and INSTNO values written here.
            File.WriteAllText(licence, "SYSTEM-NR=0000012345\r\nINSTNO=0020999999\r\nHARDWARE-KEY=K1234567890\r\n");
            B1ServerConfig server = config.GetB1ServerConfig();
            // With UseCustomSystemID off, the test expects the numbers to be read from
            // LicenseFilePath.
            server.UseCustomSystemID = false;
            server.LicenseFilePath = licence;
            config.SetB1ServerConfig(server);
            // Saving the settings alone is not what the assertions rely on; the reload has to come
            // after SetB1ServerConfig so the new file is read.
            general.ReloadAgentLevelLicense();
            Assert.Equal("0000012345", general.GetAgentLevelSystemNumber());
            Assert.Equal("0020999999", general.GetAgentLevelInstallationNumber());

            // SMTP: the stand-in stores what it accepts; the test result becomes the SMTP connection status.
            string mailbox = Path.Combine(AgentHost.Work, "agentjobs-mail");
            AgentHost.Run("bash", "stubs/smtp/start.sh 48825 " + mailbox);
            // Counting the maildir's "new" folder first means the check below only needs one more
            // message, whatever earlier runs left there.
            int before = Directory.GetFiles(Path.Combine(mailbox, "new")).Length;
            ChannelConfig channels = config.GetChannelConfig();
            channels.EmailChannel.SmtpServer = "127.0.0.1";
            channels.EmailChannel.SmtpPort = 48825;
            // An empty user name with security level None means the local server is reached
            // without log-in or TLS.
            channels.EmailChannel.SmtpUserName = "";
            channels.EmailChannel.SecurityLevel = SmtpSecurityLevel.None;
            channels.EmailChannel.SmtpAuthType = SmtpAuthenticationType.Basic;
            channels.EmailChannel.AgentEmail = "agent@example.org";
            channels.EmailChannel.Recipients = new List<string> { "admin@example.org" };
            config.SetChannelConfig(channels);
            general.TestSMTPServiceConnection();
            // The result of TestSMTPServiceConnection is not returned; it is read back as the last
            // SMTP connection status.
            Assert.Equal(ConnectionStatus.Successful, general.GetCurrentConnectionStatus().LastSmtpConnectionStatus);
            Assert.Equal(before + 1, Directory.GetFiles(Path.Combine(mailbox, "new")).Length);
            // Nothing listens on 48826, so the send must report false rather than throw.
            Assert.False(general.SendTestEmail(new[] { "admin@example.org" }, "agent@example.org", "127.0.0.1", 48826, "", "", SmtpSecurityLevel.None, "", "", SmtpAuthenticationType.Basic));

            // WebDAV (stubs/webdav): the right account connects, a wrong password does not.
            Assert.True(general.TestConnectionPartnerChannel("http://127.0.0.1:48880/", "webdav", "Stand1n!", ""));
            Assert.False(general.TestConnectionPartnerChannel("http://127.0.0.1:48880/", "webdav", "wrong", ""));
        }
    }
}
