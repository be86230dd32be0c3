<%@ Page Language="C#" Inherits="Web.Admin.Package.EmailSubscribeAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>EmailSubscribeAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>Email</td><td><asp:TextBox ID="txbEmail" runat="server" /></td></tr>
<tr><td>昵称</td><td><asp:TextBox ID="txbNickName" runat="server" /></td></tr>
<tr><td>性别</td><td><asp:RadioButtonList ID="radSex" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="txbTel" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="txbAddress" runat="server" /></td></tr>
<tr><td>退订</td><td><asp:CheckBox ID="chbIsClose" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="{ActionName}" />
</form>
</body></html>
