<%@ Page Language="C#" Inherits="Web.Admin.Package.AdAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>AdAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litTopReturn" runat="server" />
<table>
<tr><td>广告名称</td><td><asp:TextBox ID="txbAdName" runat="server" /></td></tr>
<tr><td>链接</td><td><asp:TextBox ID="txbLink" runat="server" /></td></tr>
<tr><td>新窗口</td><td><asp:DropDownList ID="ddlOpenBlank" runat="server" /></td></tr>
<tr><td>文件</td><td><asp:TextBox ID="txbFileUrl" runat="server" /></td></tr>
<tr><td>宽</td><td><asp:TextBox ID="txbWidth" runat="server" /></td></tr>
<tr><td>高</td><td><asp:TextBox ID="txbHeight" runat="server" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txbIntro" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
<asp:Literal ID="litReturn" runat="server" />
</form>
</body></html>
