<%@ Page Language="C#" Inherits="Web.Admin.Sys.ErrorLogList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>错误日志</title></head>
<body>
<asp:Repeater ID="replist" runat="server">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("ID") %></td><td><%# Eval("Url") %></td><td><%# Eval("Message") %></td><td><%# Eval("Ip") %></td><td><%# Eval("Addtime") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Literal ID="litPage" runat="server" />
</body>
</html>
