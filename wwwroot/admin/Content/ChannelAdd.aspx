<%@ Page Language="C#" Inherits="Web.Admin.Content.ChannelAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>栏目</title></head>
<body>
<form id="Form1" runat="server">
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
名称 <asp:TextBox ID="txbChannel_Name" runat="server" /><br />
标识 <asp:TextBox ID="txbIndex" runat="server" /><br />
上级 <asp:DropDownList ID="ddlP_id" runat="server" /><br />
模型 <asp:DropDownList ID="ddlModule_id" runat="server" OnDataBound="ddlModule_id_DataBound" /><br />
目录 <asp:RadioButtonList ID="rdbFolderIsDiy" runat="server" RepeatLayout="Flow" /> <asp:Literal ID="litFolderTips" runat="server" /><asp:TextBox ID="txbDirName" runat="server" /><br />
<asp:HiddenField ID="hidPic" runat="server" />
简介 <asp:TextBox ID="txbIntro" runat="server" TextMode="MultiLine" /><br />
<asp:CheckBox ID="chbIsShow" runat="server" Text="显示" /><br />
标题 <asp:TextBox ID="txbPageTitle" runat="server" /> 关键字 <asp:TextBox ID="txbKeywords" runat="server" /> 描述 <asp:TextBox ID="txbDescription" runat="server" /><br />
页面类型 <asp:RadioButtonList ID="rdbPageType" runat="server" RepeatLayout="Flow" /><br />
列表页 <asp:Literal ID="litFolderTips1" runat="server" /><asp:DropDownList ID="ddlRewriteList" runat="server" /><asp:Literal ID="litAspxPageType" runat="server" /><br />
详细页 <asp:Literal ID="litFolderTips2" runat="server" /><asp:DropDownList ID="ddlRewriteDetail" runat="server" /><asp:Literal ID="litAspxPageType1" runat="server" /><br />
模板 首页 <asp:TextBox ID="txbPageHomeTemplate" runat="server" /> 列表 <asp:TextBox ID="txbPageListTemplate" runat="server" /> 详细 <asp:TextBox ID="txbPageDetailTemplate" runat="server" /><br />
<asp:CheckBox ID="chbShowIndex" runat="server" Text="导航栏显示" /> <asp:CheckBox ID="chbShowAbout" runat="server" Text="相关显示" /><br />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" /> <asp:Literal ID="litReturn" runat="server" />
<asp:Literal ID="litJs" runat="server" />
</form>
</body></html>
