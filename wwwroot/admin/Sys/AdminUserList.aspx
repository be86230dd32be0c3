<%@ Page Language="C#" Inherits="Web.Admin.Sys.AdminUserList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员列表</title></head>
<body>
<form id="searchForm" runat="server">
<asp:Literal ID="litAdd" runat="server" />
<asp:DropDownList ID="ddlWebGroupLanguage" runat="server" /><asp:DropDownList ID="ddlgroupid" runat="server" /><asp:TextBox ID="txbusername" runat="server" /><asp:LinkButton ID="lnbSearch" runat="server" OnClick="lnbSearch_Click" Text="搜索" />
<asp:Repeater ID="repAdminlist" runat="server" OnItemDataBound="repAdminlist_ItemDataBound">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Username") %></td><td><%# Eval("GroupName") %></td><td><asp:Label ID="lbData" runat="server" /></td><td><asp:Label ID="lbOperate" runat="server" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Literal ID="litPage" runat="server" />
</form>
</body>
</html>
