<%@ Page Language="C#" Inherits="Web.Admin.Package.AdList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>AdList</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litAdd" runat="server" />
<table>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound" OnItemCommand="replist_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("AdName") %></td><td><%# Eval("FileUrl") %></td><td><%# Eval("Order_id") %></td><td><a href="AdAdd.aspx?ID=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=Ad_Delete&id=<%# Eval("ID") %>">删除</a> <asp:LinkButton ID="Up" runat="server" CommandName="moveUp" CommandArgument='<%# Eval("ID") %>' Text="上移" /> <asp:LinkButton ID="Down" runat="server" CommandName="moveDown" CommandArgument='<%# Eval("ID") %>' Text="下移" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
