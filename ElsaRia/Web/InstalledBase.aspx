<%@ Page Language="C#" Inherits="ElsaRia.InstalledBase" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reporting - Installed base</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
<!-- #include file="Menu.inc" -->
        <h2>Installed base</h2>
        <h3>Customers by release</h3>
        <asp:Chart ID="chart_customerByVersion" runat="server" Width="560" Height="300">
            <Series><asp:Series Name="customer_by_version_pie" ChartType="Pie" /></Series>
        </asp:Chart>
        <h3>Customers by country</h3>
        <asp:Chart ID="chart_customerByLocation" runat="server" Width="560" Height="300">
            <Series><asp:Series Name="customer_by_location_pie" ChartType="Pie" /></Series>
        </asp:Chart>
        <h3>Companies by user count</h3>
        <asp:Chart ID="chart_customerByUserCount" runat="server" Width="560" Height="300">
            <Series><asp:Series Name="User Count" ChartType="Pie" /></Series>
        </asp:Chart>
        <h3>Databases by size (GB)</h3>
        <asp:Chart ID="chart_customerByDbSize" runat="server" Width="560" Height="300">
            <Series><asp:Series Name="Database Count" ChartType="Pie" /></Series>
        </asp:Chart>
    </form>
</body>
</html>
