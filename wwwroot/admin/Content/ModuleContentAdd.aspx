<%@ Page Language="C#" Inherits="Web.Admin.Content.ModuleContentAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>内容</title></head>
<body>
<form id="Form1" runat="server">
<h3><asp:Literal ID="litHead" runat="server" /></h3>
栏目 <asp:DropDownList ID="ddlChannel_id" runat="server" /><br />
<asp:Panel ID="panTips" runat="server">序号 <asp:TextBox ID="txbIndex" runat="server" /></asp:Panel>
标题 <asp:TextBox ID="txbChannel_Name" runat="server" /><br />
<asp:Panel ID="panContentValue" runat="server"><asp:Literal ID="litInputHtml" runat="server" /></asp:Panel>
标题(SEO) <asp:TextBox ID="txbPageTitle" runat="server" /> 关键字 <asp:TextBox ID="txbKeywords" runat="server" /> 描述 <asp:TextBox ID="txbDescription" runat="server" /><br />
页面类型 <asp:RadioButtonList ID="rdbPageType" runat="server" RepeatLayout="Flow" /><br />
文件名 <asp:Literal ID="litFolderTips" runat="server" /><asp:TextBox ID="txbPageName" runat="server" /><asp:Literal ID="litAspxPageType" runat="server" /><br />
<asp:CheckBox ID="chbIsShow" runat="server" Text="显示" /> <asp:CheckBox ID="chbIsOutUrl" runat="server" Text="外部链接" /> <asp:TextBox ID="txbOutUrl" runat="server" /><br />
模板 <asp:TextBox ID="txbTemplate" runat="server" /><br />
<asp:Literal ID="litModuleJs" runat="server" />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" /> <asp:Literal ID="litReturn" runat="server" />
</form>
</body></html>
