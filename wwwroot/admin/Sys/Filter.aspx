<%@ Page Language="C#" Inherits="Web.Admin.Sys.Filter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>过滤词</title></head>
<body>
<form id="Form1" runat="server">
<p>启用：<asp:CheckBox ID="chbIsUsed" runat="server" Text="" /></p>
<p>过滤词：<asp:TextBox ID="txbFilter" runat="server" TextMode="MultiLine" /></p>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="保存" />
</form>
</body>
</html>
