<%@ Page Language="C#" Inherits="Web.Admin.Sys.DataBase" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>数据库</title></head>
<body>
<form id="Form1" runat="server">
<p>数据库大小：<asp:Literal ID="litSize" runat="server" /></p>
<asp:LinkButton ID="lnbBtnBack" runat="server" OnClick="lnbBtnBack_Click" Text="备份" /> <asp:LinkButton ID="lnbBtnCompression" runat="server" OnClick="lnbBtnCompression_Click" Text="压缩" />
<p>定时备份：<asp:DropDownList ID="ddlDayOfWeek" runat="server" /><asp:DropDownList ID="ddlDayOfMonth" runat="server" /><asp:DropDownList ID="ddlHour" runat="server" /><asp:DropDownList ID="ddlMinute" runat="server" /><asp:LinkButton ID="lnbSaveTask" runat="server" OnClick="lnbSaveTask_Click" Text="保存" /><asp:LinkButton ID="lnbCloseTask" runat="server" OnClick="lnbCloseTask_Click" Text="关闭" /></p>
<p>SQL：<asp:TextBox ID="txbSql" runat="server" TextMode="MultiLine" /><asp:LinkButton ID="lnbExecSql" runat="server" OnClick="lnbExecSql_Click" Text="执行" /></p>
<asp:Repeater ID="replist" runat="server">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Backupname") %></td><td><%# Eval("Backuptime") %></td><td><%# Eval("Backupsize") %></td><td><a href="?restore=<%# Eval("Backupname") %>">恢复</a> <a href="?del=<%# Eval("Backupname") %>">删除</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
</form>
</body>
</html>
