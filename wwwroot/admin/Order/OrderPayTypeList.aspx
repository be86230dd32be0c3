<%@ Page Language="C#" Inherits="Web.Admin.Order.OrderPayTypeList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>支付方式</title><script src="../js/act.js"></script></head>
<body>
<form id="form1" runat="server">
<a href="OrderPayTypeAdd.aspx">添加支付方式</a>
<table>
<tr><th>ID</th><th>名称</th><th>接口</th><th>手续费</th><th>启用</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound" OnItemCommand="replist_ItemCommand"><ItemTemplate>
<tr class="paytype"><td><%# Eval("ID") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("PayName")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("PayType")) %></td><td><%# Eval("Payfees") %></td><td><%# (bool)Eval("IsUsed") ? "是" : "否" %></td>
<td><a href="OrderPayTypeAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=PayType_Delete&id=<%# Eval("ID") %>" data-confirm="确定删除？">删除</a> <asp:LinkButton ID="lbtnup" runat="server" CommandName="up" CommandArgument='<%# Eval("ID") %>' Text="上移" /> <asp:LinkButton ID="lbtndown" runat="server" CommandName="down" CommandArgument='<%# Eval("ID") %>' Text="下移" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
