<%@ Page Language="C#" Inherits="Web.Admin.Sys.EmailAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>邮件账号</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" />
<p>站点：<asp:DropDownList ID="ddlWebGroup_ID" runat="server" /></p>
<p>邮箱：<asp:TextBox ID="txbEmailname" runat="server" /></p>
<p>密码：<asp:TextBox ID="txbPassword" runat="server" TextMode="Password" /></p>
<p>用户名：<asp:TextBox ID="txbUserName" runat="server" /></p>
<p>SMTP：<asp:TextBox ID="txbSmtp" runat="server" /></p>
<p>端口：<asp:TextBox ID="txbPort" runat="server" /></p>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="保存" />
</form>
</body>
</html>
