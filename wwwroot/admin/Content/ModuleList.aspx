<%@ Page Language="C#" Inherits="Web.Admin.Content.ModuleList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>内容模型</title></head>
<body>
<a href="ModuleAdd.aspx">添加模型</a>
<table><tr><th>ID</th><th>名称</th><th>类型</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Module_Name"))) %></td><td><%# Eval("ModuleType") %></td>
<td><a href="ModuleAdd.aspx?id=<%# Eval("ID") %>">编辑</a> <a href="ModuleFieldList.aspx?mid=<%# Eval("ID") %>">字段</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
