/*
 * Builds result files in the shape the agent writes, hands each one to ResultProcessInfo.AddXML
 * and then reads the reporting database through the entity context to check which rows were
 * written. The constructor points the process-wide ReportingServiceController at the reporting
 * database and sets up a temporary TempResults and FailedTaskResults folder. Row, Step and Result
 * put the XML together, and Result saves it under TempResults. Every file carries the same random
 * system number, and every query filters on it, so rows that other tests leave in the shared
 * database never match. A file that is stored is deleted, an unreadable one goes to
 * FailedTaskResults, and Dispose removes the whole folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BELTARIA.Agent.Common.Entities;
using SyveTia.ResultProcessor;
using WelriVel;
using WelriVel.Tests;
using Xunit;

namespace SyveTia.Tests
{
    /// <summary>
    /// Result files in the shape the agent writes (Task/SpecialInfo/Steps/Step/Result/Row/Column) go through
    /// ResultProcessInfo.AddXML, as the result processor hands them over, into the reporting database in the
    /// SQL Server stand-in.
    /// </summary>
    public class ResultProcessingTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own GUID-named
        /// folder. Dispose deletes it recursively, together with the App_Data folder that the
        /// overview test writes.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "syvetia-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// "SN" followed by the first 12 hex digits of a GUID gives 14 characters. Single() on the
        /// customer only works because this number is new in every test.
        /// </summary>
        private readonly string systemNumber = "SN" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly ResultProcessInfo processInfo = new ResultProcessInfo();

        public ResultProcessingTests()
        {
            // The database has to exist before its connection settings are put on the controller
            // that AddXML and Open both go through.
            ReportingDatabase.EnsureCreated();
            ReportingServiceController.Current.DatabaseConfig = new DbConnectionConfig
            {
                Server = ReportingDatabase.Server, UseTrustedConnection = false, UserName = ReportingDatabase.User, Password = ReportingDatabase.Password
            };
            // Result saves the files here, and the processor deletes each one it stores.
            Directory.CreateDirectory(Path.Combine(folder, "TempResults"));
            Directory.CreateDirectory(Path.Combine(folder, "FailedTaskResults"));
            // Files that cannot be processed are moved here, so it must be set before the first
            // AddXML.
            processInfo.FailedTasksFolder = Path.Combine(folder, "FailedTaskResults");
        }

        public void Dispose()
        {
            processInfo.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Takes name/value pairs, so the argument count must be even. Row("Value", "1") gives
        /// &lt;Row&gt;&lt;Column Name="Value"&gt;1&lt;/Column&gt;&lt;/Row&gt;.
        /// </summary>
        private static XElement Row(params string[] nameValues)
        {
            var row = new XElement("Row");
            for (int i = 0; i < nameValues.Length; i += 2)
                row.Add(new XElement("Column", new XAttribute("Name", nameValues[i]), nameValues[i + 1]));
            return row;
        }

        private static XElement Step(string name, params XElement[] rows)
        {
            // Each step gets one Result element with status Successful, and all the given rows go
            // inside it.
            return new XElement("Step", new XAttribute("Name", name), new XElement("Result", new XAttribute("Status", "Successful"), rows));
        }

        /// <summary>
        /// The Task root carries the task's GUID, category, result and this test's system number.
        /// SpecialInfo always names the database SBODEMOUS, so all results of a test end up on one
        /// database row. The file name category-guid.xml cannot clash, because each call passes a
        /// fresh or deliberately repeated GUID.
        /// </summary>
        private string Result(string category, string guid, string result, params XElement[] steps)
        {
            var task = new XElement("Task",
                new XAttribute("GUID", guid), new XAttribute("Name", category + " task"), new XAttribute("Category", category),
                new XAttribute("Priority", "High"), new XAttribute("Version", "1"), new XAttribute("SystemNumber", systemNumber),
                new XAttribute("RSPVersion", "3.1"), new XAttribute("Result", result),
                new XElement("SpecialInfo",
                    new XElement("InstallationNumber", "0020123456"), new XElement("CustomerName", "Test Customer"),
                    new XElement("HardwareKey", "H1234567890"), new XElement("B1Version", "10.0"), new XElement("DBName", "SBODEMOUS"),
                    new XElement("DBVersion", "2019")),
                new XElement("Steps", steps));
            string path = Path.Combine(folder, "TempResults", category + "-" + guid + ".xml");
            new XDocument(task).Save(path);
            return path;
        }

        private static RSPSrvEntities Open()
        {
            return ReportingServiceController.Current.CreateReportingDBContext();
        }

        [Fact]
        public void SystemHealingGeneralAndRecordingResultsAreStoredAndTheirFilesRemoved()
        {
            // A System result's Database Settings row names the database, and its Installed
            // Add-Ons row becomes the S_Addon row checked below.
            string ssr = Result("System", Guid.NewGuid().ToString(), "Succeeded",
                Step("Database Settings", Row("DB Name", "SBODEMOUS", "DB Type", "Company", "System Type", "OLTP", "Recovery Model", "SIMPLE", "Collation", "SQL_Latin1", "Parametrization", "SIMPLE", "Data File Size", "100", "Log File Size", "10")),
                Step("Installed Add-Ons", Row("Add-On Name", "Payroll", "Provider Name", "Vendor", "Add-On Version", "2.0")));
            string healingGuid = Guid.NewGuid().ToString();
            string healing = Result("Healing", healingGuid, "CorruptionFound",
                Step("Check journal entries", Row("Note", "123456", "Result", "Failed", "Issue", "Unbalanced entry")));
            string generalGuid = Guid.NewGuid().ToString();
            string general = Result("SQLSimpleTask", generalGuid, "Succeeded", Step("Query", Row("Value", "1")));

            string recordingGuid = Guid.NewGuid().ToString();
            string recording = Result("User", recordingGuid, "Succeeded",
                Step("Record scenario", Row("RecordingFile", "scenario.rec", "NumberOfChunks", "1", "Created", "20261201120000", "Guid", recordingGuid)));

            // The System result goes first. The check after each call shows that file was
            // processed on its own, not just at the end.
            foreach (var file in new[] { ssr, healing, general, recording })
            {
                processInfo.AddXML(file);
                Assert.False(File.Exists(file), Path.GetFileName(file) + " was not stored");
            }
            // Nothing was moved aside, so none of the four files failed.
            Assert.Empty(Directory.GetFiles(processInfo.FailedTasksFolder));

            using (var ctx = Open())
            {
                var customer = ctx.S_CustomerMasterData.Single(c => c.SystemNumber == systemNumber);
                var database = ctx.S_DatabaseMasterData.Single(d => d.S_DatabaseServerMasterData.CustomerID == customer.ID && d.DatabaseName == "SBODEMOUS");
                Assert.Equal("Payroll", ctx.S_Addon.Single(a => a.DatabaseID == database.ID).AddonName);
                // One raw result per file, four in all, each linked to the SBODEMOUS database.
                Assert.Equal(4, ctx.T_RawResult.Count(r => r.DatabaseID == database.ID));

                var healingTask = ctx.S_TaskMasterData.Single(t => t.CustomerID == customer.ID && t.TaskGUID == healingGuid);
                var fixing = ctx.S_FixingResult.Single(f => f.TaskID == healingTask.ID);
                // The task result CorruptionFound is stored as HealthCheckResult "Corrupted" with
                // IssueFoundBeforeFixing "Yes". The step's Note column becomes the note number of
                // the issue it links to.
                Assert.Equal("Corrupted", fixing.HealthCheckResult);
                Assert.Equal("Yes", fixing.IssueFoundBeforeFixing);
                var step = ctx.S_HealthCheckOnStepLevel.Single(s => s.ResultID == fixing.ResultID);
                Assert.Equal("Check journal entries", step.StepName);
                Assert.Equal("123456", ctx.D_IssueList.Single(i => i.IssueID == step.IssueID).NoteNumber);

                var generalTask = ctx.S_TaskMasterData.Single(t => t.CustomerID == customer.ID && t.TaskGUID == generalGuid);
                // A general task's raw result keeps the whole file, so its XmlData contains the
                // task GUID.
                Assert.Contains(generalGuid, ctx.T_RawResult.Single(r => r.TaskID == generalTask.ID).XmlData);

                // The recording's archive is fetched from the share's RecordedScenarios folder; without it the
                // result is stored without binary data.
                var recordingTask = ctx.S_TaskMasterData.Single(t => t.CustomerID == customer.ID && t.TaskGUID == recordingGuid);
                var recordingResult = ctx.T_RawResult.Single(r => r.TaskID == recordingTask.ID);
                Assert.Equal("Succeeded", recordingResult.ResultStatus);
                Assert.Null(recordingResult.BinaryData);
            }
        }

        [Fact]
        public void HealingResultOfAnAgentThatNeverUploadedAndSystemSettingsRowsAreStored()
        {
            // The healing result comes first, so it creates the customer from "Start: None" (Task.cs writes it).
            string healing = Result("Healing", Guid.NewGuid().ToString(), "CorruptionFound", Step("Check", Row("Note", "1", "Result", "Failed")));
            // The file is loaded and saved back with the extra SpecialInfo element before AddXML
            // reads it.
            var doc = XDocument.Load(healing);
            doc.Root.Element("SpecialInfo").Add(new XElement("LastReportUpload", "Start: None"));
            doc.Save(healing);
            processInfo.AddXML(healing);
            // This System result arrives after the customer already exists. Its Business Settings
            // row fills S_B1BizSettings for the database.
            processInfo.AddXML(Result("System", Guid.NewGuid().ToString(), "Succeeded",
                Step("Database Settings", Row("DB Name", "SBODEMOUS", "DB Type", "Company")),
                Step("Business Settings", Row("Company Name", "Test Co", "Company Address", "Main St", "Local Currency", "EUR"))));

            using (var ctx = Open())
            {
                Assert.True(ctx.S_FixingResult.Any(f => f.S_TaskMasterData.S_CustomerMasterData.SystemNumber == systemNumber));
                Assert.Equal("EUR", ctx.S_B1BizSettings.Single(b => b.S_DatabaseMasterData.S_DatabaseServerMasterData.S_CustomerMasterData.SystemNumber == systemNumber).LocalCurrency);
            }
        }

        [Fact]
        public void OverviewDataAndStoredResultXmlAreReadBackFromTheDatabase()
        {
            string guid = Guid.NewGuid().ToString();
            // Only one result is stored, so the database's Results count below must be 1.
            processInfo.AddXML(Result("SQLSimpleTask", guid, "Succeeded", Step("Query", Row("Value", "1"))));

            string dataFolder = Path.Combine(folder, "App_Data");
            // The generator reads the reporting database and writes the overview file into
            // App_Data under this test's folder.
            new OverviewDataGenerator(dataFolder).GenerateReportingData();
            var customer = XDocument.Load(Path.Combine(dataFolder, OverviewDataGenerator.OverviewDataFileName)).Root
                .Elements("Customer").Single(c => (string)c.Attribute("SystemNumber") == systemNumber);
            var database = customer.Elements("Database").Single();
            Assert.Equal("SBODEMOUS", (string)database.Attribute("Name"));
            Assert.Equal(1, (int)database.Attribute("Results"));

            // GetResultXml is looked up by reflection in the assembly that holds
            // ReportingServiceController. It is invoked as a static method with the database ID,
            // the task GUID and the upper time bound.
            var getResultXml = typeof(ReportingServiceController).Assembly.GetType("SyveTia.Program").GetMethod("GetResultXml");
            // Results stored up to the given time; without one the query takes the current time to the second.
            string until = DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss");
            var xml = (string)getResultXml.Invoke(null, new object[] { (string)database.Attribute("ID"), guid, until });
            Assert.Contains(guid, xml);
        }

        [Fact]
        public void FormattedSearchCountsFallBackWhenMissingOrUnreadable()
        {
            // Three formatted search rows cover three cases. The count "7" is kept as "7", the
            // unreadable "many" becomes "0", and a row with no count column becomes "-1".
            processInfo.AddXML(Result("System", Guid.NewGuid().ToString(), "Succeeded",
                Step("Database Settings", Row("DB Name", "SBODEMOUS", "DB Type", "Company")),
                Step("Customization-Number of Formated Searches",
                    Row("Form ID", "139", "Number of Form ID", "7"),
                    Row("Form ID", "140", "Number of Form ID", "many"),
                    Row("Form ID", "141"))));

            using (var ctx = Open())
            {
                var counts = ctx.S_NumberOfFMS.Where(f => f.S_DatabaseMasterData.S_DatabaseServerMasterData.S_CustomerMasterData.SystemNumber == systemNumber)
                    .ToDictionary(f => f.FormID, f => f.Count);
                Assert.Equal("7", counts["139"]);
                Assert.Equal("0", counts["140"]);
                Assert.Equal("-1", counts["141"]);
            }
        }

        [Fact]
        public void ASingleDigitPatchLevelIsStoredWithTheSystemStatusReport()
        {
            // The patch level is taken from the release text after "PL". From "9.3 PL5" the
            // customer row gets "5".
            processInfo.AddXML(Result("System", Guid.NewGuid().ToString(), "Succeeded",
                Step("Database Settings", Row("DB Name", "SBODEMOUS", "DB Type", "Company")),
                Step("SAP JalbeVio Software Information - Server", Row("B1 Release Version", "9.3 PL5"))));

            using (var ctx = Open())
                Assert.Equal("5", ctx.S_CustomerMasterData.Single(c => c.SystemNumber == systemNumber).B1PatchLevel);
        }

        [Fact]
        public void AHealingResultUploadedAgainKeepsOneRowPerStep()
        {
            string guid = Guid.NewGuid().ToString();
            // The same healing result with the same GUID is processed twice. The Single calls show
            // there is still one task and one raw result, and the count shows there is one step
            // row.
            for (int i = 0; i < 2; i++)
                processInfo.AddXML(Result("Healing", guid, "CorruptionFound", Step("Check journal entries", Row("Note", "123456", "Result", "Failed"))));

            using (var ctx = Open())
            {
                var task = ctx.S_TaskMasterData.Single(t => t.S_CustomerMasterData.SystemNumber == systemNumber && t.TaskGUID == guid);
                var result = ctx.T_RawResult.Single(r => r.TaskID == task.ID);
                Assert.Equal(1, ctx.S_HealthCheckOnStepLevel.Count(s => s.ResultID == result.ID));
            }
        }

        [Fact]
        public void ASucceededFixIsKeptWhileLaterReportsFindTheDatabaseHealthy()
        {
            // One fix is told by a system status report, the other by a healing result; a later report finds both healthy.
            string reported = Guid.NewGuid().ToString(), healed = Guid.NewGuid().ToString();
            var settings = Step("Database Settings", Row("DB Name", "SBODEMOUS", "DB Type", "Company"));
            // Builds a row of the corrections step for one task GUID and one status.
            Func<string, string, XElement> correction = (guid, status) => Row("GUID", guid, "Name", "Fix", "Priority", "High", "Status", status);
            // The first report tells the processor the reported fix succeeded.
            processInfo.AddXML(Result("System", Guid.NewGuid().ToString(), "Succeeded", settings,
                Step("Corrections Indicated By Remote Support Platform", correction(reported, "CorruptionFixSucceeded"))));
            // A healing result with no steps tells the processor the second fix succeeded.
            processInfo.AddXML(Result("Healing", healed, "CorruptionFixSucceeded"));
            // A later report lists both fixes as Succeeded. The asserts show the stored fixing
            // results are kept, and the healed task's health check becomes Healthy.
            processInfo.AddXML(Result("System", Guid.NewGuid().ToString(), "Succeeded", settings,
                Step("Corrections Indicated By Remote Support Platform", correction(reported, "Succeeded"), correction(healed, "Succeeded"))));

            using (var ctx = Open())
            {
                Func<string, S_FixingResult> fix = guid => ctx.S_FixingResult.Single(f => f.S_TaskMasterData.S_CustomerMasterData.SystemNumber == systemNumber && f.S_TaskMasterData.TaskGUID == guid);
                Assert.Equal("Suceed", fix(reported).FixingResult);
                Assert.Equal("Succeed", fix(healed).FixingResult);
                Assert.Equal("Healthy", fix(healed).HealthCheckResult);
            }
        }

        [Fact]
        public void UnreadableResultFileIsMovedToFailedTasksAndNothingIsStored()
        {
            string broken = Path.Combine(folder, "TempResults", "broken.xml");
            // The elements are never closed, so the file cannot be read as XML.
            File.WriteAllText(broken, "<Task SystemNumber=\"" + systemNumber + "\"><SpecialInfo>");

            processInfo.AddXML(broken);

            Assert.False(File.Exists(broken));
            Assert.True(File.Exists(Path.Combine(processInfo.FailedTasksFolder, "broken.xml")));
            // After the failure the processor is no longer marked as working.
            Assert.False(processInfo.IsWorking);
            using (var ctx = Open())
                Assert.False(ctx.S_CustomerMasterData.Any(c => c.SystemNumber == systemNumber));
        }
    }
}
