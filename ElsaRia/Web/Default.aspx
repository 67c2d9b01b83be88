<%@ Page Language="C#" %>
<script runat="server">
    // The landing page after log-in: the host keeps each session it hands out under "SessionID:<id>" in the
    // application cache; without one the visitor is sent to the log-in page.
    void Page_Load(object sender, EventArgs e)
    {
        HttpCookie session = Request.Cookies["SessionID"];
        if (session == null || Cache["SessionID:" + session.Value] == null)
            Response.Redirect("Login.aspx");
        userName.Text = HttpUtility.HtmlEncode(Cache["SessionID:" + session.Value]);
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reporting</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
<!-- #include file="Menu.inc" -->
        <h2>Reporting</h2>
        <p>Logged in as <asp:Literal ID="userName" runat="server" />.</p>
        <ul>
            <li><a href="InstalledBase.aspx">Installed base</a>: customers by release, country, user count and database size</li>
            <li><a href="IssueList.aspx">Issue list</a>: issues the health checks found</li>
            <li><a href="ResultList.aspx">Result list</a>: task results and recordings</li>
        </ul>
    </form>
</body>
</html>
