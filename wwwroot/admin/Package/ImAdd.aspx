<%@ Page Language="C#" Inherits="Web.Admin.Package.ImAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>ImAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litJs" runat="server" /><asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>名称</td><td><asp:TextBox ID="txbIm_Name" runat="server" /></td></tr>
<tr><td>类型</td><td><asp:HiddenField ID="hidIm_Type" runat="server" /><asp:DropDownList ID="ddlIm_Type" runat="server" /></td></tr>
<tr><td>样式</td><td><asp:HiddenField ID="hidIm_Style" runat="server" /></td></tr>
<tr><td>帐号</td><td><asp:TextBox ID="txbIm_Account" runat="server" /></td></tr>
<tr><td>提示</td><td><asp:TextBox ID="txbIm_Alt" runat="server" /></td></tr>
<tr><td>代码</td><td><asp:TextBox ID="txbIm_Html" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>显示</td><td><asp:RadioButtonList ID="rdbIsShow" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
