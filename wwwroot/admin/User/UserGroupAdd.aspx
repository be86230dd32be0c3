<%@ Page Language="C#" Inherits="Web.Admin.User.UserGroupAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>会员组</title></head>
<body>
<form id="Form1" runat="server">
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
<table>
<tr><td>名称</td><td><asp:TextBox ID="txbGroupName" runat="server" /></td></tr>
<tr><td>排序编号</td><td><asp:TextBox ID="txbIndex" runat="server" /></td></tr>
<tr><td>升级所需积分</td><td><asp:TextBox ID="txbIntegral" runat="server" /></td></tr>
<tr><td>启用</td><td><asp:CheckBox ID="chbIsUsed" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
