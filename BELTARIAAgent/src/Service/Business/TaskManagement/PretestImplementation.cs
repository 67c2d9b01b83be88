/*
 * Runs a pretest tool shipped inside a package against a company database and turns the outcome
 * into a pass flag and an XML result table. DoPretest checks the package file, manifest and
 * command line. A disposable PretestEnvironment then extracts the package into a fresh temp folder
 * and ends any running process with the tool's name. BuildCommandLine fills connection
 * placeholders into the package command, and QuoteArgument rebuilds the argument string before the
 * tool gets fifteen minutes to run. The latest run's rows are read back from the database and
 * rendered by GenerateResult as a two-element array of flag text and XML; the file-based
 * GenerateResult overload parses a text log or XML summary instead.
 */
using System;
using System.Xml;
using System.Web;
using System.Linq;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using System.Collections.Generic;
using BELTARIA.Agent.Common.DataAccessing;
using System.Diagnostics;
using System.IO;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    internal class PretestImplementation
    {
        /// <summary>
        /// Wait limit in milliseconds for the started tool: 900000 ms is 15 minutes, after which
        /// DoPretest kills it and throws.
        /// </summary>
        private static readonly int PRETEST_EXECUTE_TIMEOUT = 900000;
        /// <summary>
        /// Process name, without extension, that PretestEnvironment looks up and kills both before
        /// the run and during cleanup.
        /// </summary>
        private static readonly String PRETEST_EXECUTABLE_FRIENDLY_NAME = "upgrade";
        /// <summary>
        /// One row of the latest pretest run as read from the database; its setters normalise raw
        /// column text so GenerateResult can use it directly.
        /// </summary>
        private class PretestResult
        {
            /// <summary>
            /// Captures the digits right after a slash, so for an address such as "notes/2451/view"
            /// the Note group is "2451".
            /// </summary>
            private const string SAPNoteNumberPattern = @"[/](?<Note>[0-9]+)";
            private Regex SAPNoteRegex = new Regex(SAPNoteNumberPattern,RegexOptions.IgnoreCase);

            public string TestID { get; set; }
            public string TestDesc { get; set; }

            private string sapNoteAdress;
            public string SAPNoteAddress
            {
                get { return sapNoteAdress; }
                // Besides storing the address, the setter takes the first slash-digits match as
                // the note number; when nothing matches FirstOrDefault gives null and the number
                // keeps its earlier value, which starts as an empty string.
                set
                {
                    sapNoteAdress = value;
                    String note = SAPNoteRegex.Matches(value).Cast<Match>().Select(it => it.Groups["Note"].Value).FirstOrDefault();
                    if (note != null)
                    {
                        this.sapNodeNumber = note;
                    }
                }
            }

            /// <summary>
            /// Starts empty so the link text in GenerateResult is blank rather than null when the
            /// address holds no number.
            /// </summary>
            private String sapNodeNumber = String.Empty;
            public string SAPNodeNumber { get { return this.sapNodeNumber; } }

            private string result;
            public string Result
            {
                get { return result; }
                // Maps the one-letter code case-insensitively, for example "E" or "e" to "Error";
                // any other text, including an empty string, becomes "N/A". GenerateResult
                // compares against the mapped word "Error", not the raw letter.
                set
                {
                    switch (value.ToLower())
                    {
                        case "k":
                            result = "Skipped";
                            break;
                        case "s":
                            result = "Succeed";
                            break;
                        case "w":
                            result = "Warning";
                            break;
                        case "e":
                            result = "Error";
                            break;
                        default:
                            result = "N/A";
                            break;
                    }
                }
            }

            public string BeginTime { get; set; }
            public string EndTime { get; set; }
        }

        /// <summary>
        /// Owns a temp folder for one pretest run: the constructor prepares it, and Dispose removes
        /// it and stops any tool process still running, so callers hold it in a using block.
        /// </summary>
        private class PretestEnvironment : IDisposable
        {
            private string file;
            private string manifest;

            public String OutputPath { get; private set; }
            public String PackagePath { get; private set; }
            public String Root { get; private set; }

            public PretestEnvironment(string file, string manifest)
            {
                this.file = file;
                this.manifest = manifest;
                this.Init();
            }

            /// <summary>
            /// Each instance gets a new GUID-named root under the system temp path, so concurrent
            /// or leftover runs never share folders.
            /// </summary>
            private void Init()
            {
                this.Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                this.OutputPath = Path.Combine(this.Root, "output");
                this.PackagePath = Path.Combine(this.Root, "package");

                // CreateDirectory also creates the root, which Dispose later deletes recursively.
                Directory.CreateDirectory(this.OutputPath);

                this.Extract();

                // Runs after extraction so no earlier copy of the tool is still running when
                // DoPretest starts a new one.
                this.KillB1InstancesIfAny();
            }

            /// <summary>
            /// A failure to kill one process is logged and the loop moves on to the rest, so
            /// cleanup never stops partway.
            /// </summary>
            private void KillB1InstancesIfAny()
            {
                var processes = Process.GetProcessesByName(PretestImplementation.PRETEST_EXECUTABLE_FRIENDLY_NAME);
                foreach (var process in processes)
                {
                    try
                    {
                        process.Kill();
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error(string.Format("Failed to kill {0} [{1}]", PRETEST_EXECUTABLE_FRIENDLY_NAME, process.Id), ex);
                    }
                }
            }

            /// <summary>
            /// Only the entries the manifest selects are extracted into PackagePath.
            /// </summary>
            private void Extract()
            {
                var zipper = new ZipWrapper();
                // The handler turns each error the zipper reports into an
                // InvalidOperationException that names the failing entry.
                zipper.ZipError += new EventHandler<ZipErrorEventArgs>(this.zipper_ZipError);
                zipper.ExtractFile(this.file, this.PackagePath, this.manifest);
                LogManager.Logger.Debug("Extracted package to pretest environment: {0}", this.PackagePath);
            }

            private void zipper_ZipError(object sender, ZipErrorEventArgs e)
            {
                throw new InvalidOperationException("Failed to extract zip file: " + e.FileName, e.Exception);
            }

            /// <summary>
            /// Errors during cleanup are logged and swallowed, so leaving the using block never
            /// replaces the run's result or its exception with a cleanup failure.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    this.KillB1InstancesIfAny();

                    Directory.Delete(this.Root, true);
                    LogManager.Logger.Debug("Pretest environment was cleaned up.");
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to delete temp folder of pretest environment", ex);
                }
            }
        }

        /// <summary>
        /// Returns { "True" or "False", result XML }. The order of steps matters: inputs are
        /// validated before any temp folder is made, and results are read only after the tool has
        /// exited.
        /// </summary>
        public String[] DoPretest(PackageEntity package, CompanyEntity company)
        {
            String manifest = package.Manifest;
            String cmdLine = package.CommandLine;
            String file = BELTARIA.Agent.Service.Business.Utilities.RSPBizUtilities.GetPackageFileName(package, 0);

            if (!System.IO.File.Exists(file))
                throw new FileNotFoundException(file);
            if (string.IsNullOrEmpty(manifest))
                throw new InvalidOperationException("Manifest of package doesn't exist");
            if (string.IsNullOrEmpty(cmdLine))
                throw new InvalidOperationException("Pretest execution commandline is missing");

            using (var env = new PretestEnvironment(file, manifest))
            {
                // Writes the output folder path as UTF-16 into a text file in the package folder,
                // which is also the working directory of the started tool.
                var bopath = Path.Combine(env.PackagePath, "b1-config-path.txt");
                File.WriteAllText(bopath, env.OutputPath, Encoding.Unicode);

                // The first element is the executable and the rest are its arguments; each is
                // re-quoted so values holding blanks, such as a quoted path, reach the tool as one
                // argument.
                var commands = BuildCommandLine(cmdLine, company);
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    WorkingDirectory = env.PackagePath,
                    FileName = commands[0],
                    Arguments = string.Join(" ", commands.Skip(1).Select(QuoteArgument)),
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                Process process = Process.Start(startInfo);

                // WaitForExit returns false when the limit passes first; the process is then
                // killed before the TimeoutException, and Dispose still runs because the using
                // block is exited by the throw.
                if (!process.WaitForExit(PRETEST_EXECUTE_TIMEOUT))
                {
                    process.Kill();
                    LogManager.Logger.Error("Pretest execution timed out.");
                    throw new TimeoutException("Pretest execution timed out.");
                }

                // The tool's exit code is not checked; success is judged only from the rows it
                // left in the database.
                return GenerateResult(ReadPreUpgradeResult(company));
            }
        }

        /// <summary>
        /// Returns an empty list when no connection is known for the company or the query gives no
        /// QueryDataResult; otherwise one entry per PUTR1 row of the run with the highest SerialNum
        /// in PUTR.
        /// </summary>
        private IEnumerable<PretestResult> ReadPreUpgradeResult(CompanyEntity company)
        {
            List<PretestResult> Result = new List<PretestResult>();
            var b1Connection = AgentController.Current.GetB1ConnectionEntityByCompany(company);
            if (b1Connection != null)
            {
                using (var accesser = DataAccesserFactory.CreateCompanyDataAccesser(b1Connection, company.DbName))
                using (var resultSet = accesser.ExecuteQueryScript("select \"TestID\", \"TestDesc\", \"Result\", \"BeginTime\", \"EndTime\", \"SAPNote\" from \"PUTR1\" where \"SerialNum\" in (select top 1 \"SerialNum\" from \"PUTR\" order by \"SerialNum\" desc)"))
                {
                    var queryDataResult = resultSet as QueryDataResult;
                    if (queryDataResult != null)
                        using (var reader = queryDataResult.Reader)
                        {
                            while (reader.Read())
                            {
                                string testDesc = reader["TestDesc"].ToString();
                                // Strips numbered prefixes such as "(12) " and then the
                                // note-reference phrase matched by the second pattern, so "(12)
                                // Check tables" becomes "Check tables".
                                testDesc = Regex.Replace(testDesc, @"[(][0-9]+[)]\s+", "", RegexOptions.IgnoreCase);
                                testDesc = Regex.Replace(testDesc, @"SAP\s+note[s]?[:\s]\s?[0-9]+", "", RegexOptions.IgnoreCase);

                                Result.Add(new PretestResult()
                                {
                                    TestID = reader["TestID"].ToString(),
                                    TestDesc = testDesc,
                                    SAPNoteAddress = reader["SAPNote"].ToString(),
                                    Result = reader["Result"].ToString(),
                                    BeginTime = reader["BeginTime"].ToString(),
                                    EndTime = reader["EndTime"].ToString()
                                });
                            }
                        }
                }
            }

            return Result;
        }

        /// <summary>
        /// The overall flag starts true and turns false only when some row maps to "Error";
        /// Warning, Skipped and N/A rows still pass, and an empty sequence gives "True" with an
        /// empty Result element.
        /// </summary>
        private string[] GenerateResult(IEnumerable<PretestResult> pretestResults)
        {
            var result = true;
            StringBuilder rows = new StringBuilder();
            foreach (var item in pretestResults)
            {
                // Duration is the parsed end time minus the parsed begin time, shown through
                // TimeSpan.ToString, for example "00:01:30" for a 90-second check.
                TimeSpan tsTimeOut = DateUtility.SpecificParse(item.EndTime) - DateUtility.SpecificParse(item.BeginTime);

                StringBuilder columns = new StringBuilder();
                columns.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Check ID", "String", System.Security.SecurityElement.Escape(item.TestID)));
                columns.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Result", "String", System.Security.SecurityElement.Escape(item.Result)));
                columns.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Duration", "String", System.Security.SecurityElement.Escape(tsTimeOut.ToString())));
                columns.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Decription", "String", System.Security.SecurityElement.Escape(item.TestDesc)));
                // The whole anchor is escaped, so the link reaches the XML as text such as "&lt;a
                // href=...&gt;2451&lt;/a&gt;", to be read back as markup by whatever consumes the
                // column.
                columns.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "SAP Note", "String", System.Security.SecurityElement.Escape("<a href=\""+ item.SAPNoteAddress + "\" >"+ item.SAPNodeNumber+"</a>")));
                
                rows.Append(string.Format("\r\n<Row Id=\"{0}\">    \r\n\t{1}\r\n</Row>", item.TestID, columns.ToString()));

                //check result
                {
                    if (item.Result == "Error")
                    {
                        result = false;
                    }
                }
            }
            // Element 0 is the flag as bool.ToString gives it ("True" or "False"); element 1 is
            // the XML, whose Status attribute is always "Successful" whatever the rows hold.
            return new string[] { result.ToString(), string.Format("\r\n<Result Status=\"{0}\" Type=\"Data\">    \r\n\t{1}\r\n</Result>", "Successful", rows.ToString()) };
        }

        /// <summary>
        /// Picks the parser by file extension, case-insensitively: ".txt" goes through the log
        /// parser, ".xml" through the summary transform, and any other name throws
        /// NotSupportedException.
        /// </summary>
        private String[] GenerateResult(String fileName)
        {
            if (fileName.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
            {
                var resultContent = GetResults(fileName);
                var ret = CreateResultFromLog(resultContent);
                return GetRatingResult(ret);
            }
            else if (fileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                string ret = TransformXml(fileName);
                return GetRatingResult(ret);
            }

            throw new NotSupportedException("Unknown result file: " + fileName);
        }

        /// <summary>
        /// Same two-element shape as the database path: the rating as "True" or "False", then the
        /// XML unchanged.
        /// </summary>
        private String[] GetRatingResult(String rawXml)
        {
            return new String[] { RatingResult(rawXml).ToString(), rawXml };
        }

        /// <summary>
        /// Any parse or query failure is logged and rated false, so malformed XML never counts as a
        /// pass.
        /// </summary>
        private bool RatingResult(String rawXml)
        {
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(rawXml);
                var resultEnum =
                    from XmlNode node in doc.SelectNodes("Result/Row/Column")
                    select node.InnerText;
                // Every Column text must be exactly "Succeeded" or "Warning"; All is true on an
                // empty set, so a Result with no columns passes.
                return resultEnum.All(p => p == "Succeeded" || p == "Warning");
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to rating pretest result", e);
                return false;
            }
        }

        /// <summary>
        /// Builds a single row with Id 1 in which each checkID becomes one column named "[ID]
        /// description" whose text is its result. Every checkID needs an ID attribute plus
        /// description and result children, or a NullReferenceException ends the transform.
        /// </summary>
        private string TransformXml(string xmlFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);
            StringBuilder columns = new StringBuilder();
            foreach (XmlNode node in doc.SelectNodes("/summary/databaseDetail/checkIDs/checkID"))
            {
                // Double quotes in description and result are turned into apostrophes before
                // escaping.
                columns.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", System.Security.SecurityElement.Escape(string.Format("[{0}] {1}", node.Attributes["ID"].Value, System.Security.SecurityElement.Escape(node.SelectSingleNode("description").InnerText.Replace("\"", "'")))), "String", System.Security.SecurityElement.Escape(node.SelectSingleNode("result").InnerText.Replace("\"", "'"))));
            }
            string rows = string.Format("\r\n<Row Id=\"{0}\">    \r\n\t{1}\r\n</Row>", 1, columns.ToString());
            return string.Format("\r\n<Result Status=\"{0}\" Type=\"Data\">    \r\n\t{1}\r\n</Result>", "Successful", rows);
        }

        /// <summary>
        /// Lays out the parsed log as one row with Id 1: each dictionary key becomes a column name
        /// and its value the column text.
        /// </summary>
        private string CreateResultFromLog(Dictionary<string, string> result)
        {
            StringBuilder columns = new StringBuilder();
            foreach (var item in result)
            {
                columns.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", System.Security.SecurityElement.Escape(item.Key), "String", System.Security.SecurityElement.Escape(item.Value)));
            }
            string rows = string.Format("\r\n<Row Id=\"{0}\">    \r\n\t{1}\r\n</Row>", 1, columns.ToString());
            return string.Format("\r\n<Result Status=\"{0}\" Type=\"Data\">    \r\n\t{1}\r\n</Result>", "Successful", rows);
        }


        /// <summary>
        /// Returns description-to-result pairs from a UTF-16 log. Any exception, including a
        /// missing file or a repeated description rejected by Dictionary.Add, is swallowed, so the
        /// caller gets whatever was collected before it.
        /// </summary>
        private Dictionary<string, string> GetResults(string fileName)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            try
            {
                string strContent = string.Empty;

                using (StreamReader reader = new StreamReader(fileName, Encoding.Unicode))
                {
                    strContent = reader.ReadToEnd();
                }

                // Each separator line becomes "</tag><tag>", so only text lying between two
                // separators forms a tag block; text before the first or after the last separator
                // is never matched.
                strContent = Regex.Replace(strContent, @"[*]+[ ]+#[ ]#\tTID=[0-9]+\tLogger.cpp\t[0-9]+", "</tag><tag>", RegexOptions.IgnoreCase);

                var descRegex = new Regex(@"[d]esc:(?<Desc>\s+\([0-9]+\)\s+[""\w+\s+;\(\):]+)#\s+#", RegexOptions.IgnoreCase);
                var resultRegex = new Regex(@"[T]est[ ]+result:[ ](?<Result>[a-z]+)[ ]#[ ]#", RegexOptions.IgnoreCase);
                var pattern = @"[<]tag>(?<Content>[\s\S]*?)</tag>";
                var reg = new Regex(pattern, RegexOptions.IgnoreCase);
                var matches = reg.Matches(strContent);
                // Blocks without a description are skipped; a block with a description but no
                // result line is kept with an empty result.
                foreach (Match match in matches)
                {
                    string content = match.Groups["Content"].Value;
                    string desc = descRegex.Match(content).Groups["Desc"].Value;
                    string result = resultRegex.Match(content).Groups["Result"].Value;
                    if (!string.IsNullOrEmpty(desc))
                    {
                        ret.Add(desc.Trim(), result.Trim());
                    }
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        private string[] BuildCommandLine(string command, CompanyEntity company)
        {

            // Starting values; all but the server type and the credentials are replaced below, and
            // the credentials are replaced only for non-trusted connections.
            string dbServerType = "4";
            string server = "localhost";
            string dbUserName = "sa";
            string dbPassword = "sa";
            string dbTrusted = "false";
            string companyDb = "SBO-COMMON";

            var b1Connection = AgentController.Current.GetB1ConnectionEntityByCompany(company);
            if (b1Connection == null)
                throw new InvalidOperationException(string.Format("Cannot find database connection for company [{0}]", company.Name));

            var dbVersionString = BELTARIA.Agent.Service.Business.Data.DatabaseManagerFactory.CurrentByConnection(b1Connection).GetServerVersion(b1Connection);
            //<=9        SQL server 2005
            //10	    SQl server 2008
            //11	    SQl server 2012
            int dbMajorVersion;
            // Takes the major version before the first dot: "11.0.2100" gives 11 and type "6",
            // "9.00.5000" gives type "4", and a missing or unparsable version leaves 0, so the
            // type stays "4".
            int.TryParse((dbVersionString ?? string.Empty).Split('.')[0].Trim(), out dbMajorVersion);
            if (dbMajorVersion >= 10)
                dbServerType = "6";
            else if (dbMajorVersion >= 9)
                dbServerType = "4";

            // The cast needs the helper to return a SqlConnectionStringBuilder; any other builder
            // gives null and a NullReferenceException on the next line.
            var connstrBuilder = DbConnectionHelperFactory.GetHelper().PrepareSystemDBConnectionStringBuilder(b1Connection) as System.Data.SqlClient.SqlConnectionStringBuilder;
            server = connstrBuilder.DataSource;
            // Gives "true" or "false" in lower case for the @DbTrusted placeholder.
            dbTrusted = b1Connection.Trusted.ToString().ToLower();
            if (!b1Connection.Trusted)
            {
                dbUserName = b1Connection.UserName;
                dbPassword = b1Connection.Password;
            }
            companyDb = company.DataBaseName;

            // Each argument of the command (quotes group, as on a command line) takes its values on its own.
            var cmdLine = Regex.Matches(command, @"(?:""[^""]*""|[^\s""])+").Cast<Match>()
                               .Select(arg => arg.Value.Replace("\"", "")
                                                 .Replace("@DbServerType", dbServerType)
                                                 .Replace("@Server", server)
                                                 .Replace("@DbUserName", dbUserName)
                                                 .Replace("@DbTrusted", dbTrusted)
                                                 .Replace("@CompanyDB", companyDb)).ToArray();
            LogManager.Logger.Debug(@"Commandline: {0}", string.Join(" ", cmdLine));
            //To avoid upgrade tool logging information with sensitive information, we placed the command line before replacing password.
            cmdLine = cmdLine.Select(arg => arg.Replace("@DbPassword", dbPassword)).ToArray();
                             
            return cmdLine;
        }

        /// <summary>One argument as the started program reads it back: quoted when it holds blanks or quotes.</summary>
        private static string QuoteArgument(string arg)
        {
            // A non-empty argument with no space, tab or quote passes unchanged; an empty one
            // falls through and becomes "" so it still counts as an argument.
            if (arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
                return arg;
            // Doubles each backslash run that sits before a quote and escapes the quote, so a"b
            // becomes a\"b and a\"b becomes a\\\"b.
            arg = Regex.Replace(arg, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote: the
            // two-word folder path "my dir\" becomes "my dir\\" in quotes.
            return "\"" + Regex.Replace(arg, @"(\\+)$", "$1$1") + "\"";
        }
    }
}
