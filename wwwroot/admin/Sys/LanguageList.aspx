<%@ Page Language="C#" Inherits="Web.Admin.Sys.LanguageList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>语言版本列表</title></head>
<body>
<asp:Literal ID="litTopReturn" runat="server" /> <asp:Literal ID="litAdd" runat="server" /> <asp:Literal ID="litLang_Id" runat="server" />
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("ID") %></td><td><%# Eval("LanguageName") %></td><td><%# Eval("LanguageMark") %></td><td><asp:Literal ID="litWebName" runat="server" /></td><td><asp:Literal ID="litTitle" runat="server" /></td><td><a href="LanguageAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="LanguageFieldList.aspx?id=<%# Eval("ID") %>">语言常量</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Literal ID="litPage" runat="server" />
</body>
</html>
