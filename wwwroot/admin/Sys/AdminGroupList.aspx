<%@ Page Language="C#" Inherits="Web.Admin.Sys.AdminGroupList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员组列表</title></head>
<body>
<a href="AdminGroupAdd.aspx">添加管理员组</a>
<asp:Repeater ID="repAdminGrouplist" runat="server" OnItemDataBound="replist_ItemDataBound">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("GroupName") %></td><td><asp:Literal ID="litwebLan" runat="server" /></td><td><a href="AdminGroupAdd.aspx?id=<%# Eval("Id") %>">修改</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Literal ID="litPage" runat="server" />
</body>
</html>
