<%@ Page Language="C#" Inherits="Web.Admin.Package.FolderList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>FolderList</title></head>
<body>
<form method="post" action="../Action.ashx?action=Folder_Add"><input type="text" name="FolderName" /> <input type="submit" value="添加文件夹" /></form>
<table>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound"><ItemTemplate>
<tr><td><asp:Label ID="lblfolderid" runat="server" /></td><td><a href="FilesList.aspx?id=<%# Eval("ID") %>"><%# Eval("FolderName") %></a></td><td><asp:Label ID="lblfoldercolor" runat="server" /><asp:Label ID="lblorderby" runat="server" /></td><td><a href="../Action.ashx?action=Folder_Delete&id=<%# Eval("ID") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
