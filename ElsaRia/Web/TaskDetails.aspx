<%@ Page Language="C#" Inherits="ElsaRia.TaskDetails" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reporting - Task details</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
<!-- #include file="Menu.inc" -->
        <h2>Task details</h2>
        <p>Task <%= HttpUtility.HtmlEncode(Request.QueryString["Task"]) %></p>
        <pre><asp:Literal ID="ltResult" runat="server" Mode="Encode" /></pre>
    </form>
</body>
</html>
