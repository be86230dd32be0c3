<%@ Page Language="C#" Inherits="Web.Admin.Order.OrderSendTypeList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>配送方式</title><script src="../js/act.js"></script></head>
<body>
<form id="form1" runat="server">
<a href="OrderSendTypeAdd.aspx">添加配送方式</a>
<table>
<tr><th>ID</th><th>名称</th><th>运费</th><th>免运费金额</th><th>货到付款</th><th>保价</th><th>启用</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound" OnItemCommand="replist_ItemCommand"><ItemTemplate>
<tr class="sendtype"><td><%# Eval("ID") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("TypeName")) %></td><td><%# Eval("Price") %></td><td><%# Eval("OwerPrice") %></td><td><%# (bool)Eval("IsGetPay") ? "是" : "否" %></td><td><%# (bool)Eval("IsInsured") ? Eval("InsuredPrice") : "否" %></td><td><%# (bool)Eval("IsUsed") ? "是" : "否" %></td>
<td><a href="OrderSendTypeAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=SendType_Delete&id=<%# Eval("ID") %>" data-confirm="确定删除？">删除</a> <asp:LinkButton ID="SortUp" runat="server" CommandName="up" CommandArgument='<%# Eval("ID") %>' Text="上移" /> <asp:LinkButton ID="SortDown" runat="server" CommandName="down" CommandArgument='<%# Eval("ID") %>' Text="下移" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
