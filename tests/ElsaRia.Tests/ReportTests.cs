/*
 * Seeds the reporting database through ReportingSite.Insert with a fresh customer and checks the
 * site's pages against it. The pages covered are the installed base charts, the issue and result
 * lists filtered by the customer, task details, a recording download, and deleting filtered
 * results. xUnit builds a new instance for every test, so each test gets its own sn and the rows
 * tied to it.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ElsaRia.Tests
{
    /// <summary>
    /// One customer per test in the reporting database: a database, a recent Healing result (with a health-check
    /// issue and a recording) and an old System result (with another issue), read back through the pages.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// EL plus the first 12 hex digits of a GUID gives each instance a distinct system number.
        /// </summary>
        private readonly string sn = "EL" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string customer;
        private readonly string healingGuid = Guid.NewGuid().ToString();
        /// <summary>
        /// The recording bytes contain a GUID, so the download is compared against bytes that no
        /// other row holds.
        /// </summary>
        private readonly byte[] recording = Encoding.ASCII.GetBytes("PK recording bytes " + Guid.NewGuid());

        public ReportTests()
        {
            // customer is the value posted for ddl_systemNumber: the system number followed by the
            // customer name in brackets.
            customer = sn + "[Customer " + sn + "]";
            string site = ReportingSite.BaseUrl;
            // Insert returns the new row's ID, which links each row to its parent in turn:
            // country, customer, database server, database, tasks and results.
            int country = ReportingSite.Insert("D_Country", "CountryCode", "X", "CountryName", "Country " + sn);
            int customerId = ReportingSite.Insert("S_CustomerMasterData", "CountryID", country, "SystemNumber", sn, "CustomerName", "Customer " + sn,
                "InstallationNumber", "0020123456", "UpdateOn", DateTime.Now, "UpdateBy", "test", "B1Version", "1000190", "RSPVersion", "3.1", "SDKVersion", "10");
            int server = ReportingSite.Insert("S_DatabaseServerMasterData", "CustomerID", customerId, "DatabaseType", "MSSQL", "Version", "2019", "Language", "English",
                "MemoryAllocated", "4096", "Collation", "SQL_Latin1", "DefaultIndexFillFactor", "0", "MinimumServerMemory", "0", "MaximumServerMemory", "4096");
            int database = ReportingSite.Insert("S_DatabaseMasterData", "DatabaseName", "DB_" + sn, "Type", "Company", "DatabaseServerID", server, "Version", "1",
                "SystemType", "OLTP", "DataFileSize", "2048 mb", "LogFileSize", "10 mb", "RecoveryModel", "SIMPLE", "Parametrization", "SIMPLE", "Collation", "SQL_Latin1", "BackupCount", "0");
            int healing = ReportingSite.Insert("S_TaskMasterData", "TaskGUID", healingGuid, "CustomerID", customerId, "Version", "1", "Priority", "High", "Category", "Healing", "TaskName", "Heal " + sn);
            int system = ReportingSite.Insert("S_TaskMasterData", "TaskGUID", Guid.NewGuid().ToString(), "CustomerID", customerId, "Version", "1", "Priority", "High", "Category", "System", "TaskName", "Check " + sn);
            // The recent result belongs to the Healing task, is stamped now, and carries the
            // recording as BinaryData together with its file name.
            int recent = ReportingSite.Insert("T_RawResult", "DatabaseID", database, "TaskID", healing, "Timestamp", DateTime.Now, "RSPVersion", "3.1", "ResultStatus", "CorruptionFound",
                "XmlData", "<Task>healing result " + sn + "</Task>", "BinaryFileName", "rec-" + sn + ".zip", "BinaryData", recording);
            // The old result belongs to the System task and carries a date years back, so a date
            // filter starting yesterday leaves it out.
            int old = ReportingSite.Insert("T_RawResult", "DatabaseID", database, "TaskID", system, "Timestamp", new DateTime(2020, 1, 15), "RSPVersion", "3.1", "ResultStatus", "Succeeded", "XmlData", "<Task/>");
            Issue(recent, "recent issue " + sn);
            Issue(old, "old issue " + sn);
        }

        /// <summary>
        /// Adds an issue row and ties it to a result through a failed step record. Both issues name
        /// the Healing task's GUID as TaskID.
        /// </summary>
        private void Issue(int result, string text)
        {
            int issue = ReportingSite.Insert("D_IssueList", "NoteNumber", "N" + result, "TaskID", healingGuid, "ShortText", text);
            ReportingSite.Insert("S_HealthCheckOnStepLevel", "ResultID", result, "StepName", "Step", "StepResult", "Failed", "IssueID", issue);
        }

        /// <summary>
        /// Posts the result list form with this customer and a category and presses the given
        /// button, which is Search unless a test passes another one.
        /// </summary>
        private ReportingSite.Page ResultsOfCategory(string category, string button = "btn_search", string buttonText = "Search")
        {
            var page = ReportingSite.Request("ResultList.aspx");
            return ReportingSite.PostBack("ResultList.aspx", page, "ddl_systemNumber", customer, "ddlTaskCategory", category, button, buttonText);
        }

        [Fact]
        public void InstalledBaseChartsCountTheCustomersOfTheReportingDatabase()
        {
            // The expected counts span the whole database rather than this customer alone, because
            // the charts cover every customer.
            int release10 = ReportingSite.Count("SELECT COUNT(*) FROM S_CustomerMasterData WHERE B1Version LIKE '1000%'");
            // DataFileSize is stored as text, so the count matches the exact string '2048 mb' that
            // the seeded database uses.
            int twoGigabytes = ReportingSite.Count("SELECT COUNT(*) FROM S_DatabaseMasterData WHERE DataFileSize = '2048 mb'");
            string html = ReportingSite.Request("InstalledBase.aspx").Text;
            // The four charts are embedded in the page as base64 PNG images.
            Assert.Equal(4, Regex.Matches(html, "<img[^>]*src=\"data:image/png;base64,").Count);
            // A chart label shows the count in brackets and again after the colon. Customers whose
            // B1Version starts with 1000 form the B1 10.0 slice.
            Assert.Contains("B1 10.0 [" + release10 + "]: " + release10, html);
            // The country created for this customer is unique, so its slice holds exactly one
            // customer.
            Assert.Contains("Country " + sn + " [1]: 1", html);
            Assert.Contains("1 - 10: " + twoGigabytes, html); // the (1, 10] GB slice
        }

        [Fact]
        public void IssueAndResultListsShowWhatTheFilterSelectsAndTaskDetailsOpen()
        {
            var issuePage = ReportingSite.Request("IssueList.aspx");
            // fromDate is yesterday, written as MM/dd/yyyy with the invariant culture, so the
            // recent issue passes the filter and the old result's issue does not.
            string issues = ReportingSite.PostBack("IssueList.aspx", issuePage, "ddl_systemNumber", customer, "fromDate", DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), "btn_search", "Search").Text;
            Assert.Contains("recent issue " + sn, issues);
            Assert.DoesNotContain("old issue " + sn, issues);

            string results = ResultsOfCategory("Healing").Text;
            Assert.Contains("Heal " + sn, results);
            // The Healing category keeps the System task's result out of the list.
            Assert.DoesNotContain("Check " + sn, results);

            // The details link for the Healing task is taken from the list. It is HTML decoded
            // before the request because the href holds entities.
            string details = Regex.Match(results, "href=\"(TaskDetails.aspx\\?Task=" + healingGuid + "[^\"]*)\"").Groups[1].Value;
            var taskPage = ReportingSite.Request(WebUtility.HtmlDecode(details));
            Assert.Equal(HttpStatusCode.OK, taskPage.Status);
            Assert.Contains("Task " + healingGuid, taskPage.Text);
            // The result's XmlData appears HTML encoded in the details page.
            Assert.Contains("&lt;Task&gt;healing result " + sn, taskPage.Text);
            // Replacing the task GUID with an unknown one yields the page's "no result" message
            // rather than an error.
            Assert.Contains("No result of this task is stored", ReportingSite.Request(WebUtility.HtmlDecode(details).Replace(healingGuid, Guid.NewGuid().ToString())).Text);
        }

        [Fact]
        public void ATaskNameTypedOverTheLinkedOneIsSearched()
        {
            // The list opens with the Healing task name in the query string, and the Check name is
            // then typed into taskName; the results show that the typed name wins.
            string linked = "ResultList.aspx?Task=" + WebUtility.UrlEncode("Heal " + sn);
            var page = ReportingSite.Request(linked);
            string results = ReportingSite.PostBack(linked, page, "ddl_systemNumber", customer, "ddlTaskCategory", "All", "taskName", "Check " + sn, "btn_search", "Search").Text;
            Assert.Contains("Check " + sn, results);
            Assert.DoesNotContain("Heal " + sn, results);
        }

        [Fact]
        public void ARecordingIsDownloadedFromTheResultList()
        {
            var results = ResultsOfCategory("All");
            // The download is a __doPostBack link whose text begins with the file name. Its event
            // target is captured whether the quotes are written plainly or as &#39;.
            string target = Regex.Match(results.Text, "__doPostBack\\((?:'|&#39;)([^'&]+)(?:'|&#39;)[^>]*>rec-" + sn).Groups[1].Value;
            // Posting that target as __EVENTTARGET with the same filter returns the file bytes
            // instead of a page.
            var download = ReportingSite.PostBack("ResultList.aspx", results, "__EVENTTARGET", target, "ddl_systemNumber", customer, "ddlTaskCategory", "All");
            Assert.Equal(recording, download.Body);
            Assert.Contains("filename=rec-" + sn + ".zip", download.Headers["Content-Disposition"]);
        }

        [Fact]
        public void DeleteFilteredDeletesTheResultsTheFilterSelects()
        {
            // Delete filtered with category Healing removes the single Healing result of this
            // customer.
            var deleted = ResultsOfCategory("Healing", "btn_del_filtered", "Delete filtered");
            Assert.Contains("1 record(s) have been deleted.", deleted.Text);
            // Counts the results left for this customer's tasks in one category, joining results
            // to tasks and tasks to customers.
            const string left = "SELECT COUNT(*) FROM T_RawResult r JOIN S_TaskMasterData t ON r.TaskID = t.ID JOIN S_CustomerMasterData c ON t.CustomerID = c.ID WHERE c.SystemNumber = @sn AND t.Category = @category";
            Assert.Equal(0, ReportingSite.Count(left, "@sn", sn, "@category", "Healing"));
            // The System result remains, so the deletion stayed within the selected category.
            Assert.Equal(1, ReportingSite.Count(left, "@sn", sn, "@category", "System"));
        }
    }
}
