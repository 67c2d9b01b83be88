namespace ElsaRia
{
    public partial class TaskDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
