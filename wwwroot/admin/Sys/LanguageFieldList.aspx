<%@ Page Language="C#" Inherits="Web.Admin.Sys.LanguageFieldList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>语言常量</title></head>
<body>
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litAdd" runat="server" />
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("ID") %></td><td><%# Eval("Mark") %></td><td><%# Eval("Tip") %></td><td><asp:Literal ID="litValue" runat="server" /></td><td><a href="LanguageFieldAdd.aspx?cid=<%# Eval("ID") %>&hid_id=<%# Eval("ID") %>&LanguageId=<%# Eval("Language_ID") %>">修改</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Literal ID="litPage" runat="server" />
</body>
</html>
