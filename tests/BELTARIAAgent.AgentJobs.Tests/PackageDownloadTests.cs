/*
 * Serves a random 4096-byte package from a local Python HTTP server under version 320100 and
 * points the agent at it through LocalDownloadURL.txt. With downloads enabled, it inserts a
 * package row waiting for approval and starts it. It then polls for up to 180 seconds until the
 * package is Downloaded and compares the stored file byte for byte. The server process is killed
 * in finally whatever the outcome.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class PackageDownloadTests : IPackageDownloadCallBackService
    {
        private readonly AgentHost agent;
        public PackageDownloadTests(AgentHost agent) { this.agent = agent; }

        public void OnPackageChanged(PackageEntity packageEntity, RSPCallBackOperation operation) { }

        [Fact]
        public void ApprovedPackageIsDownloadedFromTheLocalDownloadUrl()
        {
            // The code's local-URL hook: Config/LocalDownloadURL.txt names {base}; a package is {base}/{version}/{category}.zip.
            string served = Path.Combine(AgentHost.Work, "agentjobs-packages");
            Directory.CreateDirectory(Path.Combine(served, "320100"));
            byte[] content = new byte[4096];
            // A fixed seed (8) yields the same bytes on every run. Only equality with the
            // downloaded copy is checked.
            new Random(8).NextBytes(content);
            File.WriteAllBytes(Path.Combine(served, "320100", PackageCategory.RSP + ".zip"), content);
            // The base URL has no version or file part; the agent is expected to ask for
            // {base}/320100/RSP.zip, which matches the file written above.
            File.WriteAllText(Path.Combine(agent.ConfigFolder, "LocalDownloadURL.txt"), "http://127.0.0.1:48895");
            // The server needs /usr/bin/python3. --directory makes it serve the package tree
            // rather than the working directory.
            using (Process http = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m http.server 48895 --bind 127.0.0.1 --directory " + served) { UseShellExecute = false }))
            try
            {
                IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
                DownloadConfig download = config.GetDownloadConfig();
                download.DownloadEnable = true;
                download.DownloadPath = Path.Combine(AgentHost.Work, "agentjobs-download");
                Directory.CreateDirectory(download.DownloadPath);
                config.SetDownloadConfig(download);

                // A package the landscape announced, waiting for approval.
                // On a thread of its own: the test thread carries an ambient transaction (System.Transactions) that the stand-in cannot join.
                System.Threading.Thread insert = new System.Threading.Thread(() => {
                // The status parameter is cast to object so the SqlParameter(string, object)
                // overload is chosen. A constant int of zero would otherwise convert to SqlDbType
                // and pick the wrong overload.
                AgentHost.Execute(agent.AgentDb, "INSERT INTO [Package] ([Version], [VersionNumber], [Component], [TotalSize], [DownloadSize], [PackageType], [PackageCategory], [PackageStatus], [UpgradeMode], [Priority], [IsGeneric], [IgnoreTimeLimit]) "
                    + "VALUES (N'RSP3.2 SP01 PL00', N'320100', N'RSP', @size, 0, @type, @category, @status, @mode, 0, 0, 1)",
                    new SqlParameter("@size", (long)content.Length), new SqlParameter("@type", (int)PackageType.SupportPackage),
                    new SqlParameter("@category", (int)PackageCategory.RSP), new SqlParameter("@status", (object)(int)PackageStatus.WaitforApprove), new SqlParameter("@mode", (int)UpgradeMode.MANUAL));
                // The controller's package list is refreshed so the service below can see the new
                // row.
                AgentController.Current.RefreshPackages(); });
                insert.Start();
                // Join waits for the insert and refresh before the service is queried.
                insert.Join();

                IPackageDownloadService packages = AgentHost.DuplexChannel<IPackageDownloadService>(this, "PackageDownloadService");
                PackageEntity package = packages.GetByVersion("320100");
                Assert.Equal(PackageStatus.WaitforApprove, package.PackageStatus);
                // Start on a package in WaitforApprove is what lets the download monitor take it
                // up.
                Assert.True(packages.Start(package.ID));
                Func<PackageEntity> current = () => packages.GetByID(package.ID);
                // The download monitor takes up to about a minute to start an approved package.
                for (int i = 0; i < 360 && current().PackageStatus != PackageStatus.Downloaded; i++)
                    System.Threading.Thread.Sleep(500);
                // After at most 360 polls of 500 ms each (180 seconds), the status must be
                // Downloaded.
                Assert.Equal(PackageStatus.Downloaded, current().PackageStatus);
                // GetPackageFileName with 0 gives the path the download was written to, and its
                // bytes must equal the served content.
                Assert.Equal(content, File.ReadAllBytes(AgentController.Current.GetPackageFileName(current(), 0)));
            }
            finally
            {
                // Killing the server frees port 48895 for later runs, even when an assertion above
                // failed.
                http.Kill();
            }
        }
    }
}
