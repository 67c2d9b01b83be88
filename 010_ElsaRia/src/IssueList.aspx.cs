using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using WelriVel;
using BELTARIA.Agent.Common.Utilities.Log;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace ElsaRia
{
    public partial class IssueList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load runs on every request, including postbacks. The FindByText checks stop
            // "All" from being added again when list items survive a postback.
            if (this.ddl_systemNumber.Items.FindByText("All") == null)
                this.ddl_systemNumber.Items.Add(new System.Web.UI.WebControls.ListItem("All"));

            if (this.ddl_DatabaseName.Items.FindByText("All") == null)
                this.ddl_DatabaseName.Items.Add(new System.Web.UI.WebControls.ListItem("All"));

            // Customers are queried again on every load. Entries whose text is already in the list
            // are skipped, so repeated loads add no duplicates.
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

        /// <summary>
        /// If the query fails, the method returns whatever it collected before the exception, and
        /// the list may hold only "All".
        /// </summary>
        private List<string> getAllCustomers()
        {
            List<string> customerList = new List<string>();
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
                        // Rows missing either part are dropped, so every entry has the form that
                        // GetSelectedSystemNumber splits.
                        if (!string.IsNullOrEmpty(v.SystemNumber) && !string.IsNullOrEmpty(v.CustomerName))
                        {
                            // For example, system number "1234" and name "Acme" give "1234[Acme]".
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
            // The text is cut only when "[" appears after position 0. "1234[Acme]" becomes "1234",
            // and "All" is returned unchanged.
            if (text.IndexOf("[") > 0)
            {
                text = text.Substring(0, text.IndexOf("["));
            }
            return text;
        }
        protected void gvCustomres_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index must be set before rebinding, or the grid redraws the old page.
            gvCustomres.PageIndex = e.NewPageIndex;
            BindData();
        }
    }
}
