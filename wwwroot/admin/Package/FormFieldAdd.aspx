<%@ Page Language="C#" Inherits="Web.Admin.Package.FormFieldAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>FormFieldAdd</title></head>
<body>
<form id="formadd" runat="server">
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litTopReturn" runat="server" /> <asp:Literal ID="litFormName" runat="server" />
<table>
<tr><td>显示名</td><td><asp:TextBox ID="txbDesTitle" runat="server" /></td></tr>
<tr><td>字段名</td><td><asp:TextBox ID="txbFieldName" runat="server" /></td></tr>
<tr><td>类型</td><td><asp:DropDownList ID="ddlFieldType" runat="server" /></td></tr>
<tr><td>提示</td><td><asp:TextBox ID="txbTips" runat="server" /></td></tr>
<tr><td>错误提示</td><td><asp:TextBox ID="txbErrorTips" runat="server" /></td></tr>
<tr><td>选项</td><td><asp:TextBox ID="txbValues" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>高</td><td><asp:TextBox ID="txbHeight" runat="server" /></td></tr>
<tr><td>宽</td><td><asp:TextBox ID="txbWidth" runat="server" /></td></tr>
<tr><td>可为空</td><td><asp:CheckBox ID="chbIsNull" runat="server" /></td></tr>
<tr><td>显示</td><td><asp:CheckBox ID="chbIsShow" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
<asp:Literal ID="litReturn" runat="server" />
</form>
</body></html>
