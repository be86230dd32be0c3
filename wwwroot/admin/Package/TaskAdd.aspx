<%@ Page Language="C#" Inherits="Web.Admin.Package.TaskAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>TaskAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>任务名称</td><td><asp:TextBox ID="txbTaskName" runat="server" /></td></tr>
<tr><td>每周</td><td><asp:DropDownList ID="ddlDayOfWeek" runat="server" /></td></tr>
<tr><td>每月</td><td><asp:DropDownList ID="ddlDayOfMonth" runat="server" /></td></tr>
<tr><td>时</td><td><asp:DropDownList ID="ddlHour" runat="server" /></td></tr>
<tr><td>分</td><td><asp:DropDownList ID="ddlMinute" runat="server" /></td></tr>
<tr><td>类型</td><td><asp:RadioButtonList ID="rdbTaskType" runat="server" /></td></tr>
<tr><td>栏目</td><td><asp:ListBox ID="lsbChannel" runat="server" SelectionMode="Multiple" /></td></tr>
<tr><td>时段</td><td><asp:DropDownList ID="ddlTime" runat="server" /></td></tr>
<tr><td>起止</td><td><asp:TextBox ID="txbStartTime" runat="server" /> - <asp:TextBox ID="txbEndTime" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
