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
<a href="#" onclick="var x=new XMLHttpRequest();x.open('POST','../Action.ashx?action=E_EmailConfig_Ver',false);x.setRequestHeader('Content-Type','application/x-www-form-urlencoded');x.send('Smtp='+val('txbSmtp')+'&amp;Port='+val('txbPort')+'&amp;UserName='+val('txbUserName')+'&amp;Password='+val('txbPassword')+'&amp;Emailname='+val('txbEmailname'));alert(x.responseText);return false;">发送测试邮件</a>
</form>
<script src="../js/act.js"></script>
</body>
</html>
