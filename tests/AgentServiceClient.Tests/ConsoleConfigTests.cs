/*
 * Runs the console's settings round trip on a private copy of the shipped config folder: load, add
 * two servers, save, then load again. The reload shows that the server named with the default
 * label is not written back, while the other server, the selection and the language are. The copy
 * lives in a GUID-named temporary folder that is deleted in finally, so the shipped files are
 * never changed.
 */
using System;
using System.IO;
using System.Linq;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.ViewModels;
using Xunit;

namespace AgentServiceClient.Tests
{
    /// <summary>
    /// Console start-up (App.InitializeEnvironment → GeneralSetting.LoadConfig) and the server list
    /// the configuration form saves (GeneralSetting.SaveConfig), on a copy of the shipped
    /// BELTARIA.Agent.Console.Config.General.config. In the service's collection: LoadConfig sets the
    /// process-wide local agent endpoint.
    /// </summary>
    [Collection("agent service")]
    public class ConsoleConfigTests
    {
        [Fact]
        public void GeneralSettingsLoadTheShippedFileAndKeepSavedServersButTheDefaultOne()
        {
            string folder = Path.Combine(Path.GetTempPath(), "agent-console-config-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(AgentService.Root, "AgentConsole", "Config")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            try
            {
                GeneralSetting setting = GeneralSetting.LoadConfig(folder);
                Assert.Equal("en-US", setting.Language);
                Assert.Equal("30", setting.TimeoutInterval);
                // The shipped file lists no servers, so every server found after the reload comes
                // from SaveConfig.
                Assert.Empty(setting.ConfiguredBELTARIAServer);

                setting.ConfiguredBELTARIAServer.Add(new RSPServer { Name = "Branch", ServiceAddress = "127.0.0.1", ServicePort = "48810" });
                // This entry uses the default label and port 48800; SaveConfig leaves it out, so
                // the reload finds only Branch.
                setting.ConfiguredBELTARIAServer.Add(new RSPServer { Name = GeneralResources.General_Text_Default, ServiceAddress = "127.0.0.1", ServicePort = "48800" });
                setting.SelectedBELTARIAServer = "Branch";
                GeneralSetting.SaveConfig(setting, folder);

                GeneralSetting saved = GeneralSetting.LoadConfig(folder);
                RSPServer server = Assert.Single(saved.ConfiguredBELTARIAServer);
                Assert.Equal(new[] { "Branch", "127.0.0.1", "48810" }, new[] { server.Name, server.ServiceAddress, server.ServicePort });
                // The selected server name survives the save and reload along with the server
                // entry itself.
                Assert.Equal("Branch", saved.SelectedBELTARIAServer);
                Assert.Equal("en-US", saved.Language);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
