<%@ Page Language="C#" Inherits="Web.Admin.Package.TagAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>TagAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litJs" runat="server" /><asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>标签名</td><td><asp:TextBox ID="txbTagName" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox ID="txbTagTitle" runat="server" /></td></tr>
<tr><td>链接</td><td><asp:TextBox ID="txbTagLink" runat="server" /></td></tr>
<tr><td>打开方式</td><td><asp:DropDownList ID="ddlTagTarget" runat="server" /></td></tr>
<tr><td>替换次数</td><td><asp:TextBox ID="txbTagCount" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
