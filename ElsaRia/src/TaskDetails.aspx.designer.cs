namespace ElsaRia
{
    public partial class TaskDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal ltResult;
    }
}
