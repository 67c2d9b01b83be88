<%@ Application Language="C#" %>
<script runat="server">
    // The pages' database settings come from ../Config; ReportingDBHelper must read them before any page
    // opens the reporting database.
    void Application_Start(object sender, EventArgs e)
    {
        ElsaRia.ReportingDBHelper.Initialize();
    }
</script>
