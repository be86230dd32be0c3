<%@ Page Language="C#" Inherits="Web.Admin.Content.ChannelIndexAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>首页栏目</title></head>
<body>
<form id="Form1" runat="server">
名称 <asp:TextBox ID="txbChannel_Name" runat="server" /><br />
标题 <asp:TextBox ID="txbPageTitle" runat="server" /> 关键字 <asp:TextBox ID="txbKeywords" runat="server" /> 描述 <asp:TextBox ID="txbDescription" runat="server" /><br />
页面类型 <asp:RadioButtonList ID="rdbPageType" runat="server" RepeatLayout="Flow" /><br />
首页模板 <asp:TextBox ID="txbPageHomeTemplate" runat="server" /><br />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="保存" />
</form>
</body></html>
