<%@ Page Language="C#" Inherits="Web.Admin.Package.SendMaillist" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>SendMaillist</title></head>
<body>
<a href="SendMailAdd.aspx">添加群发邮件</a>
<table>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("Addtime") %></td><td><a href="SendMailAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="SendMailHistoryAdd.aspx?sendid=<%# Eval("ID") %>">添加发送任务</a> <a href="SendMailReturnList.aspx?sid=<%# TaskId(Eval("ID")) %>">发送记录</a> <a href="../Action.ashx?action=E_SendMail_Delete&id=<%# Eval("ID") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
