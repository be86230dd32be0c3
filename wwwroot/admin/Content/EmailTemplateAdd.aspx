<%@ Page Language="C#" Inherits="Web.Admin.Content.EmailTemplateAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>EmailTemplateAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litJson" runat="server" /><asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>类型</td><td><asp:DropDownList ID="ddlTemplateType" runat="server" /></td></tr>
<tr><td>动作</td><td><select name="templateaction"><asp:Literal ID="litStrJoin" runat="server" /></select></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="txbTemplateName" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox ID="txbSendTitle" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txbSendContent" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
