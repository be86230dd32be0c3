<%@ Page Language="C#" Inherits="Web.Admin.Package.TagList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>TagList</title></head>
<body>
<form id="form1" runat="server">
<a href="TagAdd.aspx">添加标签</a> <a href="TagList.aspx?orderby=Order_Id&amp;ordersort=Asc">按排序</a>
<table>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound" OnItemCommand="replist_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("TagName") %></td><td><%# Eval("TagLink") %></td><td><%# Eval("TagCount") %></td><td><a href="TagAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=E_Tag_Delete&id=<%# Eval("ID") %>">删除</a> <asp:LinkButton ID="lbtnup" runat="server" CommandName="up" CommandArgument='<%# Eval("ID") %>' Text="上移" /> <asp:LinkButton ID="lbtndown" runat="server" CommandName="down" CommandArgument='<%# Eval("ID") %>' Text="下移" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
