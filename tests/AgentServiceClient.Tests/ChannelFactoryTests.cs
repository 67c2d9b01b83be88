/*
 * Builds the console's duplex channel factory once from the shipped remoting config and once from
 * a path that does not exist. It checks the endpoint each factory yields without opening a
 * channel.
 */
using System;
using System.IO;
using System.ServiceModel;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.ViewModels.CallbackListener;
using Xunit;

namespace AgentServiceClient.Tests
{
    /// <summary>
    /// The console's connection setup (AgentConsoleController.InitializeServiceClient) builds every duplex
    /// channel with RSPDuplexChannelFactory from the shipped RSP.Agent.Console.Remoting.config; the
    /// endpoint is picked by the contract's configuration name.
    /// </summary>
    public class ChannelFactoryTests
    {
        private static string RemotingConfig()
        {
            return Path.Combine(AgentService.Root, "AgentConsole", "Config", "RSP.Agent.Console.Remoting.config");
        }

        [Fact]
        public void DuplexFactoryTakesTheTaskExecutionEndpointFromTheRemotingConfig()
        {
            // A duplex factory needs a callback instance, but no channel is opened, so the
            // listener receives nothing here.
            var factory = new RSPDuplexChannelFactory<ITaskExecutionServiceChannel>(RemotingConfig(), new InstanceContext(new TaskExecutionCallbackListener()));

            Assert.Equal("RSPAgentServiceClient.ITaskExecutionService", factory.Endpoint.Name);
            Assert.Equal(new Uri("net.tcp://127.0.0.1:48800/RSP/TaskExecutionService"), factory.Endpoint.Address.Uri);
            NetTcpBinding binding = Assert.IsType<NetTcpBinding>(factory.Endpoint.Binding);
            // The shipped config turns security off for this net.tcp binding.
            Assert.Equal(SecurityMode.None, binding.Security.Mode);
        }

        [Fact]
        public void DuplexFactoryWithoutConfigFileLeavesTheEndpointUnbound()
        {
            // A fresh GUID name ensures the file is absent; the constructor still does not throw,
            // and it leaves the endpoint with no binding and no address.
            var factory = new RSPDuplexChannelFactory<ITaskServiceChannel>(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config"), new InstanceContext(new TaskCallBackListener()));

            Assert.Null(factory.Endpoint.Binding);
            Assert.Null(factory.Endpoint.Address);
        }
    }
}
