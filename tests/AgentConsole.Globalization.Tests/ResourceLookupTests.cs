/*
 * Reads three strings through the generated resource classes; two expected values equal their own
 * keys, so those resource entries hold the key text itself.
 */
using BELTARIA.Agent.Console;
using BELTARIA.Agent.Console.Globalization;
using Xunit;

namespace AgentConsole.Globalization.Tests
{
    public class ResourceLookupTests
    {
        [Fact]
        public void DesignerClassesFindTheirEmbeddedStrings()
        {
            Assert.Equal("Version: {0} ({1})", GeneralResources.About_Label_VersionInfo);
            Assert.Equal("Task_Label", GeneralResources.Task_Label);
            Assert.Equal("Language_Text_Arabic", MultiLanguagesResource.Language_Text_Arabic);
        }
    }
}
