<%@ Page Language="C#" Inherits="Web.Admin.Sys.LanguageAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>语言版本</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litTopReturn" runat="server" />
<p>所属站点：<asp:DropDownList ID="ddlWebGroup_ID" runat="server" /></p>
<p>语言名称：<asp:TextBox ID="txbLanguageName" runat="server" /></p>
<p>语言标识：<asp:TextBox ID="txbLanguageMark" runat="server" /></p>
<p>语言目录：<asp:TextBox ID="txbLanguagePath" runat="server" /></p>
<asp:Panel ID="panTemplateFolder" runat="server"><asp:Literal ID="litTemplateFolder" runat="server" /><asp:CheckBox ID="chbInportData" runat="server" Text="导入数据" /></asp:Panel>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" /> <asp:Literal ID="litReturn" runat="server" />
</form>
</body>
</html>
