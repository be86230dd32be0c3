<%@ Page Language="C#" Inherits="Web.Admin.Package.FormContentAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>FormContentAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litTopReturn" runat="server" /> <asp:Literal ID="LitFormName" runat="server" />
<asp:Panel ID="panSend" runat="server"><asp:Literal ID="litContentTitle" runat="server" /> <asp:Literal ID="LitUserName" runat="server" /> <asp:TextBox ID="txbAddtime" runat="server" /> <asp:Literal ID="litIP" runat="server" /></asp:Panel>
<asp:Panel ID="panContent" runat="server"><table><asp:Literal ID="LitInput" runat="server" /></table></asp:Panel>
<asp:Panel ID="panReply" runat="server"><asp:TextBox ID="txbReplyTime" runat="server" /> <asp:TextBox ID="txbReply" runat="server" TextMode="MultiLine" /></asp:Panel>
<asp:Panel ID="panAudit" runat="server"><asp:CheckBox ID="chbIsAudit" runat="server" /></asp:Panel>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
<asp:Literal ID="litReturn" runat="server" />
</form>
</body></html>
