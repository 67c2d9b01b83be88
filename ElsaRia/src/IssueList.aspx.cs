/*
 * Lists issues reported by health checks on a filterable, paged grid. Page_Load fills the
 * system-number dropdown with "All" plus one "SystemNumber[CustomerName]" entry per customer,
 * while the database dropdown only gets "All" here. The search button and grid paging both call
 * BindData, which joins step results through to the owning customer, narrows them by the selected
 * dropdown values and date inputs, and binds the rows to the grid. GetSelectedSystemNumber strips
 * the bracketed customer name so the filter compares against the raw system number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using WelriVel;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace ElsaRia
{
    public partial class IssueList : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, postbacks included, so the FindByText checks keep entries already
        /// present from being added a second time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.ddl_systemNumber.Items.FindByText("All") == null)
                this.ddl_systemNumber.Items.Add(new System.Web.UI.WebControls.ListItem("All"));

            if (this.ddl_DatabaseName.Items.FindByText("All") == null)
                this.ddl_DatabaseName.Items.Add(new System.Web.UI.WebControls.ListItem("All"));

            foreach (string s in getAllCustomers())
            {
                if (this.ddl_systemNumber.Items.FindByText(s) == null)
                    this.ddl_systemNumber.Items.Add(new System.Web.UI.WebControls.ListItem(s));
            }
            
        }

        protected void btn_search_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private List<string> getAllCustomers()
        {
            List<string> customerList = new List<string>();
            // Any failure is swallowed and the list collected so far is returned, possibly empty,
            // leaving the dropdown with only "All".
            try
            {
                using (RSPSrvEntities context = ReportingDBHelper.CreateReportingDBContext())
                {
                    var temp = from customer in context.S_CustomerMasterData
                               select new
                                   {
                                       SystemNumber = customer.SystemNumber,
                                       CustomerName = customer.CustomerName
                                   };
                    foreach (var v in temp )
                    {
                        if (!string.IsNullOrEmpty(v.SystemNumber) && !string.IsNullOrEmpty(v.CustomerName))
                        {
                            // A customer with system number S01 and name Alpha becomes
                            // "S01[Alpha]", the text that GetSelectedSystemNumber later splits.
                            customerList.Add(string.Format("{0}[{1}]", v.SystemNumber, v.CustomerName));
                        }
                    }
                }
            }
            catch
            { }

            return customerList;
        }

        private string GetSelectedSystemNumber()
        {
            string text = this.ddl_systemNumber.SelectedItem.Text;
            // Only a bracket after the first character triggers the cut, so "S01[Alpha]" gives
            // "S01", while "All" and text starting with "[" pass through unchanged.
            if (text.IndexOf("[") > 0)
            {
                text = text.Substring(0, text.IndexOf("["));
            }
            return text;
        }
        /// <summary>
        /// Fills the grid with the issues found by health checks (one row per step that reported an
        /// issue), narrowed by system number, database and the MM/dd/yyyy date range; newest first.
        /// </summary>
        private void BindData()
        {
            string systemNumber = GetSelectedSystemNumber();
            string databaseName = this.ddl_DatabaseName.SelectedItem.Text;
            var culture = new CultureInfo("en-US", false).DateTimeFormat;

            using (RSPSrvEntities context = ReportingDBHelper.CreateReportingDBContext())
            {
                // All joins are inner joins, so a step without a matching issue, raw result,
                // database, server or customer is left out of the grid.
                var issues = from step in context.S_HealthCheckOnStepLevel
                             join issue in context.D_IssueList on step.IssueID equals (int?)issue.IssueID
                             join rawResult in context.T_RawResult on step.ResultID equals rawResult.ID
                             join database in context.S_DatabaseMasterData on rawResult.DatabaseID equals (int?)database.ID
                             join server in context.S_DatabaseServerMasterData on database.DatabaseServerID equals server.ID
                             join customer in context.S_CustomerMasterData on server.CustomerID equals customer.ID
                             select new
                             {
                                 customer.SystemNumber,
                                 customer.CustomerName,
                                 database.DatabaseName,
                                 issue.NoteNumber,
                                 issue.ShortText,
                                 step.StepName,
                                 step.StepResult,
                                 rawResult.Timestamp
                             };

                // Each filter is added to the same query, so all of them run in the database when
                // ToList executes.
                if (systemNumber != "All")
                    issues = issues.Where(i => i.SystemNumber == systemNumber);
                if (databaseName != "All")
                    issues = issues.Where(i => i.DatabaseName == databaseName);
                if (!string.IsNullOrEmpty(this.fromDate.Value))
                {
                    // ParseExact throws on any text not in MM/dd/yyyy form, and nothing here
                    // catches it.
                    DateTime from = DateTime.ParseExact(this.fromDate.Value, "MM/dd/yyyy", culture);
                    issues = issues.Where(i => i.Timestamp >= from);
                }
                if (!string.IsNullOrEmpty(this.toDate.Value))
                {
                    // Adding a day and comparing with "<" makes the to date inclusive: every
                    // timestamp on that day, up to but not including the next midnight, is kept.
                    DateTime to = DateTime.ParseExact(this.toDate.Value, "MM/dd/yyyy", culture).AddDays(1);
                    issues = issues.Where(i => i.Timestamp < to);
                }

                // The whole filtered result is loaded, and the grid pages through it in memory.
                gvCustomres.DataSource = issues.OrderByDescending(i => i.Timestamp).ToList();
                gvCustomres.DataBind();
            }
        }

        /// <summary>
        /// The grid keeps no data between requests, so after changing the page index the query must
        /// run again.
        /// </summary>
        protected void gvCustomres_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvCustomres.PageIndex = e.NewPageIndex;
            BindData();
        }
    }
}
