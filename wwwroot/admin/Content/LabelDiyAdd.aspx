<%@ Page Language="C#" Inherits="Web.Admin.Content.LabelDiyAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>自定义标签</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litTopReturn" runat="server" />
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
名称 <asp:TextBox ID="txbLblName" runat="server" /><br />
<asp:Panel ID="panDiy" runat="server"><asp:TextBox ID="txbLblXml" runat="server" TextMode="MultiLine" /></asp:Panel>
<asp:Panel ID="panHtml" runat="server"><asp:Literal ID="litInputHtml" runat="server" /></asp:Panel>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="保存" /> <asp:Literal ID="litReturn" runat="server" />
</form>
</body></html>
