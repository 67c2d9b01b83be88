<%@ Page Language="C#" Inherits="ElsaRia.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reporting - Log in</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h2>Reporting</h2>
        <table class="filter">
            <tr><td>User name</td><td><asp:TextBox ID="username" runat="server" /></td></tr>
            <tr><td>Password</td><td><asp:TextBox ID="password" runat="server" TextMode="Password" /></td></tr>
            <tr><td></td><td><asp:Button ID="loginButton" runat="server" Text="Log in" OnClick="LoginButton_Click" /></td></tr>
        </table>
        <asp:Label ID="lblError" runat="server" CssClass="error" Visible="false" />
    </form>
</body>
</html>
