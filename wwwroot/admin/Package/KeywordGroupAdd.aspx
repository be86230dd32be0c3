<%@ Page Language="C#" Inherits="Web.Admin.Package.KeywordGroupAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>KeywordGroupAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>组名</td><td><asp:TextBox ID="txbGroupName" runat="server" /></td></tr>
<tr><td>页面标题</td><td><asp:TextBox ID="txbPageTitle" runat="server" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="txbKeywords" runat="server" /></td></tr>
<tr><td>描述</td><td><asp:TextBox ID="txbDescription" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
