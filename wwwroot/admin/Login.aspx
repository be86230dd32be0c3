<%@ Page Inherits="Web.Admin.Login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台登录</title></head>
<body>
<form method="post">
<p><asp:Literal ID="litMsg" runat="server" /></p>
<p>用户名：<input type="text" name="username" /></p>
<p>密码：<input type="password" name="password" /></p>
<p><input type="submit" value="登录" /></p>
</form>
</body>
</html>
