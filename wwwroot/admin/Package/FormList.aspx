<%@ Page Language="C#" Inherits="Web.Admin.Package.FormList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>FormList</title></head>
<body>
<a href="FormAdd.aspx">添加表单</a>
<table>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("Form_name") %></td><td><a href="FormAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="FormFieldList.aspx?form_id=<%# Eval("ID") %>">字段</a> <a href="FormContentList.aspx?id=<%# Eval("ID") %>">内容</a> <a href="FormContentAdd.aspx?formid=<%# Eval("ID") %>">添加内容</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
