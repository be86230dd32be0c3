<%@ Page Language="C#" Inherits="Web.Admin.Sys.Emaillist" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>邮件账号</title></head>
<body>
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litAdd" runat="server" />
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("ID") %></td><td><%# Eval("Emailname") %></td><td><%# Eval("Smtp") %></td><td><%# Eval("Port") %></td><td><asp:Literal ID="litWeb" runat="server" /></td><td><a href="EmailAdd.aspx?id=<%# Eval("ID") %>">修改</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Literal ID="litPage" runat="server" />
</body>
</html>
