<%@ Page Language="C#" Inherits="Web.Admin.Package.AdPlanAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>AdPlanAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>方案名称</td><td><asp:TextBox ID="txbADPlanName" runat="server" /></td></tr>
<tr><td>方案索引</td><td><asp:TextBox ID="txbPlanIndex" runat="server" /></td></tr>
<tr><td>轮播方案</td><td><asp:DropDownList ID="ddlCarousel" runat="server" /></td></tr>
<tr><td>显示</td><td><asp:CheckBox ID="chbIsShow" runat="server" /></td></tr>
<tr><td>限定时间</td><td><asp:CheckBox ID="chbTime" runat="server" /> <asp:TextBox ID="txbStartTime" runat="server" /> - <asp:TextBox ID="txbEndTime" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
