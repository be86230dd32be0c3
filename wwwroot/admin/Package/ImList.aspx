<%@ Page Language="C#" Inherits="Web.Admin.Package.ImList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>ImList</title></head>
<body>
<form id="Form1" runat="server">
<a href="ImAdd.aspx">添加客服</a>
<table>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound" OnItemCommand="replist_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("Im_Name") %></td><td><%# Eval("Im_Type") %></td><td><%# Eval("Im_Account") %></td><td><a href="ImAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=Im_Delete&id=<%# Eval("ID") %>">删除</a> <asp:LinkButton ID="moveup" runat="server" CommandName="up" CommandArgument='<%# Eval("ID") %>' Text="上移" /> <asp:LinkButton ID="movedown" runat="server" CommandName="down" CommandArgument='<%# Eval("ID") %>' Text="下移" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
