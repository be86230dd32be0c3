<%@ Page Language="C#" Inherits="Web.Admin.Content.LabelDiyList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>自定义标签</title></head>
<body>
<asp:Literal ID="litHead" runat="server" />
<a href="LabelDiyAdd.aspx?type=listdiy">添加列表标签</a> <a href="LabelDiyAdd.aspx?type=nodediy">添加栏目标签</a> <a href="LabelDiyAdd.aspx?type=Contentdiy">添加内容标签</a>
<table><tr><th>ID</th><th>名称</th><th>类型</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("LblName"))) %></td><td><%# Eval("LblType") %></td>
<td><a href="LabelDiyAdd.aspx?id=<%# Eval("ID") %>&amp;type=<%# Eval("LblType") %>">编辑</a> <a href="../Action.ashx?action=DeleteLabel&amp;id=<%# Eval("ID") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
