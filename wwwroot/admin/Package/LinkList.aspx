<%@ Page Language="C#" Inherits="Web.Admin.Package.LinkList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>LinkList</title></head>
<body>
<form id="form1" runat="server">
<a href="LinkAdd.aspx">添加链接</a>
<table>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound" OnItemCommand="replist_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("LinkName") %></td><td><%# Eval("Url") %></td><td><asp:Literal ID="litRepPicture" runat="server" /></td><td><%# Eval("IsShow") %></td><td><a href="LinkAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=Link_Show&id=<%# Eval("ID") %>">显示</a> <a href="../Action.ashx?action=Link_NoShow&id=<%# Eval("ID") %>">隐藏</a> <a href="../Action.ashx?action=Link_Delete&id=<%# Eval("ID") %>">删除</a> <asp:LinkButton ID="btnPreview" runat="server" CommandName="SortUp" CommandArgument='<%# Eval("ID") %>' Text="上移" /> <asp:LinkButton ID="btnNext" runat="server" CommandName="SortDown" CommandArgument='<%# Eval("ID") %>' Text="下移" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
