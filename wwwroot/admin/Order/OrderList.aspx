<%@ Page Language="C#" Inherits="Web.Admin.Order.OrderList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>订单列表</title><script src="../js/act.js"></script></head>
<body>
<asp:Literal ID="litFormIsSearch" runat="server" />
<form method="get" action="OrderList.aspx">
订单号 <input name="key" id="key" /> 会员 <input name="name" id="name" /> 编号 <input name="id" id="oid" size="5" />
付款 <select name="ispay" id="ispay"><option value="">全部</option><option value="1">已付款</option><option value="0">未付款</option></select>
发货 <select name="issend" id="issend"><option value="">全部</option><option value="1">已发货</option><option value="0">未发货</option></select>
状态 <select name="status" id="status"><option value="">全部</option></select>
下单时间 <input name="f_date" id="f_date" /> 至 <input name="l_date" id="l_date" />
<input type="submit" value="搜索" />
</form>
<script>
var s = document.getElementById('search_status');
document.getElementById('status').innerHTML += s.innerHTML;
['key', 'name', 'ispay', 'issend', 'f_date', 'l_date'].forEach(function (k) { document.getElementById(k).value = document.getElementById('search_' + k).value; });
document.getElementById('oid').value = document.getElementById('search_id').value;
document.getElementById('status').value = (location.search.match(/[?&]status=(\d+)/) || ['', ''])[1];
</script>
快递单模板编号 <input id="tid" size="4" /> (<a href="../Content/ExpressTemplateList.aspx">模板列表</a>)
快递公司 <input id="company" /> 快递单号 <input id="sendno" />
<table>
<tr><th>ID</th><th>订单号</th><th>会员</th><th>收货人</th><th>应收款</th><th>支付方式</th><th>状态</th><th>付款</th><th>发货</th><th>下单时间</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr class="order"><td><%# Eval("ID") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("NO")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("UserName")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("TrueName")) %></td><td><%# Eval("TotalPrice") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("PayTypeName")) %></td><td><%# Eval("StatusName") %></td><td><%# (bool)Eval("IsPay") ? "已付款" : "未付款" %></td><td><%# (bool)Eval("IsSend") ? "已发货" : "未发货" %></td><td><%# Eval("Addtime") %></td>
<td><a href="OrderPrint.aspx?op=send&id=<%# Eval("ID") %>">查看</a> <a href="OrderPrint.aspx?op=product&id=<%# Eval("ID") %>">清单</a> <a href="#" onclick="location.href='OrderPrint.aspx?op=express&id=<%# Eval("ID") %>&tid=' + val('tid'); return false;">打印快递单</a>
<a href="#" onclick="return act('../Action.ashx?action=Order_Pay&id=<%# Eval("ID") %>')">登记付款</a>
<a href="#" onclick="return act('../Action.ashx?action=Order_Send&id=<%# Eval("ID") %>&company=' + val('company') + '&sendno=' + val('sendno'))">发货</a>
<a href="../Action.ashx?action=Order_Cancel&id=<%# Eval("ID") %>" data-confirm="确定取消该订单？">取消</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
