<%@ Page Language="C#" Inherits="Web.Admin.Package.LinkAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>LinkAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>名称</td><td><asp:TextBox ID="txbLinkName" runat="server" /></td></tr>
<tr><td>网址</td><td><asp:TextBox ID="txbUrl" runat="server" /></td></tr>
<tr><td>Logo</td><td><asp:HiddenField ID="hidLogo" runat="server" /><input type="file" name="logofile" /></td></tr>
<tr><td>类型</td><td><asp:RadioButtonList ID="rdbType" runat="server" /></td></tr>
<tr><td>显示</td><td><asp:CheckBox ID="chbIsShow" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
