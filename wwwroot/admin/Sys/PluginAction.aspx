<%@ Page Language="C#" Inherits="Web.Admin.Sys.PluginAction" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>插件</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panHome" runat="server"><asp:Literal ID="litName" runat="server" /> <asp:Literal ID="litDataBase" runat="server" /> <asp:Literal ID="litAuthor" runat="server" /> <asp:Literal ID="lit" runat="server" /> <asp:Literal ID="litCopyright" runat="server" /> <asp:Literal ID="litDescription" runat="server" />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" /></asp:Panel>
</form>
</body>
</html>
