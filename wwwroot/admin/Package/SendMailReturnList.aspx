<%@ Page Language="C#" Inherits="Web.Admin.Package.SendMailReturnList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>SendMailReturnList</title></head>
<body>
<asp:Literal ID="litTopReturn" runat="server" />
<% if (sendmailhistorymodel != null) { %><a href="../Action.ashx?action=E_Work&id=<%= Request.QueryString["sid"] %>">启动/停止发送</a> <a href="../Action.ashx?action=E_SendMailHistory_Delete&id=<%= Request.QueryString["sid"] %>">删除任务</a><% } %>
<table>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><a href="SendMailReturnList.aspx?sid=<%# Eval("History_Id") %>">任务<%# Eval("History_Id") %></a> <a href="SendMailHistoryAdd.aspx?id=<%# Eval("History_Id") %>&amp;sendid=<%# Eval("SendMail_Id") %>">修改任务</a></td><td><%# Eval("Email") %></td><td><%# Eval("IsSend") %></td><td><%# Eval("IsError") %></td><td><%# Eval("SendTime") %></td><td><a href="../Action.ashx?action=E_SendMailReturn_Delete&id=<%# Eval("ID") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
