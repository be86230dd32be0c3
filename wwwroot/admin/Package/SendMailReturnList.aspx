<%@ Page Language="C#" Inherits="Web.Admin.Package.SendMailReturnList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>SendMailReturnList</title></head>
<body>
<asp:Literal ID="litTopReturn" runat="server" />
<table>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("Email") %></td><td><%# Eval("IsSend") %></td><td><%# Eval("IsError") %></td><td><%# Eval("SendTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
