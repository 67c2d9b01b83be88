<%@ Page Language="C#" Inherits="ElsaRia.IssueList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Reporting - Issue list</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
<!-- #include file="Menu.inc" -->
        <h2>Issue list</h2>
        <table class="filter">
            <tr>
                <td>System</td><td><asp:DropDownList ID="ddl_systemNumber" runat="server" /></td>
                <td>Database</td><td><asp:DropDownList ID="ddl_DatabaseName" runat="server" /></td>
            </tr>
            <tr>
                <td>From (MM/dd/yyyy)</td><td><input type="text" id="fromDate" runat="server" placeholder="MM/dd/yyyy" /></td>
                <td>To (MM/dd/yyyy)</td><td><input type="text" id="toDate" runat="server" placeholder="MM/dd/yyyy" /></td>
                <td><asp:Button ID="btn_search" runat="server" Text="Search" OnClick="btn_search_Click" /></td>
            </tr>
        </table>
        <asp:GridView ID="gvCustomres" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
            OnPageIndexChanging="gvCustomres_PageIndexChanging" EmptyDataText="No issues found.">
            <Columns>
                <asp:BoundField DataField="SystemNumber" HeaderText="System number" />
                <asp:BoundField DataField="CustomerName" HeaderText="Customer" />
                <asp:BoundField DataField="DatabaseName" HeaderText="Database" />
                <asp:BoundField DataField="StepName" HeaderText="Step" />
                <asp:BoundField DataField="StepResult" HeaderText="Result" />
                <asp:BoundField DataField="NoteNumber" HeaderText="Note" />
                <asp:BoundField DataField="ShortText" HeaderText="Issue" />
                <asp:BoundField DataField="Timestamp" HeaderText="Time" DataFormatString="{0:MM/dd/yyyy HH:mm}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
