<%@ Page Language="C#" Inherits="Web.Admin.Order.OrderPayList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>付款记录</title><script>var formIsSearch = false, formGetStr = '';</script></head>
<body>
<asp:Literal ID="litFormIsSearch" runat="server" />
<form method="get" action="OrderPayList.aspx">
订单号 <input name="OrderID" /> 支付方式 <input name="Name" /> 说明 <input name="parameter" />
付款时间 <input name="datecreate" /> 至 <input name="datecreate2" /> <input type="submit" value="搜索" />
</form>
<table>
<tr><th>ID</th><th>订单号</th><th>金额</th><th>支付方式</th><th>银行</th><th>流水号</th><th>说明</th><th>经办人</th><th>付款时间</th></tr>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr class="pay"><td><%# Eval("ID") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("Order_No")) %></td><td><%# Eval("Order_Price") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("PayType")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("PayBrank")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("PaySn")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("PayContent")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("AdminUserName")) %></td><td><%# Eval("PayTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
