<%@ Page Language="C#" Inherits="Install.Setup2" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= ProductName %> 安装 - 第二步：数据库设置</title></head>
<body>
<h2><%= ProductName %> 安装 - 第二步：数据库设置</h2>
<% if (!string.IsNullOrEmpty(ErrorMsg)) { %><div class="err"><ul><%= ErrorMsg %></ul></div><% } %>
<form method="post" action="Setup2.aspx">
<p>数据库类型：
<label><input type="radio" name="dbtype" value="2"<%= DbType == "1" ? "" : " checked" %> /> Access</label>
<label><input type="radio" name="dbtype" value="1"<%= DbType == "1" ? " checked" : "" %> /> SQL Server</label></p>
<fieldset><legend>Access</legend>
<p>数据库文件名（放在 /data/ 下）：<input name="accessfile" value="<%= Server.HtmlEncode(AccessFile) %>" /></p>
</fieldset>
<fieldset><legend>SQL Server</legend>
<p>服务器：<input name="server" value="<%= Server.HtmlEncode(DbServer) %>" /></p>
<p>帐号：<input name="userid" value="<%= Server.HtmlEncode(UserId) %>" /></p>
<p>密码：<input type="password" name="password" /></p>
<p>数据库名称：<input name="dbname" value="<%= Server.HtmlEncode(DbName) %>" /></p>
<p><label><input type="checkbox" name="overwrite" value="1" /> 覆盖已有的表</label></p>
</fieldset>
<p>表前缀：<input name="prefix" value="<%= Server.HtmlEncode(Prefix) %>" /></p>
<p><input type="submit" value="下一步：创建数据库" /></p>
</form>
<%= FootLink %>
</body>
</html>
