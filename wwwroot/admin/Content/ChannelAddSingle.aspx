<%@ Page Language="C#" Inherits="Web.Admin.Content.ChannelAddSingle" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>单页栏目</title></head>
<body>
<form id="Form1" runat="server">
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
名称 <asp:TextBox ID="txbChannel_Name" runat="server" /><br />
标识 <asp:TextBox ID="txbIndex" runat="server" /><br />
上级 <asp:DropDownList ID="ddlP_id" runat="server" /><br />
模型 <asp:DropDownList ID="ddlModule_id" runat="server" /><br />
<asp:HiddenField ID="hidPic" runat="server" />
内容 <asp:TextBox ID="txbIntro" runat="server" TextMode="MultiLine" /><br />
<asp:CheckBox ID="chbIsShow" runat="server" Text="显示" /><br />
标题 <asp:TextBox ID="txbPageTitle" runat="server" /> 关键字 <asp:TextBox ID="txbKeywords" runat="server" /> 描述 <asp:TextBox ID="txbDescription" runat="server" /><br />
页面类型 <asp:RadioButtonList ID="rdbPageType" runat="server" RepeatLayout="Flow" /> 动态文件名 <asp:TextBox ID="txbAspxHomeFileName" runat="server" /><br />
模板 <asp:TextBox ID="txbPageHomeTemplate" runat="server" /><br />
<asp:CheckBox ID="chbShowIndex" runat="server" Text="导航栏显示" /> <asp:CheckBox ID="chbShowAbout" runat="server" Text="显示相关栏目" /><br />
<asp:CheckBox ID="chbIsOutUrl" runat="server" Text="外部链接" /> <asp:TextBox ID="txbOutUrl" runat="server" /><br />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
