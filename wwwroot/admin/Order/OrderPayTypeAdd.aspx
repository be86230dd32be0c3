<%@ Page Language="C#" Inherits="Web.Admin.Order.OrderPayTypeAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>支付方式</title></head>
<body>
<form id="Form1" runat="server">
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
<table>
<tr><td>名称</td><td><asp:TextBox ID="txbPayName" runat="server" /></td></tr>
<tr><td>支付接口</td><td><asp:DropDownList ID="ddlPlugin" runat="server" AutoPostBack="true" /></td></tr>
<asp:Literal ID="litSetting" runat="server" />
<tr><td>说明</td><td><asp:TextBox ID="txbContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>手续费</td><td><asp:TextBox ID="txbPayfees" runat="server" /></td></tr>
<tr><td>货到付款</td><td><asp:CheckBox ID="chbIsGetPay" runat="server" /></td></tr>
<tr><td>启用</td><td><asp:CheckBox ID="chbIsUsed" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
