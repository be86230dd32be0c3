<%@ Page Language="C#" Inherits="Web.Admin.Sys.AdminUserAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litTopReturn" runat="server" />
<p>所属管理组：<asp:DropDownList ID="ddlGroupid" runat="server" /></p>
<p>用户名：<asp:TextBox ID="txbUserName" runat="server" /></p>
<p>密码：<asp:TextBox ID="txbPassword" runat="server" TextMode="Password" /></p>
<p>确认密码：<asp:TextBox ID="txbPasswordSure" runat="server" TextMode="Password" /></p>
<p>性别：<asp:DropDownList ID="ddlSex" runat="server"><asp:ListItem Value="">保密</asp:ListItem><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></p>
<p>说明：<asp:TextBox ID="txbInfo" runat="server" /></p>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body>
</html>
