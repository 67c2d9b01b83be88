/*
 * Checks how rating scripts rate a task run's cells, steps, groups and whole result. Rating builds
 * a rating entity whose script is wrapped in CDATA and whose three levels share one description
 * and solution. The test runs a two-step task in two groups through RunNowTests.Run, loads the
 * stored result XML in the agent's process, and reads the ratings by XPath.
 */
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class RatingTests
    {
        private readonly AgentHost host;

        public RatingTests(AgentHost host)
        {
            this.host = host;
        }

        private static string Rating(string name, string script)
        {
            const string outcome = "<Description>d</Description><Solution>s</Solution>";
            // The name serves as the title too; the CDATA keeps a comparison such as "> 100" in
            // the SQL from being parsed as XML.
            return "<RatingEntity><Name>" + name + "</Name><Title>" + name + "</Title><GeneralDescription>g</GeneralDescription><Script><![CDATA[" + script
                + "]]></Script><HanaScript/><Poor>" + outcome + "</Poor><Acceptable>" + outcome + "</Acceptable><Excellent>" + outcome + "</Excellent></RatingEntity>";
        }

        [Fact]
        public void RatingScriptsRateColumnsAndStepsAndTheLowestGroupRatesTheResult()
        {
            // Each Balance is rated by its own value; the step keeps the lowest rating of its rows.
            string balances = TaskFiles.Step("Balances", "Sql", "QuerySql", "SELECT CardCode, Balance FROM OCRD ORDER BY CardCode",
                "<ColumnRating>" + Rating("Balance", "SELECT CASE WHEN ${this_column} > 100 THEN 1 ELSE 3 END") + "</ColumnRating>").Replace("<Step ", "<Step Group=\"Money\" ");
            // The count step always scores 3 and is the only step of group Partners.
            string count = TaskFiles.Step("Count", "Sql", "QuerySql", "SELECT COUNT(*) AS Partners FROM OCRD",
                "<GeneralRating>" + Rating("Count", "SELECT 3") + "</GeneralRating>").Replace("<Step ", "<Step Group=\"Partners\" ");
            ResultEntity result = RunNowTests.Run(host, "T700000060", "Rated", balances + count,
                "<Workflow><Main><call-step name=\"Balances\"/><call-step name=\"Count\"/></Main></Workflow>");

            // The entities the result service sends leave the XML out, so it is read in the agent's process.
            result = BELTARIA.Agent.Service.Business.TaskManagement.AgentController.Current.GetResultsByID(result.ID);
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(result.XmlContent);
            Assert.Equal("Poor", xml.SelectSingleNode("//Step[@Name='Balances']//Row[Column='C002']/Column[@Name='Balance']/@Rating").Value);
            Assert.Equal("Excellent", xml.SelectSingleNode("//Step[@Name='Balances']//Row[Column='C001']/Column[@Name='Balance']/@Rating").Value);
            // C002's Poor is the lowest row rating, so the Balances step is Poor.
            Assert.Equal("Poor", xml.SelectSingleNode("//Step[@Name='Balances']/Result/@Rating").Value);
            Assert.Equal("Excellent", xml.SelectSingleNode("//Step[@Name='Count']/Result/@GeneralRating").Value);
            // Partners holds only the Count step, so it is Excellent, while the Poor of group
            // Money makes the whole task Poor.
            Assert.Equal("Excellent", xml.SelectSingleNode("/Task/Overview/Group[@Name='Partners']/@Rating").Value);
            Assert.Equal("Poor", xml.SelectSingleNode("/Task/Overview/@Rating").Value);
            // The entity's own rating matches the overview rating in the XML.
            Assert.Equal("Poor", result.GeneralRating);
        }
    }
}
