/*
 * Loads the customer, server, database, system overview status and raw result tables from the
 * reporting database into memory, then joins them there into one XML tree of customers, each
 * holding its databases. A caller creates the generator with the target folder and calls
 * GenerateReportingData. The tree is saved to a temporary file, which then replaces
 * OverviewData.xml, and any failure is only logged.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BELTARIA.Agent.Common.Logging;

namespace SyveTia.ResultProcessor
{
    public class OverviewDataGenerator
    {
        public const string OverviewDataFileName = "OverviewData.xml";

        private string dataFolder = string.Empty;
        public OverviewDataGenerator(string path)
        {
            dataFolder = path;
        }

        /// <summary>
        /// Writes OverviewData.xml into the data folder from what the reporting database holds: each
        /// customer with its counters, and each of its databases with the latest system overview status
        /// and the time of its latest result. Without database settings nothing is written; errors are
        /// logged.
        /// </summary>
        public void GenerateReportingData()
        {
            try
            {
                using (var ctx = ReportingServiceController.Current.CreateReportingDBContext())
                {
                    if (ctx == null)
                        return;

                    // Each table is read whole, once, so the nested lookups below are in-memory
                    // list scans rather than a database query per customer or per database.
                    var customers = ctx.S_CustomerMasterData.ToList();
                    var servers = ctx.S_DatabaseServerMasterData.ToList();
                    var databases = ctx.S_DatabaseMasterData.ToList();
                    var statuses = ctx.S_SystemOverviewStatus.ToList();
                    // Only the database ID and timestamp of each raw result are projected, so the
                    // stored XmlData of raw results is never loaded.
                    var results = ctx.T_RawResult.Select(r => new { r.DatabaseID, r.Timestamp }).ToList();

                    // Null text columns become empty attributes and null counters become 0, so
                    // every Customer element carries the same set of attributes.
                    var overview = new XElement("OverviewData", new XAttribute("Generated", DateTime.Now.ToString("s")),
                        customers.Select(c => new XElement("Customer",
                            new XAttribute("ID", c.ID),
                            new XAttribute("SystemNumber", c.SystemNumber ?? string.Empty),
                            new XAttribute("InstallationNumber", c.InstallationNumber ?? string.Empty),
                            new XAttribute("CustomerName", c.CustomerName ?? string.Empty),
                            new XAttribute("B1Version", c.B1Version ?? string.Empty),
                            new XAttribute("RSPVersion", c.RSPVersion ?? string.Empty),
                            new XAttribute("SSRCount", c.SSRCount ?? 0),
                            new XAttribute("TaskCount", c.TaskCount ?? 0),
                            servers.Where(s => s.CustomerID == c.ID).SelectMany(s => databases.Where(d => d.DatabaseServerID == s.ID)).Select(d =>
                            {
                                // A database with no status rows gets a null status, and its
                                // Overall and StatusTimestamp attributes are dropped because
                                // XElement ignores null content.
                                var status = statuses.Where(o => o.DatabaseID == d.ID).OrderByDescending(o => o.Timestamp).FirstOrDefault();
                                // The cast to DateTime? makes Max return null on an empty sequence
                                // instead of throwing, so a database without results gets
                                // Results="0" and no LastResult attribute.
                                var lastResult = results.Where(r => r.DatabaseID == d.ID).Select(r => (DateTime?)r.Timestamp).Max();
                                return new XElement("Database",
                                    new XAttribute("ID", d.ID),
                                    new XAttribute("Name", d.DatabaseName ?? string.Empty),
                                    new XAttribute("Version", d.Version ?? string.Empty),
                                    new XAttribute("Results", results.Count(r => r.DatabaseID == d.ID)),
                                    lastResult == null ? null : new XAttribute("LastResult", lastResult.Value.ToString("s")),
                                    status == null ? null : new XAttribute("Overall", status.Overall ?? string.Empty),
                                    status == null ? null : new XAttribute("StatusTimestamp", status.Timestamp.ToString("s")));
                            }))));

                    Directory.CreateDirectory(dataFolder);
                    string file = Path.Combine(dataFolder, OverviewDataFileName);
                    // Saving to the .tmp file first leaves the previous OverviewData.xml untouched
                    // if the save throws. The old file is deleted before the move because
                    // File.Move does not overwrite an existing target.
                    string temp = file + ".tmp";
                    new XDocument(overview).Save(temp);
                    if (File.Exists(file))
                        File.Delete(file);
                    File.Move(temp, file);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Generating the overview data failed.", ex);
            }
        }
    }
}
