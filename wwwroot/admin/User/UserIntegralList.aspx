<%@ Page Language="C#" Inherits="Web.Admin.User.UserIntegralList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>积分记录</title><script src="../js/act.js"></script></head>
<body>
<form method="get" action="UserIntegralList.aspx">用户名 <input name="username" /> <input type="submit" value="搜索" /></form>
<form id="form1" runat="server">
<table>
<tr><th>ID</th><th>会员</th><th>来源</th><th>消费</th><th>收支</th><th>积分</th><th>说明</th><th>时间</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound"><ItemTemplate>
<tr class="log"><td><%# Eval("ID") %></td><td><asp:Literal ID="Literal1" runat="server" /></td><td><asp:Literal ID="Literal2" runat="server" /></td><td><asp:Literal ID="Literal3" runat="server" /></td><td><asp:Literal ID="Literal4" runat="server" /></td><td><%# Eval("Integral") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("Intro")) %></td><td><%# Eval("AddTime") %></td>
<td><a href="../Action.ashx?action=UserIntegral_Delete&id=<%# Eval("ID") %>" data-confirm="确定删除？">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
