<%@ Page Language="C#" Inherits="Web.Admin.User.UserGroupList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>会员组</title><script src="../js/act.js"></script></head>
<body>
<form id="form1" runat="server">
<a href="UserGroupAdd.aspx">添加会员组</a>
<table>
<tr><th>ID</th><th>名称</th><th>排序编号</th><th>所需积分</th><th>启用</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr class="group"><td><%# Eval("ID") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("GroupName")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("Index")) %></td><td><%# Eval("Integral") %></td><td><%# (bool)Eval("IsUsed") ? "是" : "否" %></td>
<td><a href="UserGroupAdd.aspx?GroupID=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=UserGroup_Delete&id=<%# Eval("ID") %>" data-confirm="确定删除？">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
