<%@ Page Language="C#" Inherits="Web.Admin.Package.EmailSubscribelist" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>EmailSubscribelist</title></head>
<body>
<a href="EmailSubscribeAdd.aspx">添加订阅</a>
<form method="get" action="EmailSubscribelist.aspx">邮箱 <input type="text" name="Email" /> 昵称 <input type="text" name="Name" /> 关键字 <input type="text" name="Key" />
<select name="IsChecked"><option value="">全部</option><option value="true">已审核</option><option value="false">未审核</option></select>
订阅日期 <input type="text" name="FromDate" /> - <input type="text" name="ToDate" /> <input type="submit" value="查询" /></form>
<a href="EmailSubscribelist.aspx?<asp:Literal ID="litFormIsSearch" runat="server" />">本次查询</a>
<table>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("Email") %></td><td><%# Eval("NickName") %></td><td><%# Eval("IsClose") %></td><td><%# Eval("Addtime") %></td><td><a href="EmailSubscribeAdd.aspx?pid=<%# Eval("ID") %>">修改</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
