<%@ Page Language="C#" Inherits="Web.Admin.Package.KeywordGroupList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>KeywordGroupList</title></head>
<body>
<a href="KeywordGroupAdd.aspx">添加关键字组</a>
<table>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("GroupName") %></td><td><%# Eval("PageTitle") %></td><td><%# Eval("Keywords") %></td><td><a href="KeywordGroupAdd.aspx?Id=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=KeywordGroup_Delete&id=<%# Eval("ID") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
