<%@ Page Language="C#" Inherits="Web.Admin.Order.OrderSendList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>发货记录</title></head>
<body>
<asp:Literal ID="litFormIsSearch" runat="server" />
<form method="get" action="OrderSendList.aspx">
订单号 <input name="wp" /> 经办人 <input name="name" /> 快递单号 <input name="logistics" /> 发货说明 <input name="receiver" />
发货时间 <input name="startTime" /> 至 <input name="endTime" /> <input type="submit" value="搜索" />
</form>
<table>
<tr><th>ID</th><th>订单号</th><th>快递公司</th><th>快递单号</th><th>配送方式</th><th>说明</th><th>经办人</th><th>发货时间</th></tr>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr class="send"><td><%# Eval("ID") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("Order_No")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("ExpressCompany")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("SendNo")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("SendType")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("SendContent")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("AdminUserName")) %></td><td><%# Eval("SendTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
