<%@ Page Language="C#" Inherits="Install.Setup4" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= ProductName %> 安装 - 第四步：站点与管理员</title></head>
<body>
<h2><%= ProductName %> 安装 - 第四步：站点与管理员</h2>
<%= ErrorMsg %>
<form method="post" action="Setup4.aspx">
<p>网站名称：<input name="webname" value="<%= Server.HtmlEncode(Webname ?? "") %>" /></p>
<p>网站地址：http://<input name="weburl" value="<%= Server.HtmlEncode(Weburl ?? "") %>" /></p>
<p>后台目录：<input name="webmanage" value="<%= Server.HtmlEncode(Webmanage ?? "") %>" /></p>
<p>备案号：<input name="webicp" value="<%= Server.HtmlEncode(Webicp ?? "") %>" /></p>
<p>管理员帐号：<input name="username" value="<%= Server.HtmlEncode(Username ?? "") %>" /></p>
<p>管理员密码：<input type="password" name="password" /></p>
<p>确认密码：<input type="password" name="password_two" /></p>
<p>电子邮件：<input name="email" value="<%= Server.HtmlEncode(Email ?? "") %>" /></p>
<p><label><input type="checkbox" name="mulitweb" value="1"<%= mulitweb == 1 ? " checked" : "" %> /> 多站点</label>
<label><input type="checkbox" name="mulitlanguage" value="1"<%= mulitlanguage == 1 ? " checked" : "" %> /> 多语言</label>
<label><input type="checkbox" name="addtest" value="1"<%= Addtest == "1" ? " checked" : "" %> /> 添加测试数据</label></p>
<p><input type="submit" value="完成安装" /></p>
</form>
<%= FootLink %>
</body>
</html>
