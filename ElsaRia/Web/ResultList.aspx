<%@ Page Language="C#" Inherits="ElsaRia.ResultList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reporting - Result list</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
<!-- #include file="Menu.inc" -->
        <h2>Result list</h2>
        <%-- The delete's result message goes out through ScriptManager.RegisterClientScriptBlock, which Mono's
             ScriptManager renders only with a ScriptManager on the page. --%>
        <asp:ScriptManager ID="scriptManager" runat="server" />
        <table class="filter">
            <tr>
                <td>Sort customers by</td><td><asp:DropDownList ID="ddlSortCustomersBy" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSortCustomersBy_SelectedIndexChanged" /></td>
                <td>System</td><td><asp:DropDownList ID="ddl_systemNumber" runat="server" AutoPostBack="true" OnSelectedIndexChanged="systemNumber_SelectedIndexChanged" />
                    <asp:Button ID="btnRefreshCustomerList" runat="server" Text="Refresh" OnClick="btnRefreshCustomerList_Click" /></td>
                <td>Database</td><td><asp:DropDownList ID="ddl_DatabaseName" runat="server" /></td>
            </tr>
            <tr>
                <td>Category</td><td><asp:DropDownList ID="ddlTaskCategory" runat="server" /></td>
                <td>Task name</td><td><input type="text" id="taskName" runat="server" /></td>
            </tr>
            <tr>
                <td>From (MM/dd/yyyy)</td><td><input type="text" id="fromDate" runat="server" placeholder="MM/dd/yyyy" /></td>
                <td>To (MM/dd/yyyy)</td><td><input type="text" id="toDate" runat="server" placeholder="MM/dd/yyyy" /></td>
                <td><asp:Button ID="btn_search" runat="server" Text="Search" OnClick="btn_search_Click" /></td>
                <td><asp:Button ID="btn_del_filtered" runat="server" Text="Delete filtered" OnClick="btnRemoveFiltered_Click"
                        OnClientClick="return confirm('Delete all results the filter selects?');" /></td>
            </tr>
        </table>
        <asp:GridView ID="gvResultList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
            OnPageIndexChanging="gvCustomres_PageIndexChanging" EmptyDataText="No results found.">
            <Columns>
                <asp:BoundField DataField="SystemNumber" HeaderText="System number" />
                <asp:BoundField DataField="CustomerName" HeaderText="Customer" />
                <asp:BoundField DataField="DatabaseName" HeaderText="Database" />
                <%-- The details show the newest result of the task for the row's database up to the row's time; the
                     time is stored below the second, so the link gives the next second. --%>
                <asp:TemplateField HeaderText="Task">
                    <ItemTemplate>
                        <asp:HyperLink ID="lnkTaskDetails" runat="server" Text='<%# Eval("TaskName") %>'
                            NavigateUrl='<%# string.Format("TaskDetails.aspx?Task={0}&Database={1}&Date={2}", Eval("TaskGUID"), ((ElsaRia.ResultItemViewModel)Container.DataItem).Database.ID,
                                HttpUtility.UrlEncode(((DateTime)Eval("Timestamp")).AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture))) %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Category" HeaderText="Category" />
                <asp:BoundField DataField="ResultStatus" HeaderText="Status" />
                <asp:BoundField DataField="Timestamp" HeaderText="Time" DataFormatString="{0:MM/dd/yyyy HH:mm}" />
                <asp:TemplateField HeaderText="Recording">
                    <ItemTemplate>
                        <asp:LinkButton ID="btn_downloadRecording" runat="server" OnClick="btn_downloadRecording_Click"
                            CommandArgument='<%# Eval("ID") %>' Text='<%# Eval("BinaryFileNameAndSize") %>'
                            Visible='<%# !string.IsNullOrEmpty((string)Eval("BinaryFileName")) %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
