using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class DistributionTests
    {
        private readonly AgentHost host;

        public DistributionTests(AgentHost host)
        {
            this.host = host;
        }

        [Fact]
        public void RunResultGoesOutThroughTheDirectoryAndEmailChannels()
        {
            string newMail = Path.Combine(AgentHost.MailDir, "new");
            Directory.CreateDirectory(AgentHost.OutputFolder);
            // Files left by earlier runs are kept here so that Except below picks out only the new
            // one.
            string[] files = Directory.GetFiles(AgentHost.OutputFolder, "Distributed_*.xml");
            string[] mails = Directory.Exists(newMail) ? Directory.GetFiles(newMail) : new string[0];
            RunNowTests.Run(host, "T700000030", "Distributed", TaskFiles.Step("Partners", "Sql", "QuerySql", "SELECT CardCode FROM OCRD"),
                "<Workflow><Main><call-step name=\"Partners\"/></Main></Workflow>");

            // The directory channel writes the result's XML file into DirectoryChannel.OutputPath,
            // then the e-mail channel mails it as attachment to the agent's recipients (both go on
            // after the run's report, so they are waited for).
            string xml = null, mail = null;
            // Up to 100 passes with a 100 ms pause after each, about ten seconds in all; the loop
            // ends once a matching mail is found.
            for (int i = 0; i < 100 && mail == null; i++, Thread.Sleep(100))
            {
                xml = Directory.GetFiles(AgentHost.OutputFolder, "Distributed_*.xml").Except(files).FirstOrDefault();
                // The mail is searched for only once the XML file exists, because it is matched by
                // that file's name.
                if (xml != null)
                    mail = Directory.GetFiles(newMail).Except(mails).Select(File.ReadAllText).FirstOrDefault(m => m.Contains(Path.GetFileName(xml)));
            }
            Assert.NotNull(xml);
            Assert.Contains("T700000030", File.ReadAllText(xml));
            Assert.NotNull(mail);
            Assert.Contains("ops@localhost", mail);
        }
    }
}
