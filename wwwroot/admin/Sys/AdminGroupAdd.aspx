<%@ Page Language="C#" Inherits="Web.Admin.Sys.AdminGroupAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员组</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" />
<p>组名：<asp:TextBox ID="txbGroupName" runat="server" /></p>
<asp:HiddenField ID="hidWebGroupId" runat="server" /><asp:HiddenField ID="hidLanguageId" runat="server" /><asp:HiddenField ID="hidPowerIdList" runat="server" /><asp:HiddenField ID="hidPowerLanguageId" runat="server" /><asp:HiddenField ID="hiddenPowerstr" runat="server" />
<asp:Literal ID="litGroupList" runat="server" />
<asp:Literal ID="litPowser" runat="server" />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body>
</html>
