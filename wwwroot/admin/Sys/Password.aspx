<%@ Page Language="C#" Inherits="Web.Admin.Sys.Password" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<form id="Form1" runat="server">
<p>原密码：<asp:TextBox ID="txbOldPassword" runat="server" TextMode="Password" /></p>
<p>新密码：<asp:TextBox ID="txbPassword" runat="server" TextMode="Password" /></p>
<p>确认新密码：<asp:TextBox ID="txbPasswordSure" runat="server" TextMode="Password" /></p>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="修改" />
</form>
</body>
</html>
