<%@ Page Language="C#" Inherits="Web.Admin.Package.FormFieldList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>FormFieldList</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litAdd" runat="server" />
<table>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound" OnItemCommand="replist_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("DesTitle") %></td><td><%# Eval("FieldName") %></td><td><%# Eval("FieldType") %></td><td><a href="FormFieldAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=FormField_Delete&id=<%# Eval("ID") %>">删除</a> <asp:LinkButton ID="btnUP" runat="server" CommandName="up" CommandArgument='<%# Eval("ID") %>' Text="上移" /> <asp:LinkButton ID="btnDown" runat="server" CommandName="down" CommandArgument='<%# Eval("ID") %>' Text="下移" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
