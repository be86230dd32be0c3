<%@ Page Language="C#" Inherits="Web.Admin.Package.SendMailHistoryAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>SendMailHistoryAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litTopReturn" runat="server" />
<table>
<tr><td>邮件</td><td><asp:Label ID="lblSendEmail_Title" runat="server" /></td></tr>
<tr><td>发信帐号</td><td><asp:DropDownList ID="ddlEmail_id" runat="server" /></td></tr>
<tr><td>收件人</td><td><asp:DropDownList ID="ddlEmailType" runat="server" /></td></tr>
<tr><td>指定邮箱</td><td><asp:TextBox ID="txbDiyEmail" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>间隔秒数</td><td><asp:TextBox ID="txbIntervalTime" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
<asp:Literal ID="litReturn" runat="server" />
</form>
</body></html>
