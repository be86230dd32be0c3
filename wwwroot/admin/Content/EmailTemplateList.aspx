<%@ Page Language="C#" Inherits="Web.Admin.Content.EmailTemplateList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>EmailTemplateList</title></head>
<body>
<a href="EmailTemplateAdd.aspx">添加邮件模板</a>
<table>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("TemplateName") %></td><td><%# Eval("TemplateType") %></td><td><%# ActionName(Eval("TemplateAction").ToString()) %></td><td><a href="EmailTemplateAdd.aspx?id=<%# Eval("ID") %>">修改</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
