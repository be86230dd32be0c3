<%@ Page Language="C#" Inherits="Web.Admin.Order.OrderPrint" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>订单</title></head>
<body>
<div id="contain" runat="server"></div>
</body></html>
