/*
 * Checks the setup-side upgrade code against copies of the running agent's configuration and
 * against its database. Folder and CopyOfConfig give each test its own directory under the work
 * area, Read pulls one upload property out of a config file, and Sql runs a scalar query on a
 * thread of its own. The main test prepares an installed copy with custom upload settings and sets
 * the agent database back to 320019. It then calls Initialize, UpgradeServiceConfig and
 * UpdateDatabase in that order, checking that the settings carry over and the version ends at
 * 320020. The other tests pin return codes, backup file naming under a given culture and hex
 * formatting.
 */
using System.IO;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Upgrade;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class UpgradeTests
    {
        /// <summary>
        /// File name of the upload configuration; callers append it to a folder path from Folder or
        /// CopyOfConfig.
        /// </summary>
        private const string Upload = "RSP.Agent.Service.Config.Upload.config";
        private const string UploadXPath = "configuration/RSPConfiguration/uploadConfig/propertyList/property";
        private readonly AgentHost agent;
        public UpgradeTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// Creates the folder if needed and returns it with a trailing separator, so callers can
        /// append a file name with plain string concatenation.
        /// </summary>
        private static string Folder(params string[] parts)
        {
            string folder = Path.Combine(AgentHost.Work, "agentjobs-upgrade", Path.Combine(parts));
            Directory.CreateDirectory(folder);
            return folder + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Copies every file of the agent's config folder, overwriting earlier copies, so each run
        /// starts from the agent's current settings.
        /// </summary>
        private string CopyOfConfig(string name)
        {
            string folder = Folder(name);
            foreach (string file in Directory.GetFiles(agent.ConfigFolder))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
            return folder;
        }

        private static string Read(string file, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // The cast and GetAttribute throw if no property carries the given name, since
            // SelectSingleNode then returns null.
            return ((XmlElement)doc.SelectSingleNode(UploadXPath + "[@name='" + name + "']")).GetAttribute("value");
        }

        /// <summary>Statements on a thread of their own (the test thread may carry an ambient transaction the stand-in cannot join).</summary>
        private static object Sql(string connection, string sql)
        {
            return ContentUploadTests.OnThread(() => AgentHost.Scalar(connection, sql));
        }

        [Fact]
        public void SetupUpgradesAnOlderAgentsConfigFilesAndDatabase()
        {
            // The installed (older) configuration and the new release's files.
            string installed = CopyOfConfig("installed"), release = CopyOfConfig("release");
            // Only the installed copy gets these three values; the release copy keeps what the
            // agent ships with.
            new ConfigUpdater().UpdateElement(installed + Upload, UploadXPath, "UploadPath", "/srv/old-upload");
            new ConfigUpdater().UpdateElement(installed + Upload, UploadXPath, "UploadTimeLimitEnable", "True");
            new ConfigUpdater().UpdateElement(installed + Upload, UploadXPath, "CompressionEnable", "False");
            // The setup reads the agent database settings from <install>\Service\Config.
            string install = Folder("install");
            Directory.CreateDirectory(Path.Combine(install, "Service\\Config"));
            // The setup reads the database settings from this copy of the system config, which is
            // why UpdateDatabase gets the install folder.
            File.Copy(Path.Combine(agent.ConfigFolder, "RSP.Agent.Common.System.config"), Path.Combine(install, "Service\\Config", "RSP.Agent.Common.System.config"), true);
            // The agent database as 3.2 PL19 left it: no OpenID Connect table yet.
            Sql(agent.AgentDb, "DROP TABLE [OidcCredential]");
            // With the version set to 320019 and OidcCredential dropped, the database looks one
            // step older, so UpdateDatabase has a script to run.
            Sql(agent.AgentDb, "UPDATE [SystemProperty] SET [PropertyValue] = N'320019' WHERE [PropertyName] = N'sys.db_version'");

            Upgrader upgrader = new Upgrader();
            // The release folder is passed wrapped in double quotes, and Initialize still accepts
            // it.
            Assert.Equal(0, upgrader.Initialize("\"" + release + "\"", installed, install, Folder("backup"), 0, 320019));
            // After this the release's upload file holds the three values set in the installed
            // copy, as the next asserts show.
            Assert.Equal(0, upgrader.UpgradeServiceConfig(release, installed));
            Assert.Equal("/srv/old-upload", Read(release + Upload, "UploadPath"));
            Assert.Equal("True", Read(release + Upload, "UploadTimeLimitEnable"));
            Assert.Equal("False", Read(release + Upload, "CompressionEnable"));

            // The version moving to 320020 and the COUNT query on OidcCredential running without
            // error show that the update recreated the table, empty.
            Assert.Equal(0, ContentUploadTests.OnThread(() => upgrader.UpdateDatabase((int)DbServerType.MSSQL, install)));
            Assert.Equal("320020", Sql(agent.AgentDb, "SELECT [PropertyValue] FROM [SystemProperty] WHERE [PropertyName] = N'sys.db_version'").ToString());
            Assert.Equal("0", Sql(agent.AgentDb, "SELECT COUNT(*) FROM [OidcCredential]").ToString());
        }

        [Fact]
        public void RegistryBackupFileNameHoldsNoDateSeparatorsOfTheCulture()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // en-US formats dates with '/' and times with ':', so a file name built from the date
            // under this culture would contain them; the finally restores the thread's culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                object updater = new ConsoleRegistryUpdater(Folder("registry"));
                // BackupFileName is a non-public instance property declared on RegistryUpdater and
                // read from a ConsoleRegistryUpdater through reflection.
                string name = (string)typeof(RegistryUpdater).GetProperty("BackupFileName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(updater);
                Assert.Equal(-1, name.IndexOfAny(new[] { '/', ':' }));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void NumToHexGivesTheInstallerTheUppercaseHexDigits()
        {
            // 255 becomes "FF", in upper case.
            Assert.Equal("FF", new UpgradeUtility().NumToHex("255"));
        }

        [Fact]
        public void SetupStepsRefuseBeforeInitializeAndSkipWhatNeedsNoUpgrade()
        {
            string config = CopyOfConfig("rules");
            Upgrader upgrader = new Upgrader();
            // Before Initialize every step refuses with -1.
            Assert.Equal(-1, ContentUploadTests.OnThread(() => upgrader.UpdateDatabase((int)DbServerType.MSSQL, config)));
            Assert.Equal(-1, upgrader.AddField("RSP.Agent.Service.Config.Upload", "X", "1"));
            // A missing first folder gives -1, a missing second folder -2.
            Assert.Equal(-1, upgrader.Initialize(Path.Combine(config, "missing"), config, config, config, 0, 320019));
            Assert.Equal(-2, upgrader.Initialize(config, Path.Combine(config, "missing"), config, config, 0, 320019));

            // Only the console is installed: no database work.
            Assert.Equal(0, upgrader.Initialize(config, config, config, config, 310000, 0));
            Assert.Equal(1, upgrader.Initialize(config, config, config, config, 0, 310000));
            Assert.Equal(2, upgrader.BackupDatabase());
            Assert.Equal(2, ContentUploadTests.OnThread(() => upgrader.UpdateDatabase((int)DbServerType.MSSQL, config)));

            // A database already at the current version runs no script.
            Assert.Equal("320020", Sql(agent.AgentDb, "SELECT [PropertyValue] FROM [SystemProperty] WHERE [PropertyName] = N'sys.db_version'").ToString());
            // The database is already at 320020, so the update runs no script and still reports
            // success.
            Assert.True(ContentUploadTests.OnThread(() => new DatabaseUpdater(config).Update(DbServerType.MSSQL)));

            // Remoting settings: missing -1, unreadable -2, intact 0.
            ConfigUpdater updater = new ConfigUpdater();
            // A missing remoting file gives -1, and a file that is not well-formed XML gives -2.
            Assert.Equal(-1, updater.ValidateServiceRemoting(Path.Combine(config, "missing.config")));
            File.WriteAllText(Path.Combine(config, "broken.config"), "<configuration><system.runtime.remoting>");
            Assert.Equal(-2, updater.ValidateServiceRemoting(Path.Combine(config, "broken.config")));
        }
    }
}
