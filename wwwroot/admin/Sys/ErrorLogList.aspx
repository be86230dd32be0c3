<%@ Page Language="C#" Inherits="Web.Admin.Sys.ErrorLogList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>错误日志</title></head>
<body>
<asp:Repeater ID="replist" runat="server">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><input type="checkbox" name="List_ID" value="<%# Eval("ID") %>" /><%# Eval("ID") %></td><td><%# Eval("Url") %></td><td><%# Eval("Message") %></td><td><%# Eval("Ip") %></td><td><%# Eval("Addtime") %></td><td><a href="../Action.ashx?action=ErrorLog_Delete&amp;ID=<%# Eval("ID") %>" data-confirm="确定删除？">删除</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Literal ID="litPage" runat="server" />
<a href="#" onclick="var c=document.querySelectorAll('input[name=List_ID]:checked'),v=[];for(var i=0;i<c.length;i++)v.push(c[i].value);return act('../Action.ashx?action=ErrorLog_Delete_PL&amp;List_ID='+v.join(','));">删除选中</a>
<a href="../Action.ashx?action=ErrorLog_Delete_All" data-confirm="确定清空错误日志？">清空错误日志</a>
<script src="../js/act.js"></script>
</body>
</html>
