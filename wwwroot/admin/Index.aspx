<%@ Page Inherits="Web.Admin.Index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台管理</title></head>
<body>
<asp:Literal ID="litAdmin" runat="server" />
<asp:Literal ID="litWeb" runat="server" />
<asp:Literal ID="litMenu" runat="server" />
<asp:Literal ID="litPlugin" runat="server" />
<iframe name="main" style="width:100%;height:600px"></iframe>
</body>
</html>
