<%@ Page Language="C#" Inherits="Web.Admin.Package.TaskList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>TaskList</title></head>
<body>
<a href="TaskAdd.aspx">添加任务</a>
<table>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("TaskName") %></td><td><asp:Literal ID="litStatus" runat="server" /></td><td><asp:Literal ID="litLastTime" runat="server" /></td><td><asp:Literal ID="litTime" runat="server" /></td><td><a href="TaskAdd.aspx?id=<%# Eval("ID") %>">修改</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
