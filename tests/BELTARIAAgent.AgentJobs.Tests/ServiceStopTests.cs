using System;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class ServiceStopTests
    {
        private readonly AgentHost agent;
        public ServiceStopTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// The service's stop (OnStop, AgentController.Stop) stops the download monitor: its Stop clears Enabled and
        /// interrupts the sleeping thread, which must end quietly so the managers after it are stopped too.
        /// </summary>
        [Fact]
        public void StoppingTheDownloadMonitorWhileItSleepsEndsItsThreadQuietly()
        {
            // With downloads off the monitor only sleeps.
            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            DownloadConfig download = config.GetDownloadConfig();
            bool enabled = download.DownloadEnable;
            download.DownloadEnable = false;
            config.SetDownloadConfig(download);
            try
            {
                DownloadMonitor monitor = new DownloadMonitor("Download Monitor");
                Exception error = null;
                System.Threading.Thread thread = new System.Threading.Thread(() => { try { monitor.Run(); } catch (Exception ex) { error = ex; } });
                monitor.Enabled = true;
                thread.Start();
                for (int i = 0; i < 100 && (thread.ThreadState & System.Threading.ThreadState.WaitSleepJoin) == 0; i++)
                    System.Threading.Thread.Sleep(50);
                Assert.True((thread.ThreadState & System.Threading.ThreadState.WaitSleepJoin) != 0);
                // What Stop does to the monitor's thread.
                monitor.Enabled = false;
                thread.Interrupt();
                Assert.True(thread.Join(10000));
                Assert.Null(error);
            }
            finally
            {
                download.DownloadEnable = enabled;
                config.SetDownloadConfig(download);
            }
        }
    }
}
