<%@ Page Language="C#" Inherits="Web.Admin.Content.ChannelBatch" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>批量设置栏目</title></head>
<body>
<form id="Form1" runat="server">
<asp:ListBox ID="lsbChannel" runat="server" SelectionMode="Multiple" Rows="10" /><br />
<asp:CheckBox ID="chbEditPic" runat="server" /> 图片 <asp:HiddenField ID="hidPic" runat="server" /><br />
<asp:CheckBox ID="chbEditIsShow" runat="server" /> <asp:CheckBox ID="chbIsShow" runat="server" Text="显示" /><br />
<asp:CheckBox ID="chbEditPageTitle" runat="server" /> 标题 <asp:TextBox ID="txbPageTitle" runat="server" /><br />
<asp:CheckBox ID="chbEditKeywords" runat="server" /> 关键字 <asp:TextBox ID="txbKeywords" runat="server" /><br />
<asp:CheckBox ID="chbEditDescription" runat="server" /> 描述 <asp:TextBox ID="txbDescription" runat="server" /><br />
<asp:CheckBox ID="chbEditPageType" runat="server" /> 页面类型 <asp:RadioButtonList ID="rdbPageType" runat="server" RepeatLayout="Flow" /><br />
<asp:CheckBox ID="chbEditRewriteList" runat="server" /> 列表页 <asp:DropDownList ID="ddlRewriteList" runat="server" /><asp:Literal ID="litAspxPageType" runat="server" /><br />
<asp:CheckBox ID="chbEditRewriteDetail" runat="server" /> 详细页 <asp:DropDownList ID="ddlRewriteDetail" runat="server" /><asp:Literal ID="litAspxPageType1" runat="server" /><br />
<asp:CheckBox ID="chbEditPageHomeTemplate" runat="server" /> 首页模板 <asp:TextBox ID="txbPageHomeTemplate" runat="server" /><br />
<asp:CheckBox ID="chbEditPageListTemplate" runat="server" /> 列表模板 <asp:TextBox ID="txbPageListTemplate" runat="server" /><br />
<asp:CheckBox ID="chbEditPageDetailTemplate" runat="server" /> 详细模板 <asp:TextBox ID="txbPageDetailTemplate" runat="server" /><br />
<asp:CheckBox ID="chbEditShowIndex" runat="server" /> <asp:CheckBox ID="chbShowIndex" runat="server" Text="首页显示" /><br />
<asp:CheckBox ID="chbEditShowAbout" runat="server" /> <asp:CheckBox ID="chbShowAbout" runat="server" Text="相关显示" /><br />
<asp:CheckBox ID="chbEditShowChildren" runat="server" /> 下级 <asp:RadioButtonList ID="rdbShowChildren" runat="server" RepeatLayout="Flow" /><br />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="保存" />
<asp:Literal ID="litJs" runat="server" />
</form>
</body></html>
