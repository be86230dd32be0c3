<%@ Page Language="C#" Inherits="Web.Admin.Content.ExpressTemplateList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>快递单模板</title><script src="../js/act.js"></script></head>
<body>
<a href="ExpressTemplateAdd.aspx">添加快递单模板</a>
<table>
<tr><th>ID</th><th>名称</th><th>背景图</th><th>添加时间</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr class="tpl"><td><%# Eval("ID") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("TemplateName")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("PicUrl")) %></td><td><%# Eval("Addtime") %></td>
<td><a href="ExpressTemplateAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=ExpressTemplate_Delete&id=<%# Eval("ID") %>" data-confirm="确定删除？">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
