/*
 * Runs tasks built from the non-SQL step kinds through RunNowTests.Run and inspects their output.
 * The kinds are a stored-procedure step fed by a task parameter, a status step over an
 * upgrade-history table, and an XSL step that turns an earlier step's result into an HTML file in
 * the reports folder. Each test first prepares what its step needs, in the company database or in
 * the shared task folder. The last test runs no task and checks how PowerShell table text is
 * parsed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    /// <summary>
    /// The step kinds beyond plain SQL, run in a task on the company database through the service.
    /// </summary>
    [Collection("agent")]
    public class StepTests
    {
        private readonly AgentHost host;

        public StepTests(AgentHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Looks the result up by its ID in the agent controller and returns its stored XML
        /// content.
        /// </summary>
        private static string Xml(ResultEntity result)
        {
            // The entities the result service sends leave the XML out, so it is read in the agent's process.
            return BELTARIA.Agent.Service.Business.TaskManagement.AgentController.Current.GetResultsByID(result.ID).XmlContent;
        }

        [Fact]
        public void StoredProcedureStepCallsTheCompanyProcedureWithTheTaskParameter()
        {
            // The stand-in runs a procedure call as the PostgreSQL function of that name.
            AgentHost.Execute(Company.CompanyDb, "CREATE OR REPLACE FUNCTION TmSp_PartnersOver(minbalance int) RETURNS TABLE (CardName varchar) LANGUAGE sql AS "
                + "'SELECT CardName::varchar FROM OCRD WHERE Balance > minbalance ORDER BY CardCode'");
            // The procedure's minbalance argument takes its value from the task parameter
            // minBalance, declared as Int with value 5.
            ResultEntity result = RunNowTests.Run(host, "T700000040", "Procedure", TaskFiles.Step("Over", "Sql", "StoredProcedure", "TmSp_PartnersOver",
                "<Parameters><Parameter Name=\"minbalance\" Reference=\"@minBalance\" DirectionType=\"Input\"/></Parameters>"),
                "<Workflow><Main><call-step name=\"Over\"/></Main></Workflow>", parameters: TaskFiles.Parameter("minBalance", "Int", "5"));

            string xml = Xml(result);
            // Alpha and Beta must pass the balance filter and Gamma must not.
            Assert.Contains("Alpha", xml);
            Assert.Contains("Beta", xml);
            Assert.DoesNotContain("Gamma", xml);
        }

        [Fact]
        public void StatusStepListsTheCompanyUpgradeHistory()
        {
            // SUPG is dropped and created again so that the history holds exactly these two
            // upgrades.
            AgentHost.Execute(Company.CompanyDb, "DROP TABLE IF EXISTS SUPG");
            AgentHost.Execute(Company.CompanyDb, "CREATE TABLE SUPG (UpgType nvarchar(10) NULL, UpgDate datetime NULL, Version nvarchar(20) NULL, PatchLevel int NULL)");
            AgentHost.Execute(Company.CompanyDb, "INSERT INTO SUPG (UpgType, UpgDate, Version, PatchLevel) VALUES (N'U', '2025-03-01', N'1000180', 3), (N'U', '2026-02-01', N'1000190', 5)");
            ResultEntity result = RunNowTests.Run(host, "T700000041", "Status", TaskFiles.Step("Upgrade History", "Other", "SystemStatusStep", ""),
                "<Workflow><Main><call-step name=\"Upgrade History\"/></Main></Workflow>");

            string xml = Xml(result);
            Assert.Contains("1000180", xml);
            Assert.Contains("1000190", xml);
            // The step must report success as well as list both versions.
            Assert.Contains("Result=\"Succeeded\"", xml);
        }

        [Fact]
        public void XslStepTransformsAnEarlierStepsResultIntoAnHtmlReport()
        {
            // The task file names its stylesheet by a path beside it, which the import stores with the task.
            TaskFiles.Write(TaskServiceTests.Folder, "partners.xsl", "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\">"
                + "<html><body><h1><xsl:value-of select=\"ReportData/Head/TaskGUID\"/></h1><xsl:for-each select=\"//Row\"><p><xsl:value-of select=\"Column[1]\"/></p></xsl:for-each></body></html>"
                + "</xsl:template></xsl:stylesheet>");
            // The report files already present are noted so that Except and Single can pick out
            // the one file this run writes.
            string[] before = Directory.GetFiles(Utility.ReportsFolder, "Transform*_report.html");
            // Transform's source and sheet inputs come from task parameters naming the Partners
            // step and the stylesheet file, and its html output goes to a third parameter.
            RunNowTests.Run(host, "T700000042", "Report",
                TaskFiles.Step("Partners", "Sql", "QuerySql", "SELECT CardName FROM OCRD WHERE Balance > 100")
                + TaskFiles.Step("Transform", "Other", "XslTransformerStep", "", "<Parameters><Parameter Name=\"source\" Reference=\"source\" DirectionType=\"Input\"/>"
                    + "<Parameter Name=\"sheet\" Reference=\"sheet\" DirectionType=\"Input\"/><Parameter Name=\"html\" Reference=\"html\" DirectionType=\"Output\"/></Parameters>"),
                "<Workflow><Main><call-step name=\"Partners\"/><call-step name=\"Transform\"/></Main></Workflow><Stylesheets><Stylesheet Name=\"Partners\" URI=\"partners.xsl\"/></Stylesheets>",
                parameters: TaskFiles.Parameter("source", "String", "Partners") + TaskFiles.Parameter("sheet", "String", "partners.xsl") + TaskFiles.Parameter("html", "String", "none"));

            // Single fails if the run wrote no new report, or more than one.
            string report = Directory.GetFiles(Utility.ReportsFolder, "Transform*_report.html").Except(before).Single();
            string html = File.ReadAllText(report);
            Assert.Contains("<h1>T700000042</h1>", html);
            // Only partners with a balance over 100 reach the stylesheet, so Beta appears and
            // Alpha does not.
            Assert.Contains("<p>Beta</p>", html);
            Assert.DoesNotContain("Alpha", html);
            // Next to the report, a .report.origin.xml file records the database the data came
            // from.
            Assert.Contains("<Database><![CDATA[" + Company.DbName + "]]></Database>", File.ReadAllText(report + ".report.origin.xml"));
        }

        [Fact]
        public void PowerShellTableKeepsValuesWiderThanTheirHeaderWord()
        {
            // Format-Table output: a left aligned name and a right aligned number, each wider than its header word.
            string n = System.Environment.NewLine;
            // Parse receives the text with its table markers escaped as &lt; and &gt;, and Single
            // picks the one block it marks as a table.
            BELTARIA.Agent.Service.Business.Steps.Table table = BELTARIA.Agent.Service.Business.Steps.Table.Parse("&lt;table&gt;" + n
                + "Name        Length Mode" + n + "----        ------ ----" + n + "report.txt 1048576 -a----" + n + "&lt;endtable&gt;").Single(t => t.isTable);
            // Each cell must hold the whole value even where the value runs past the width of its
            // header word, as "report.txt" does past "Name".
            Assert.Equal(new[] { "report.txt", "1048576", "-a----" }, table.Rows[0].Cells.Select(c => c.Value.Trim()));
        }
    }
}
