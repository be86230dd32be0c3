<%@ Page Language="C#" Inherits="Web.Admin.Sys.Authorize" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>授权</title></head>
<body>
<form id="Form1" runat="server">
<p>授权码：<asp:TextBox ID="txbAuthorize" runat="server" TextMode="MultiLine" /></p>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="保存" />
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><asp:Literal ID="litShili" runat="server" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
</form>
</body>
</html>
