<%@ Page Language="C#" Inherits="Web.Admin.Content.ModuleFieldList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>模型字段</title></head>
<body>
<form id="Form1" runat="server">
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
<asp:Literal ID="litAdd" runat="server" />
<table><tr><th>ID</th><th>字段名</th><th>说明</th><th>类型</th><th>系统</th><th>显示</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server" OnItemCommand="replist_ItemCommand" OnItemDataBound="replist_ItemDataBound"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("FieldName") %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("DesTitle"))) %></td><td><%# Eval("FieldType") %></td>
<td><asp:Label ID="lb_fixed" runat="server" /></td><td><asp:Label ID="lb_open" runat="server" /></td>
<td><asp:LinkButton ID="lbtn_top" runat="server" CommandName="sort_up" CommandArgument='<%# Eval("ID") %>' Text="上移" /> <asp:LinkButton ID="lbtn_down" runat="server" CommandName="sort_down" CommandArgument='<%# Eval("ID") %>' Text="下移" /></td>
<td><asp:Literal ID="lit_name" runat="server" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body></html>
