<%@ Page Language="C#" Inherits="Web.Admin.Sys.SysLogList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系统日志</title></head>
<body>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("ID") %></td><td><%# Eval("AdminUser") %></td><td><span class="<asp:Literal ID="ltplogaction" runat="server" />"><%# Eval("Action") %></span></td><td><%# Eval("Message") %></td><td><%# Eval("Ip") %></td><td><%# Eval("Addtime") %></td><td><asp:Literal ID="ltplwebinfo" runat="server" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Literal ID="litPage" runat="server" />
</body>
</html>
