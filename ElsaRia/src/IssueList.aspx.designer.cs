namespace ElsaRia
{
    public partial class IssueList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList ddl_systemNumber;

        protected global::System.Web.UI.WebControls.DropDownList ddl_DatabaseName;

        protected global::System.Web.UI.HtmlControls.HtmlInputText fromDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText toDate;

        protected global::System.Web.UI.WebControls.Button btn_search;

        protected global::System.Web.UI.WebControls.GridView gvCustomres;
    }
}
