<%@ Page Language="C#" Inherits="Install.Setup1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= ProductName %> 安装 - 第一步：环境检测</title></head>
<body>
<h2><%= ProductName %> 安装 - 第一步：环境检测</h2>
<div id="check"><%= ErrorMsg %></div>
<p><a id="next" href="Setup2.aspx">下一步：数据库设置</a></p>
<%= FootLink %>
</body>
</html>
