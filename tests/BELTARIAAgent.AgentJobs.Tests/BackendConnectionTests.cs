using System;
using System.Collections.Generic;
using System.Net;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class BackendConnectionTests
    {
        public const string Backend = "https://localhost:48870";

        private readonly AgentHost agent;
        public BackendConnectionTests(AgentHost agent) { this.agent = agent; }

        [Fact]
        public void BackendConnectionTestPingsTheBackendWithTheGivenUser()
        {
            // The vendor backend stand-in (stubs/supporthub) accepts the user supporthub / Stand1n!.
            AgentHost.Run("bash", "stubs/supporthub/start.sh 48870");
            // (Under Mono the first call on a net.tcp channel made after another, still unused one
            // hangs, so each channel is made right before it is used.)
            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            B1ServerConfig server = config.GetB1ServerConfig();
            bool custom = server.UseCustomSystemID;
            string number = server.SystemNumber;
            try
            {
                // The ping lists the agent's postbox under the agent-level system number.
                server.UseCustomSystemID = true;
                server.SystemNumber = "000000000312340001";
                config.SetB1ServerConfig(server);
                ChannelConfig channels = config.GetChannelConfig();
                channels.SapChannel.Enabled = true;
                channels.SapChannel.AuthType = AuthenticationType.Password;
                channels.SapChannel.URLs_prefix = new List<string> { Backend, Backend };
                config.SetChannelConfig(channels);

                IGeneralSerivce general = AgentHost.Channel<IGeneralSerivce>("GeneralSerivce");
                Assert.True(general.TestConnectionSAPChannel("supporthub", "Stand1n!"));
                Assert.False(general.TestConnectionSAPChannel("supporthub", "wrong"));

                channels.SapChannel.Enabled = false;
                config.SetChannelConfig(channels);
                Assert.False(general.TestConnectionSAPChannel("supporthub", "Stand1n!"));
            }
            finally
            {
                server.UseCustomSystemID = custom;
                server.SystemNumber = number;
                config.SetB1ServerConfig(server);
            }
        }

        [Fact]
        public void ProxyConnectionTestReachesTheBackendThroughTheProxy()
        {
            // The proxy stand-in (stubs/proxy, tinyproxy) forwards to the backend stand-in.
            AgentHost.Run("bash", "stubs/supporthub/start.sh 48870");
            AgentHost.Run("bash", "stubs/proxy/start.sh 48875");
            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            // A proxy is never used for loopback names, so the backend is named by this machine's name.
            string backend = "https://" + Dns.GetHostName() + ":48870";
            ChannelConfig channels = config.GetChannelConfig();
            channels.SapChannel.URLs_prefix = new List<string> { backend, backend };
            config.SetChannelConfig(channels);

            IGeneralSerivce general = AgentHost.Channel<IGeneralSerivce>("GeneralSerivce");
            Assert.True(general.TestConnectionProxyServer(true, false, "127.0.0.1", 48875, "", ""));
            // No proxy answers on the next port.
            Assert.False(general.TestConnectionProxyServer(true, false, "127.0.0.1", 48876, "", ""));
        }

        [Fact]
        public void BackendCacheStartLoadsTheMessagesStoredInTheDatabase()
        {
            // A postbox message the agent stored before it was last stopped.
            Assert.True(ContentUploadTests.OnThread(() => { using (PostboxProvider postbox = new PostboxProvider())
                return postbox.Save(new PostboxEntity("M-start-17", "T-17", "<SupportHubData />", DateTime.Now), false); }));
            BackendCacheManager cache = new BackendCacheManager();
            Assert.True(ContentUploadTests.OnThread(() => cache.Start(ManagerMode.Full)));
            try
            {
                Assert.True(cache.ExistsInCache("M-start-17"));
            }
            finally
            {
                ContentUploadTests.OnThread(() => cache.Stop());
            }
        }
    }
}
