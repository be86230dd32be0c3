<%@ Page Language="C#" Inherits="Web.Admin.User.UserConsumeList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>消费记录</title><script src="../js/act.js"></script></head>
<body>
<form method="get" action="UserConsumeList.aspx">用户名 <input name="username" /> <input type="submit" value="搜索" /></form>
<form id="form1" runat="server">
<table>
<tr><th>ID</th><th>会员</th><th>订单</th><th>收支</th><th>类别</th><th>金额</th><th>币种</th><th>说明</th><th>时间</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound"><ItemTemplate>
<tr class="log"><td><%# Eval("ID") %></td><td><asp:Literal ID="lblBusinessKey" runat="server" /></td><td><asp:Literal ID="lblBusinessType" runat="server" /></td><td><asp:Literal ID="lblConsumeType" runat="server" /></td><td><asp:Literal ID="lblConsumeStatus" runat="server" /></td><td><%# Eval("Money") %></td><td><asp:Literal ID="lblConsumeTime" runat="server" /></td><td><%# HttpUtility.HtmlEncode((string)Eval("Intro")) %></td><td><%# Eval("AddTime") %></td>
<td><a href="../Action.ashx?action=UserConsume_Delete&id=<%# Eval("ID") %>" data-confirm="确定删除？">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
