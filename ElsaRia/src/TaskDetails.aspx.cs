using System;
using System.Web;
using System.Web.UI;

namespace ElsaRia
{
    public partial class TaskDetails : Page
    {
        /// <summary>
        /// Shows the newest result XML of the task for the database up to the date the result list's link gives,
        /// read by the reporting service (SyveTia.Program, loaded in this application domain from bin).
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            var getResultXml = Type.GetType("SyveTia.Program, SyveTia", true).GetMethod("GetResultXml");
            var xml = (string)getResultXml.Invoke(null, new object[] { Request.QueryString["Database"], Request.QueryString["Task"], Request.QueryString["Date"] });
            ltResult.Text = string.IsNullOrEmpty(xml) ? "No result of this task is stored for this database up to this time." : xml;
        }
    }
}
