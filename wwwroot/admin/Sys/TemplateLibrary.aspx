<%@ Page Language="C#" Inherits="Web.Admin.Sys.TemplateLibrary" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>模板库</title></head>
<body>
<asp:Repeater ID="repList" runat="server">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Name") %></td><td><%# Eval("Folder") %></td><td><%# Eval("Author") %></td><td><%# Eval("WebName") %></td><td><%# Eval("IsUsed") %></td><td><%# Eval("IsUnzipped") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
</body>
</html>
