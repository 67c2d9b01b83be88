namespace ElsaRia
{
    public partial class ResultList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddl_systemNumber;
        protected global::System.Web.UI.WebControls.DropDownList ddlSortCustomersBy;
        protected global::System.Web.UI.WebControls.Button btnRefreshCustomerList;
        protected global::System.Web.UI.WebControls.DropDownList ddl_DatabaseName;
        protected global::System.Web.UI.WebControls.DropDownList ddlTaskCategory;
        protected global::System.Web.UI.HtmlControls.HtmlInputText taskName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText fromDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText toDate;
        protected global::System.Web.UI.WebControls.Button btn_search;
        protected global::System.Web.UI.WebControls.Button btn_del_filtered;
        protected global::System.Web.UI.WebControls.GridView gvResultList;
    }
}
