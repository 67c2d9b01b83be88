using System;
using System.IO;
using BELTARIA.Agent.Common.Configuration;
using Xunit;

namespace AgentServiceClient.Tests
{
    /// <summary>
    /// Console start-up (App.InitializeEnvironment → GeneralSetting.LoadConfig) reads the shipped
    /// general configuration through the common ConfigurationManager: group "BELTARIAConfiguration",
    /// section "generalConfig" of BELTARIA.Agent.Console.Config.General.config.
    /// </summary>
    public class ConsoleConfigTests
    {
        private static string ConfigFolder()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "002_BELTARIAAgentConsole")))
            {
                dir = dir.Parent;
            }
            Assert.NotNull(dir);
            return Path.Combine(dir.FullName, "002_BELTARIAAgentConsole", "Config") + Path.DirectorySeparatorChar;
        }

        [Fact]
        public void GeneralSectionOfTheShippedConfigNamesTheLocalAgent()
        {
            string original = BELTARIA.Agent.Common.Utilities.Utility.ConfigurationFolder;
            try
            {
                BELTARIA.Agent.Common.Utilities.Utility.ConfigurationFolder = ConfigFolder();
                RSPConfigSection section = ConfigurationManager.getConfiguration("BELTARIA.Agent.Console", "Config.General").getRSPConfigSection("BELTARIAConfiguration", "generalConfig");

                Assert.NotNull(section);
                Assert.Equal("en-US", section["Language"]);
                Assert.True(section.ContainsProperty("DefaultLocalAgentPort"));
                Assert.Equal("48800", section["DefaultLocalAgentPort"]);
                Assert.Equal("127.0.0.1", section["DefaultLocalAgentAddress"]);
            }
            finally
            {
                BELTARIA.Agent.Common.Utilities.Utility.ConfigurationFolder = original;
            }
        }
    }
}
