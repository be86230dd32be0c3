<%@ Page Language="C#" Inherits="Web.Admin.Sys.PluginList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>插件</title></head>
<body>
<asp:Repeater ID="repList" runat="server" OnItemDataBound="repList_ItemDataBound">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Name") %></td><td><%# Eval("Folder") %></td><td><%# Eval("Author") %></td><td>安装：<%# Eval("IsInstall") %></td><td><%# Eval("IsUsed") %></td><td><asp:Literal ID="NewVersionLabel" runat="server" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
</body>
</html>
