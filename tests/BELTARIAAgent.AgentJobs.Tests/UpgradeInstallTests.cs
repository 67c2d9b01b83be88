/*
 * Makes the upgrade monitor take up a package. A Downloaded, AUTO-mode patch row one version past
 * the running agent is inserted, and a one-byte file is written where the controller expects the
 * package. The package service is then asked to install it. Within 30 seconds the package must
 * leave WaitforUpgrade, ending Upgrading or Failed and not with the task-running error.
 */
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class UpgradeInstallTests : IPackageDownloadCallBackService
    {
        private readonly AgentHost agent;
        public UpgradeInstallTests(AgentHost agent) { this.agent = agent; }

        public void OnPackageChanged(PackageEntity packageEntity, RSPCallBackOperation operation) { }

        [Fact]
        public void InstallOfADownloadedAgentPatchIsTakenUpByTheUpgradeMonitor()
        {
            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            DownloadConfig download = config.GetDownloadConfig();
            // The download path is set inside the work folder before the package file name is
            // computed below.
            download.DownloadPath = Path.Combine(AgentHost.Work, "agentjobs-download");
            config.SetDownloadConfig(download);
            // The next patch of this agent, downloaded, installing silently.
            string version = (Utility.VersionNumber + 1).ToString();
            // As in the other package tests, the insert runs on a thread of its own, and the
            // refreshed entity is returned from there.
            PackageEntity package = ContentUploadTests.OnThread(() => {
                AgentHost.Execute(agent.AgentDb, "INSERT INTO [Package] ([Version], [VersionNumber], [Component], [TotalSize], [DownloadSize], [PackageType], [PackageCategory], [PackageStatus], [UpgradeMode], [Priority], [IsGeneric], [IgnoreTimeLimit]) "
                    + "VALUES (N'Next patch', @version, N'RSP', 1, 1, @type, @category, @status, @mode, 0, 0, 1)", new SqlParameter("@version", version), new SqlParameter("@type", (int)PackageType.PatchLevel),
                    new SqlParameter("@category", (int)PackageCategory.RSP), new SqlParameter("@status", (int)PackageStatus.Downloaded), new SqlParameter("@mode", (int)UpgradeMode.AUTO));
                AgentController.Current.RefreshPackages();
                return AgentController.Current.GetAllRSPPackages().Single(p => p.VersionNumber == version); });
            string file = AgentController.Current.GetPackageFileName(package, 0);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // A single byte is no archive, so the monitor's extraction fails. The comment below
            // expects that outcome.
            File.WriteAllBytes(file, new byte[] { 1 });

            IPackageDownloadService packages = AgentHost.DuplexChannel<IPackageDownloadService>(this, "PackageDownloadService");
            // Install is only accepted here for a package already in Downloaded state.
            Assert.True(packages.Install(package.ID));
            // The upgrade monitor looks every ten seconds; it extracts the package (this one is no archive, so that
            // fails) and would start its setup, so the patch leaves WaitforUpgrade for good.
            for (int i = 0; i < 60 && AgentController.Current.GetPackageByID(package.ID).PackageStatus == PackageStatus.WaitforUpgrade; i++)
                System.Threading.Thread.Sleep(500);
            // The loop waits at most 60 × 500 ms = 30 seconds before the final status is read.
            PackageEntity taken = AgentController.Current.GetPackageByID(package.ID);
            Assert.Contains(taken.PackageStatus, new[] { PackageStatus.Upgrading, PackageStatus.Failed });
            // If the monitor had held the package back because a task was running, this error code
            // would be set instead.
            Assert.NotEqual(Services.ErrorCodes.Upgrade_Error_TaskRunning, taken.ErrorCodeInt);
        }
    }
}
