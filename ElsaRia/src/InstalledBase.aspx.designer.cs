namespace ElsaRia
{
    public partial class InstalledBase
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.DataVisualization.Charting.Chart chart_customerByVersion;

        protected global::System.Web.UI.DataVisualization.Charting.Chart chart_customerByLocation;

        protected global::System.Web.UI.DataVisualization.Charting.Chart chart_customerByUserCount;

        protected global::System.Web.UI.DataVisualization.Charting.Chart chart_customerByDbSize;
    }
}
