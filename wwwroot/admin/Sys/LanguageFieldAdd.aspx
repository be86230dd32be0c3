<%@ Page Language="C#" Inherits="Web.Admin.Sys.LanguageFieldAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>语言常量</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litTopReturn" runat="server" />
<p>标识：<asp:TextBox ID="txbMark" runat="server" /></p>
<p>说明：<asp:TextBox ID="txbTip" runat="server" /></p>
<p>值：<asp:TextBox ID="txbValues" runat="server" TextMode="MultiLine" /></p>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" /> <asp:Literal ID="litReturn" runat="server" />
</form>
</body>
</html>
