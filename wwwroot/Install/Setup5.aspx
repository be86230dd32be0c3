<%@ Page Language="C#" Inherits="Install.Setup5" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= ProductName %> 安装完成</title></head>
<body>
<h2><%= ProductName %> 安装完成</h2>
<% if (!string.IsNullOrEmpty(ErrorMsg)) { %><div class="err"><ul><%= ErrorMsg %></ul></div><% } %>
<ul>
<li>网站名称：<%= Webname %></li>
<li>网站地址：<a href="http://<%= Weburl %>">http://<%= Weburl %></a></li>
<li>后台地址：<a href="http://<%= Weburl %>/<%= Webmanage %>/">http://<%= Weburl %>/<%= Webmanage %>/</a></li>
<li>备案号：<%= Webicp %></li>
<li>管理员帐号：<%= Username %></li>
<li>电子邮件：<%= Email %></li>
</ul>
<p>请牢记后台地址和管理员帐号，并删除或限制访问 /Install/ 目录。</p>
<%= FootLink %>
</body>
</html>
