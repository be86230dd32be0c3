<%@ Page Language="C#" Inherits="Web.Admin.User.UserFieldAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>会员字段</title></head>
<body>
<form id="formadd" runat="server">
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
<table>
<tr><td>标题</td><td><asp:TextBox ID="txbDesTitle" runat="server" /></td></tr>
<tr><td>字段名</td><td><asp:TextBox ID="txbFieldName" runat="server" /></td></tr>
<tr><td>类型</td><td><asp:DropDownList ID="ddlFieldType" runat="server" /></td></tr>
<tr><td>日期格式</td><td><asp:DropDownList ID="ddlDateFormat" runat="server" /> <asp:DropDownList ID="ddlTimeFormat" runat="server" /> <asp:DropDownList ID="ddlDateTimeFormat" runat="server" /></td></tr>
<tr><td>提示</td><td><asp:TextBox ID="txbTips" runat="server" /></td></tr>
<tr><td>出错提示</td><td><asp:TextBox ID="txbErrorTips" runat="server" /></td></tr>
<tr><td>选项（每行一个）</td><td><asp:TextBox ID="txbValues" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>高度</td><td><asp:TextBox ID="txbHeight" runat="server" /></td></tr>
<tr><td>宽度</td><td><asp:TextBox ID="txbWidth" runat="server" /></td></tr>
<tr><td>可为空</td><td><asp:CheckBox ID="chbIsNull" runat="server" /></td></tr>
<tr><td>注册时显示</td><td><asp:CheckBox ID="chbIsShow" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
