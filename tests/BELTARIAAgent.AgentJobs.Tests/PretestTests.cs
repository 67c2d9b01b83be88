/*
 * Exercises the agent's pretest service against packages written straight into the agent database.
 * Package inserts a row in process, reloads the controller's package list and returns the stored
 * entity found by its version number. PackageFile places a zip at the path where the agent looks
 * for that package's file, holding only an upgrade.exe with the given text. Tests that run a
 * pretest first register the SQL Server instance through the company service and delete it again
 * in a finally. The checks cover which B1 package a pretest belongs to, how its command line
 * placeholders become tool arguments, and the faults for a missing file or manifest.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    /// <summary>
    /// Shares the agent collection's AgentHost with the other test classes.
    /// </summary>
    [Collection("agent")]
    public class PretestTests
    {
        private readonly AgentHost agent;
        public PretestTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// Opens a new channel to the pretest service for every call.
        /// </summary>
        private static T Pretest<T>(Func<IPretestService, T> call)
        {
            return call(AgentHost.Channel<IPretestService>("PretestService"));
        }

        /// <summary>A package the landscape announced, stored as the package managers load it.</summary>
        private PackageEntity Package(string taskGuid, string versionNumber, PackageCategory category, PackageStatus status, string manifest = "", string commandLine = "")
        {
            // On a thread of its own: the test thread may carry an ambient transaction the stand-in cannot join.
            System.Threading.Thread insert = new System.Threading.Thread(() => {
                // Version and VersionNumber both take the given number, with type PatchLevel, mode
                // MANUAL and one manual base version. Manifest and CommandLine default to empty
                // strings, which the last test relies on to reach the manifest fault.
                AgentHost.Execute(agent.AgentDb, "INSERT INTO [Package] ([TaskGUID], [Version], [VersionNumber], [Component], [FileName], [TotalSize], [DownloadSize], [PackageType], [PackageCategory], "
                    + "[PackageStatus], [UpgradeMode], [Priority], [IsGeneric], [IgnoreTimeLimit], [Manifest], [CommandLine], [BaseVersions]) VALUES (@task, @version, @version, N'B1', @file, 1, 1, @type, @category, @status, @mode, 0, 0, 1, @manifest, @command, "
                    + "N'<BaseVersions><BaseVersion number=\"1000190\" mode=\"MANUAL\"/></BaseVersions>')",
                    new SqlParameter("@task", taskGuid), new SqlParameter("@version", versionNumber), new SqlParameter("@file", "pretest-" + versionNumber + ".zip"),
                    new SqlParameter("@type", (int)PackageType.PatchLevel), new SqlParameter("@category", (int)category), new SqlParameter("@status", (int)status),
                    new SqlParameter("@mode", (int)UpgradeMode.MANUAL), new SqlParameter("@manifest", manifest), new SqlParameter("@command", commandLine));
                // The reload runs on the same thread right after the insert, so the lookup below
                // already sees the new row.
                AgentController.Current.RefreshPackages(); });
            insert.Start();
            insert.Join();
            // Looks the package up by version number, so each test uses version numbers of its
            // own: 1000200 and 1000201, 1000300 and 1000301, and 1000401.
            return ContentUploadTests.OnThread(() => AgentController.Current.GetPackageByVersion(versionNumber));
        }

        /// <summary>The pretest package's file, holding upgrade.exe with the given content.</summary>
        private static void PackageFile(PackageEntity pretest, string tool)
        {
            // The path where the agent expects this package's file; its directory is created below
            // in case it does not exist yet.
            string file = AgentController.Current.GetPackageFileName(pretest, 0);
            // A fresh GUID-named temp parent keeps runs apart. The folder itself carries the
            // package file's name, and the zip is built from it.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), Path.GetFileName(file));
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(Path.Combine(folder, "upgrade.exe"), tool);
            // The old file is removed first because File.Move will not overwrite an existing file.
            File.Delete(file);
            // Only the first path that CompressDirectory returns is moved onto the package's file
            // name.
            File.Move(new ZipWrapper().CompressDirectory(folder, Path.GetDirectoryName(folder), true)[0], file);
        }

        [Fact]
        public void DownloadedB1PackageOffersItsPretestWhichRunsPastOpeningThePretestPackage()
        {
            // The two packages share a task GUID and are both Downloaded. The three asserts below
            // find each package from the other.
            PackageEntity b1 = Package("P800000041", "1000200", PackageCategory.B1, PackageStatus.Downloaded);
            // The manifest lists upgrade.exe and the DLLs; @Server and @CompanyDB in the command
            // line stand for values taken from the chosen company's connection.
            PackageEntity pretest = Package("P800000041", "1000201", PackageCategory.B1Pretest, PackageStatus.Downloaded, "upgrade.exe|*.dll", "upgrade.exe -pretest @Server @CompanyDB");
            PackageFile(pretest, "tool");

            Assert.True(Pretest(p => p.CanPretestForPackage(b1.ID)));
            Assert.Equal(pretest.ID, Pretest(p => p.GetPretestPackage(b1.ID)));
            Assert.Equal(b1.ID, Pretest(p => p.GetB1Package(pretest.ID)));
            // The pretest opens the package and starts its upgrade tool against the company, in the package's folder;
            // Mono, unlike Windows' shell start, does not look for the tool in that folder, so it is not found here.
            new CompanyServiceTests(agent);
            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            // Detects the instances behind the sa login and saves the connection, so the company
            // database becomes a company this agent knows.
            B1ConnectionEntity connection = companies.DetectB1InstancesByB1Connection(DbServerType.MSSQL, "127.0.0.1,1433", "", false, "sa", "Stand1n!", "", "");
            companies.SaveConnection(connection);
            try
            {
                int company = companies.GetAllCompanies().Single(c => c.DbName == CompanyServiceTests.CompanyDb).ID;
                // The fault shows that the pretest got past opening the package and failed only on
                // starting the tool.
                FaultException fault = Assert.ThrowsAny<FaultException>(() => Pretest(p => p.DoPretest(pretest.ID, company)));
                Assert.Equal("Cannot find the specified file", fault.Message);
            }
            finally { companies.DeleteB1Instances(companies.GetAllB1Connections().Single().ID); ((IClientChannel)companies).Abort(); }
        }

        [Fact]
        public void PretestStartsTheToolWithEachValueOfTheConnectionAsOneArgument()
        {
            // The tool (a script here) writes down the arguments it was given.
            string recorded = Path.Combine(AgentHost.Work, "pretest-arguments.txt");
            // Deleting first means a file from an earlier run cannot satisfy the final assert.
            File.Delete(recorded);
            // The tool is run through sh, so the text in upgrade.exe is executed as a shell
            // script. @Server is quoted in the command line, and the expected output shows the
            // quotes do not reach the tool.
            PackageEntity pretest = Package("P800000043", "1000401", PackageCategory.B1Pretest, PackageStatus.Downloaded, "upgrade.exe|*.dll", "sh upgrade.exe -pretest \"@Server\" @DbUserName @DbPassword @CompanyDB");
            // The script writes each argument it receives on its own line into the recorded file.
            PackageFile(pretest, "for a in \"$@\"; do echo \"$a\"; done > '" + recorded + "'\n");
            // Enlist=false keeps these statements out of any ambient transaction, so they can run
            // on the test thread.
            string companyDb = "Server=127.0.0.1;Database=" + CompanyServiceTests.CompanyDb + ";User ID=sa;Password=Stand1n!;Enlist=false";
            // PUTR1 is dropped before PUTR, then both are created again empty in the company
            // database.
            foreach (string sql in new[] { "DROP TABLE IF EXISTS PUTR1", "DROP TABLE IF EXISTS PUTR", "CREATE TABLE PUTR (SerialNum int)",
                "CREATE TABLE PUTR1 (SerialNum int, TestID nvarchar(20), TestDesc nvarchar(200), Result nvarchar(5), BeginTime nvarchar(30), EndTime nvarchar(30), SAPNote nvarchar(200))" })
                AgentHost.Execute(companyDb, sql);
            new CompanyServiceTests(agent);
            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            companies.SaveConnection(companies.DetectB1InstancesByB1Connection(DbServerType.MSSQL, "127.0.0.1,1433", "", false, "sa", "Stand1n!", "", ""));
            try
            {
                int company = companies.GetAllCompanies().Single(c => c.DbName == CompanyServiceTests.CompanyDb).ID;
                // The first element of DoPretest's result is the string "True" here.
                Assert.Equal("True", Pretest(p => p.DoPretest(pretest.ID, company))[0]);
                // Five lines, one per argument: the server value with its comma, user, password
                // and company database arrive each as a single argument.
                Assert.Equal(new[] { "-pretest", "127.0.0.1,1433", "sa", "Stand1n!", CompanyServiceTests.CompanyDb }, File.ReadAllLines(recorded));
            }
            finally { companies.DeleteB1Instances(companies.GetAllB1Connections().Single().ID); ((IClientChannel)companies).Abort(); }
        }

        [Fact]
        public void PretestNeedsADownloadedPretestPackageWithItsFileManifestAndCommandLine()
        {
            PackageEntity b1 = Package("P800000042", "1000300", PackageCategory.B1, PackageStatus.Downloaded);
            // The pretest package is still Downloading, so the B1 package has no pretest to offer.
            PackageEntity pretest = Package("P800000042", "1000301", PackageCategory.B1Pretest, PackageStatus.Downloading);
            // Still downloading: not offered; a pretest package is no B1 package.
            Assert.False(Pretest(p => p.CanPretestForPackage(b1.ID)));
            // Asking for a pretest with a pretest package in place of a B1 package faults rather
            // than answering false.
            Assert.ThrowsAny<FaultException>(() => Pretest(p => p.CanPretestForPackage(pretest.ID)));
            // A company this agent does not know.
            Assert.ThrowsAny<FaultException>(() => Pretest(p => p.CanPretestForPair(b1.ID, -1)));

            // No package file, then no manifest.
            string file = AgentController.Current.GetPackageFileName(pretest, 0);
            // The directory is created and the file deleted, so the pretest finds no package file
            // at all.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Delete(file);
            // The missing-file fault names the package file.
            FaultException missing = Assert.ThrowsAny<FaultException>(() => Pretest(p => p.DoPretest(pretest.ID, 0)));
            Assert.Contains(Path.GetFileName(file), missing.Message);
            // A one-byte file gets past the file check. The package's empty manifest then causes
            // the fault that mentions Manifest.
            File.WriteAllBytes(file, new byte[1]);
            Assert.Contains("Manifest", Assert.ThrowsAny<FaultException>(() => Pretest(p => p.DoPretest(pretest.ID, 0))).Message);
        }
    }
}
