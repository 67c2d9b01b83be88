/*
 * Backs a page that filters stored task results by customer system number, database, task
 * category, task name and date range, shows them in a grid, downloads a result's binary data and
 * deletes the results matching the filters. Page_Load fills the drop-downs in a chain: the sort
 * order feeds the customer list, and the selected customer narrows the database list, each
 * applying a matching query-string value on first build. Search and paging re-run BindData with
 * the controls' current values, while the delete button builds parameterized SQL from the same
 * controls. A filter of "All" or an empty box means no restriction.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WelriVel;

namespace ElsaRia
{

    public partial class ResultList : Page
    {
        /// <summary>
        /// These texts are both the drop-down items and the values accepted from the
        /// SortCustomersBy query parameter, and GetAllCustomers switches on them; SORTING_NONE
        /// leaves the customer order to the database.
        /// </summary>
        protected const string SORTING_NONE = "Nothing";
        protected const string SORTING_BY_SYSTEM_NUMBER = "System number";
        protected const string SORTING_BY_SYSTEM_NAME = "System name";

        /// <summary>
        /// Runs on every request, postbacks included; each Refresh call returns at once when its
        /// drop-down already holds items. RefreshSortCustomersByList already chains into the
        /// customer and database lists, so the two calls after it find them filled.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            RefreshSortCustomersByList();
            RefreshCustomerList();
            RefreshDatabaseList();
            RefreshCategoryList();

            //Query strings file can looks like:
            //
            //https://localhost/ElsaRia/RSPReporting.aspx?Search=1&Database=DB5446&Category=SpecificHealthCheck
            //https://localhost/ElsaRia/RSPReporting.aspx?Search=1&Category=Healing
            //https://localhost/ElsaRia/RSPReporting.aspx?Search=1&Database=DB1214
            //https://localhost/ElsaRia/RSPReporting.aspx?Search=1&SystemNumber=111111111
            //https://localhost/ElsaRia/RSPReporting.aspx?Search=1&SortCustomersBy=System number
            //https://localhost/ElsaRia/RSPReporting.aspx?Search=1&SortCustomersBy=System name
            //<the above all can be combined...>

            if (!IsPostBack && Request.QueryString[@"Task"] != null)
            {
                // Applied only on the first request, so a task name typed before a postback is not
                // overwritten.
                taskName.Value = Request.QueryString[@"Task"];
            }

            // A key given without '=' lands under the null key, comma-joined with others, so
            // "?Search=1" and "?Search" both search; "?Search&x" gives "Search,x". This runs after
            // the drop-downs hold their query-string values, so BindData uses them.
            if ((Request.QueryString[@"Search"] != null) ||
                ((Request.QueryString[null] != null) &&
                 (Request.QueryString[null].Split(',').Contains("Search"))))
            {
                btn_search_Click(null, EventArgs.Empty);
            }
        }

        protected void ddlSortCustomersBy_SelectedIndexChanged(object sender, EventArgs ea)
        {
            // Rebuilds the customer list in the new order without query-string preselection, which
            // also rebuilds the database list; both selections return to "All".
            RefreshCustomerList(true);
        }

        protected void systemNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the database names for the newly chosen customer; the previous database
            // choice is dropped.
            RefreshDatabaseList(true);
        }

        protected void btn_search_Click(object sender, EventArgs e)
        {
            BindData();
        }



        /// <summary>
        /// Reads the file name and bytes of one T_RawResult row by ID, projecting only those
        /// columns; when no row has that ID both the return value and fileName are null.
        /// </summary>
        protected byte[] GetRecordingData(int resultID, out string fileName)
        {
            fileName = null;

            try
            {
                using (var db = ReportingDBHelper.CreateReportingDBContext())
                {
                    var fromDB = from rawResult in db.T_RawResult
                                 select new { rawResult.ID, rawResult.BinaryFileName, rawResult.BinaryData };

                    fromDB = fromDB.Where((o) => o.ID == resultID);

                    var result = fromDB.FirstOrDefault();

                    if (result != null)
                    {
                        fileName = result.BinaryFileName;
                        return result.BinaryData;
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        protected void btn_downloadRecording_Click(object sender, EventArgs e)
        {
            LinkButton linkButton = sender as LinkButton;
            // CommandArgument carries the result's ID; int.Parse throws if it is not a whole
            // number.
            int resultId = int.Parse(linkButton.CommandArgument.ToString());
            string fileName;
            byte[] objbyte = GetRecordingData(resultId, out fileName);
            // Clearing first drops buffered page output, so only the file bytes are sent.
            Response.Clear();

            if (objbyte != null)
            {
                Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", Server.HtmlEncode(fileName)));
                Response.ContentType = "application/x-zip-compressed";
                Response.BinaryWrite(objbyte);
            }
            // Response.End stops the page so no markup follows the bytes; when the ID has no row
            // the client gets an empty response.
            Response.End();
        }

        protected void btnRefreshCustomerList_Click(object sender, EventArgs e)
        {
            // Same rebuild as a sort change: customers and databases are reloaded without
            // query-string preselection.
            RefreshCustomerList(true);
        }

        /// <summary>
        /// Deletes in one SQL statement the T_RawResult rows whose joined customer, database and
        /// task match the filters; a result lacking any joined row is never matched by the inner
        /// joins. With no filter set the where text stays empty and every joined result is removed.
        /// </summary>
        protected void btnRemoveFiltered_Click(object sender, EventArgs e)
        {
            //Determine which fields were set in the criteria
            var selectedSystemNo = GetSelectedSystemNumber();
            var selectedDBName = ddl_DatabaseName.Text;
            var taskCategory = ddlTaskCategory.Text;
            var selectedTaskName = taskName.Value;
            var chosenfromDate = fromDate.Value;
            var chosentoDate = toDate.Value;

            try
            {
                using (var db = ReportingDBHelper.CreateReportingDBContext())
                {
                    var paramList = new List<SqlParameter>();
                    const string deleteSql = @"
delete RawResult from T_RawResult RawResult 
inner join S_DatabaseMasterData DB on RawResult.DatabaseID = DB.ID 
inner join S_DatabaseServerMasterData DatabaseServer on DB.DatabaseServerID = DatabaseServer.ID 
inner join S_CustomerMasterData Customer on DatabaseServer.CustomerID = Customer.ID 
inner join S_TaskMasterData Task on RawResult.TaskID = Task.ID";

                    var whereClauses = string.Empty;

                    // The first active filter opens with " where " and each later one with " AND
                    // "; only category and from date give " where Task.Category = @taskCategory
                    // AND cast(RawResult.Timestamp as date) >= @fromDate". The to-date block comes
                    // last, so it leaves the flag alone.
                    var isFirstCondition = true;
                    if (selectedSystemNo != @"All")
                    {
                        whereClauses += @" where Customer.SystemNumber = @selectedSystemNo ";
                        paramList.Add(new SqlParameter(@"@selectedSystemNo", selectedSystemNo));
                        isFirstCondition = false;
                    }

                    if (selectedDBName != @"All")
                    {
                        whereClauses += (isFirstCondition ? @" where " : @" AND ") + @" DB.DatabaseName = @selectedDBName ";
                        paramList.Add(new SqlParameter(@"@selectedDBName", selectedDBName));
                        isFirstCondition = false;
                    }

                    if (taskCategory != @"All")
                    {
                        whereClauses += (isFirstCondition ? @" where " : @" AND ") + @" Task.Category = @taskCategory ";
                        paramList.Add(new SqlParameter(@"@taskCategory", taskCategory));
                        isFirstCondition = false;
                    }

                    if (!string.IsNullOrEmpty(selectedTaskName))
                    {
                        // Matches the typed text anywhere in the task name through LIKE with % on
                        // both sides.
                        whereClauses += (isFirstCondition ? @" where " : @" AND ") + @" Task.TaskName like '%' + @taskName + '%' ";
                        paramList.Add(new SqlParameter(@"@taskName", selectedTaskName));
                        isFirstCondition = false;
                    }

                    if (!string.IsNullOrEmpty(chosenfromDate))
                    {
                        // The box must hold MM/dd/yyyy; other text makes ParseExact throw
                        // FormatException before anything is deleted.
                        var fromDateTime = DateTime.ParseExact(chosenfromDate, "MM/dd/yyyy", new CultureInfo("en-US", false).DateTimeFormat);
                        // Casting the timestamp to date compares whole days, so both dates are
                        // inclusive.
                        whereClauses += (isFirstCondition ? @" where " : @" AND ") + @" cast(RawResult.Timestamp as date) >= @fromDate ";
                        paramList.Add(new SqlParameter(@"@fromDate", fromDateTime));
                        isFirstCondition = false;
                    }

                    if (!string.IsNullOrEmpty(chosentoDate))
                    {
                        var toDateTime = DateTime.ParseExact(chosentoDate, "MM/dd/yyyy", new CultureInfo("en-US", false).DateTimeFormat);
                        whereClauses += (isFirstCondition ? @" where " : @" AND ") + @" cast(RawResult.Timestamp as date) <= @toDate ";
                        paramList.Add(new SqlParameter(@"@toDate", toDateTime));
                    }

                    // The returned affected-row count is what the alert reports.
                    var affectedCount = db.ExecuteStoreCommand(deleteSql + whereClauses, paramList.ToArray());
                    gvResultList.DataBind();

                    //Inform
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(),
                        "DisplayDeleteOpResult", $@"alert('{affectedCount} record(s) have been deleted.');", true);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        protected void gvCustomres_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid pages over the list BindData builds, so after the page index moves the
            // query runs again with the current filters.
            gvResultList.PageIndex = e.NewPageIndex;
            BindData();
        }

        protected void RefreshSortCustomersByList()
        {
            RefreshSortCustomersByList(false);
        }

        protected void RefreshSortCustomersByList(bool force)
        {
            // Without force the three items are added only while the list is empty.
            if ((!force) && (ddlSortCustomersBy.Items.Count > 0))
                return;

            ddlSortCustomersBy.Items.Add(new ListItem(SORTING_NONE));
            ddlSortCustomersBy.Items.Add(new ListItem(SORTING_BY_SYSTEM_NUMBER));
            ddlSortCustomersBy.Items.Add(new ListItem(SORTING_BY_SYSTEM_NAME));

            if (!force)
            {
                // The query value must equal one of the three texts exactly; when none is given,
                // customers are sorted by name.
                var initialSortCustomersBy = Request.QueryString[@"SortCustomersBy"];
                if (string.IsNullOrWhiteSpace(initialSortCustomersBy))
                {
                    initialSortCustomersBy = SORTING_BY_SYSTEM_NAME;//Sort by default
                }
                ddlSortCustomersBy.SelectedValue = initialSortCustomersBy;
            }

            // Chains on so the customer list is built in the order just selected.
            RefreshCustomerList(force);
        }

        protected void RefreshCustomerList()
        {
            RefreshCustomerList(false);
        }

        protected void RefreshCustomerList(bool force)
        {
            // "All" is always the first item, so a built list is never empty and later unforced
            // calls return here.
            if ((!force) && (ddl_systemNumber.Items.Count > 0))
                return;

            ddl_systemNumber.Items.Clear();
            ddl_systemNumber.Items.Add(new ListItem(@"All"));

            //Query strings can looks like:
            //
            //https://localhost/ElsaRia/RSPReporting.aspx?Search=1&Category=Healing
            //https://localhost/ElsaRia/RSPReporting.aspx?Search=1&SystemNumber=111111111
            //

            var allSystemNumbers = GetAllCustomers();
            // Entries look like "SystemNumber[CustomerName]"; an identical text is added only
            // once.
            foreach (var systemNumber in allSystemNumbers)
            {
                if (ddl_systemNumber.Items.FindByText(systemNumber) == null)
                {
                    ddl_systemNumber.Items.Add(new ListItem(systemNumber));
                }
            }

            if (!force)
            {
                var initialSystemNumber = Request.QueryString[@"SystemNumber"];
                if (!string.IsNullOrWhiteSpace(initialSystemNumber))
                {
                    // Trimmed and left-padded with zeros to 18 characters, then matched as a
                    // prefix: "111111111" becomes "000000000111111111" and selects
                    // "000000000111111111[Name]". A longer number is not padded; with no match the
                    // selection stays at "All".
                    initialSystemNumber = initialSystemNumber.Trim().PadLeft(18, '0');
                    var systemNumberListItem = ddl_systemNumber.Items.Cast<ListItem>().FirstOrDefault(i => i.Text.StartsWith(initialSystemNumber));
                    if (systemNumberListItem != null)
                    {
                        ddl_systemNumber.SelectedIndex = ddl_systemNumber.Items.IndexOf(systemNumberListItem);
                    }
                }
            }

            // Built after the customer selection so the database list covers only the chosen
            // customer.
            RefreshDatabaseList(force);
        }

        protected void RefreshCategoryList()
        {
            RefreshCategoryList(false);
        }

        protected void RefreshCategoryList(bool force)
        {
            // Categories come from the fixed list in GetAllCategories, not from the database.
            if ((!force) && (ddlTaskCategory.Items.Count > 0))
                return;

            ddlTaskCategory.Items.Clear();
            ddlTaskCategory.Items.Add(new ListItem(@"All"));

            var allCategories = GetAllCategories();
            foreach (var category in allCategories)
            {
                if (ddlTaskCategory.Items.FindByText(category) == null)
                {
                    ddlTaskCategory.Items.Add(new ListItem(category));
                }
            }


            if (!force)
            {
                var initialCategory = Request.QueryString[@"Category"];
                if (!string.IsNullOrWhiteSpace(initialCategory))
                {
                    // The Category value must match one of the listed names exactly.
                    ddlTaskCategory.SelectedValue = initialCategory;
                }
            }
        }

        protected void RefreshDatabaseList()
        {
            RefreshDatabaseList(false);
        }



        protected void RefreshDatabaseList(bool force)
        {
            // Rebuilt from scratch, starting with "All", for whatever customer
            // GetSelectedSystemNumber reads at this moment.
            if ((!force) && (ddl_DatabaseName.Items.Count > 0))
                return;

            ddl_DatabaseName.Items.Clear();
            ddl_DatabaseName.Items.Add(new ListItem("All"));

            //Query strings can looks like:
            //
            //https://localhost/ElsaRia/RSPReporting.aspx?Search=1&Database=DB5446&Category=SpecificHealthCheck
            //https://localhost/ElsaRia/RSPReporting.aspx?Search=1&Database=DB1214
            //
            var allDatabaseNamesForSelectedCustomer = GetAllDatabases(GetSelectedSystemNumber());
            foreach (var database in allDatabaseNamesForSelectedCustomer)
            {
                if (ddl_DatabaseName.Items.FindByText(database) == null)
                {
                    ddl_DatabaseName.Items.Add(new ListItem(database));
                }
            }

            if (!force)
            {
                var initialDatabaseName = Request.QueryString[@"Database"];
                if (!string.IsNullOrWhiteSpace(initialDatabaseName))
                {
                    // Applied only when not forced, and must match a listed database name exactly.
                    ddl_DatabaseName.SelectedValue = initialDatabaseName;
                }
            }
        }
        /// <summary>
        /// Builds "SystemNumber[CustomerName]" texts in the order the sort drop-down selects,
        /// skipping customers with an empty number or name. Any exception is swallowed and the
        /// texts gathered so far are returned, possibly none.
        /// </summary>
        private List<String> GetAllCustomers()
        {
            var list = new List<string>();

            try
            {
                using (var db = ReportingDBHelper.CreateReportingDBContext())
                {
                    var fromDB = from customer in db.S_CustomerMasterData
                                 select new { customer.SystemNumber, customer.CustomerName };

                    // SORTING_NONE matches no case, so the query stays unordered.
                    switch (GetSortCustomersBy())
                    {
                        case SORTING_BY_SYSTEM_NAME:
                            fromDB = fromDB.OrderBy(e => e.CustomerName);
                            break;
                        case SORTING_BY_SYSTEM_NUMBER:
                            fromDB = fromDB.OrderBy(e => e.SystemNumber);
                            break;
                    }

                    foreach (var customer in fromDB)
                    {
                        if ((!string.IsNullOrEmpty(customer.SystemNumber)) &&
                            (!string.IsNullOrEmpty(customer.CustomerName)))
                        {
                            list.Add(string.Format("{0}[{1}]", customer.SystemNumber, customer.CustomerName));
                        }
                    }
                }
            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// Names of the databases of the customer with this system number ("All": of every
        /// customer), each once, sorted.
        /// </summary>
        private List<String> GetAllDatabases(string systemNumber)
        {
            // Walks database to server to customer through inner joins, so a database without a
            // server or customer is not listed; unlike GetAllCustomers, errors here are not
            // caught.
            using (var db = ReportingDBHelper.CreateReportingDBContext())
            {
                var fromDB = from database in db.S_DatabaseMasterData
                             join server in db.S_DatabaseServerMasterData on database.DatabaseServerID equals server.ID
                             join customer in db.S_CustomerMasterData on server.CustomerID equals customer.ID
                             select new { customer.SystemNumber, database.DatabaseName };
                if (systemNumber != @"All")
                {
                    fromDB = fromDB.Where(o => o.SystemNumber == systemNumber);
                }
                return fromDB.Select(o => o.DatabaseName).Distinct().OrderBy(name => name).ToList();
            }
        }

        /// <summary>
        /// Fills the grid with the results the filter controls select, under the same conditions as
        /// btnRemoveFiltered_Click (whole days for the MM/dd/yyyy dates); newest first. The recording
        /// bytes stay in the database: only their size is read.
        /// </summary>
        private void BindData()
        {
            var selectedSystemNo = GetSelectedSystemNumber();
            var selectedDBName = ddl_DatabaseName.Text;
            var taskCategory = ddlTaskCategory.Text;
            var selectedTaskName = taskName.Value;
            var culture = new CultureInfo("en-US", false).DateTimeFormat;

            using (var db = ReportingDBHelper.CreateReportingDBContext())
            {
                // The filters below are composed onto this query and sent as one SQL statement at
                // ToList; DatabaseID is nullable, hence the int? cast, and results without a
                // database drop out of the join.
                var fromDB = from rawResult in db.T_RawResult
                             join database in db.S_DatabaseMasterData on rawResult.DatabaseID equals (int?)database.ID
                             join server in db.S_DatabaseServerMasterData on database.DatabaseServerID equals server.ID
                             join customer in db.S_CustomerMasterData on server.CustomerID equals customer.ID
                             join task in db.S_TaskMasterData on rawResult.TaskID equals task.ID
                             select new { rawResult, database, customer, task };

                if (selectedSystemNo != @"All")
                    fromDB = fromDB.Where(o => o.customer.SystemNumber == selectedSystemNo);
                if (selectedDBName != @"All")
                    fromDB = fromDB.Where(o => o.database.DatabaseName == selectedDBName);
                if (taskCategory != @"All")
                    fromDB = fromDB.Where(o => o.task.Category == taskCategory);
                if (!string.IsNullOrEmpty(selectedTaskName))
                    fromDB = fromDB.Where(o => o.task.TaskName.Contains(selectedTaskName));
                if (!string.IsNullOrEmpty(fromDate.Value))
                {
                    var fromDateTime = DateTime.ParseExact(fromDate.Value, "MM/dd/yyyy", culture);
                    fromDB = fromDB.Where(o => o.rawResult.Timestamp >= fromDateTime);
                }
                if (!string.IsNullOrEmpty(toDate.Value))
                {
                    // A to date of day D becomes midnight of D+1 compared with <, so timestamps
                    // late on D are kept.
                    var toDateTime = DateTime.ParseExact(toDate.Value, "MM/dd/yyyy", culture).AddDays(1);
                    fromDB = fromDB.Where(o => o.rawResult.Timestamp < toDateTime);
                }

                // DataLength yields null when BinaryData is null, which BinaryDataSize later
                // reports as 0.
                var rows = fromDB.OrderByDescending(o => o.rawResult.Timestamp).Select(o => new
                {
                    o.database,
                    o.customer.SystemNumber,
                    o.customer.CustomerName,
                    o.database.DatabaseName,
                    o.task.TaskName,
                    o.task.TaskGUID,
                    o.task.Category,
                    o.rawResult.ResultStatus,
                    o.rawResult.Timestamp,
                    o.rawResult.ID,
                    o.rawResult.BinaryFileName,
                    BinaryDataSize = SqlFunctions.DataLength(o.rawResult.BinaryData)
                }).ToList();

                // Mapping to ResultItemViewModel happens in memory on the already loaded rows.
                gvResultList.DataSource = rows.Select(o => new ResultItemViewModel
                {
                    Database = o.database,
                    SystemNumber = o.SystemNumber,
                    CustomerName = o.CustomerName,
                    DatabaseName = o.DatabaseName,
                    TaskName = o.TaskName,
                    TaskGUID = o.TaskGUID,
                    Category = o.Category,
                    ResultStatus = o.ResultStatus,
                    Timestamp = o.Timestamp,
                    ID = o.ID,
                    BinaryFileName = o.BinaryFileName,
                    binaryDataSize = o.BinaryDataSize
                }).ToList();
                // Binding inside the using block works on a fully loaded list, so nothing queries
                // the context after it is disposed.
                gvResultList.DataBind();
            }
        }

        private List<String> GetAllCategories()
        {
            var list = new List<string>();
            list.Add(@"SpecificHealthCheck");
            list.Add(@"DBMaintenance");
            list.Add(@"GenericHealthCheck");
            list.Add(@"System");
            list.Add(@"Healing");
            list.Add(@"SQLSimpleTask");
            list.Add(@"SimplePowerShell");
            list.Add(@"PowerShell");
            // The eight names are sorted with the default culture-sensitive string comparison
            // before they fill the category drop-down.
            list.Sort();
            return list;
        }



        private string GetSortCustomersBy()
        {
            // Items are created from text only, so the value is one of the three sorting texts.
            return ddlSortCustomersBy.SelectedValue;
        }

        private string GetSelectedSystemNumber()
        {
            // "All" has no bracket and is returned as is; otherwise the text is cut at the first
            // '[', so "000000000111111111[Name]" gives "000000000111111111". A bracket at position
            // 0 is not cut.
            var systemNumber = ddl_systemNumber.SelectedItem.Text;
            if (systemNumber.IndexOf(@"[") > 0)
            {
                systemNumber = systemNumber.Substring(0, systemNumber.IndexOf(@"["));
            }
            return systemNumber;
        }
    }
}
