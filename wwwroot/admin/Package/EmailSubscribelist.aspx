<%@ Page Language="C#" Inherits="Web.Admin.Package.EmailSubscribelist" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>EmailSubscribelist</title></head>
<body>
<a href="EmailSubscribeAdd.aspx">添加订阅</a>
<asp:Literal ID="litFormIsSearch" runat="server" />
<table>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("Email") %></td><td><%# Eval("NickName") %></td><td><%# Eval("IsClose") %></td><td><%# Eval("Addtime") %></td><td><a href="EmailSubscribeAdd.aspx?pid=<%# Eval("ID") %>">修改</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
