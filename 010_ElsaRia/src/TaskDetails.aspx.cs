using System;
using System.Web;
using System.Web.UI;

namespace ElsaRia
{
    public partial class TaskDetails : Page
    {
        /// <summary>
        /// No work is done on load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
