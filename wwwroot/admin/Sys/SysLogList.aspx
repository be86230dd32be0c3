<%@ Page Language="C#" Inherits="Web.Admin.Sys.SysLogList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系统日志</title></head>
<body>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound">
<HeaderTemplate><table></HeaderTemplate>
<ItemTemplate><tr><td><input type="checkbox" name="List_ID" value="<%# Eval("ID") %>" /><%# Eval("ID") %></td><td><%# Eval("AdminUser") %></td><td><span class="<asp:Literal ID="ltplogaction" runat="server" />"><%# Eval("Action") %></span></td><td><%# Eval("Message") %></td><td><%# Eval("Ip") %></td><td><%# Eval("Addtime") %></td><td><asp:Literal ID="ltplwebinfo" runat="server" /></td><td><a href="../Action.ashx?action=SysLog_Delete&amp;ID=<%# Eval("ID") %>" data-confirm="确定删除？">删除</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Literal ID="litPage" runat="server" />
<a href="#" onclick="var c=document.querySelectorAll('input[name=List_ID]:checked'),v=[];for(var i=0;i<c.length;i++)v.push(c[i].value);return act('../Action.ashx?action=SysLog_Delete_PL&amp;List_ID='+v.join(','));">删除选中</a>
<a href="../Action.ashx?action=SysLog_Delete_All" data-confirm="确定清空系统日志？">清空系统日志</a>
<script src="../js/act.js"></script>
</body>
</html>
