<%@ Page Language="C#" Inherits="Web.Admin.Package.SendMailAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>SendMailAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>标题</td><td><asp:TextBox ID="txbTitle" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txbContent" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
