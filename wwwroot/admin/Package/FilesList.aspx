<%@ Page Language="C#" Inherits="Web.Admin.Package.FilesList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>FilesList</title></head>
<body>
<asp:Literal ID="litActionName" runat="server" /> <asp:HyperLink ID="hylAdd" runat="server" /> <a href="FilesList.aspx?orderby=FileSize&amp;ordersort=Desc<asp:Literal ID="litFormIsSearch" runat="server" />">按大小排序</a>
<form id="upload" method="post" enctype="multipart/form-data" action="../Action.ashx?action=Files_Upload&FolderId=<%= Request.QueryString["id"] %>"><input type="file" name="file" /> <input type="submit" value="上传" /></form>
<table>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("FileName") %></td><td><%# Eval("FilePath") %></td><td><asp:Literal ID="litfilesize" runat="server" /></td><td><asp:Literal ID="litFolerName" runat="server" /></td><td><%# Eval("CIDList") %></td><td><a href="../Action.ashx?action=Files_Delete&id=<%# Eval("ID") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
