<%@ Page Language="C#" Inherits="Web.Admin.Sys.WebGroupList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>站点列表</title></head>
<body>
<a href="WebGroupAdd.aspx">添加站点</a> <asp:Literal ID="litWebGroup_Id" runat="server" />
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("ID") %></td><td><%# Eval("WebName") %></td><td><%# Eval("WebUrl") %></td><td><%# Eval("WebFolder") %></td><td><asp:Literal ID="litType" runat="server" /></td><td><a href="WebGroupAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="LanguageList.aspx?id=<%# Eval("ID") %>">语言版本</a> <a href="Emaillist.aspx?id=<%# Eval("ID") %>">邮件账号</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Literal ID="litPage" runat="server" />
</body>
</html>
