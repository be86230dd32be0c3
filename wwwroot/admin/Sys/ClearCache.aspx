<%@ Page Language="C#" Inherits="Web.Admin.Sys.ClearCache" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>清除缓存</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panHome" runat="server"><asp:LinkButton ID="lnbClearCache" runat="server" OnClick="lnbClearCache_Click" Text="清除缓存" /></asp:Panel>
</form>
</body>
</html>
