<%@ Page Language="C#" Inherits="Web.Admin.Package.FormContentList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>FormContentList</title></head>
<body>
<asp:Literal ID="LitFormName" runat="server" /> <asp:Literal ID="litAdd" runat="server" /> <asp:Literal ID="litReturnContentList" runat="server" /> <asp:Literal ID="litReturnFormList" runat="server" /> <a href="../Action.ashx?action=FormContent_Export&formid=<%= Request.QueryString["id"] %>">导出</a>
<table><asp:Literal ID="LitCol" runat="server" /><tr><asp:Literal ID="LitTh" runat="server" /><th></th></tr>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound"><ItemTemplate>
<tr><asp:Literal ID="LitContent" runat="server" /><td><asp:Label ID="lblEdit" runat="server" /> <asp:Label ID="lblDelete" runat="server" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
