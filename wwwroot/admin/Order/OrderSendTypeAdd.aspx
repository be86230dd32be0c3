<%@ Page Language="C#" Inherits="Web.Admin.Order.OrderSendTypeAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>配送方式</title></head>
<body>
<form id="Form1" runat="server">
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
<table>
<tr><td>名称</td><td><asp:TextBox ID="txbTypeName" runat="server" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txbContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>运费</td><td><asp:TextBox ID="txbPrice" runat="server" /></td></tr>
<tr><td>满此金额免运费</td><td><asp:TextBox ID="txbOwerPrice" runat="server" /></td></tr>
<tr><td>货到付款</td><td><asp:CheckBox ID="chbIsGetPay" runat="server" /></td></tr>
<tr><td>保价</td><td><asp:CheckBox ID="chbIsInsured" runat="server" onclick="document.getElementById('insured_div').style.display = this.checked ? '' : 'none'" /> <span id="insured_div" runat="server">保价费 <asp:TextBox ID="txbInsuredPrice" runat="server" /></span></td></tr>
<tr><td>启用</td><td><asp:CheckBox ID="chbIsUsed" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
