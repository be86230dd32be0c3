<%@ Page Language="C#" Inherits="Web.Admin.User.UserTypeList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>会员类型</title><script src="../js/act.js"></script></head>
<body>
<form id="form1" runat="server">
名称 <input id="typename" /> <a href="#" onclick="return act('../Action.ashx?action=UserType_Add&name=' + val('typename'))">添加会员类型</a>
<table>
<tr><th>ID</th><th>名称</th><th>启用</th><th>添加时间</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr class="type"><td><%# Eval("ID") %></td><td><input id="name<%# Eval("ID") %>" value="<%# HttpUtility.HtmlAttributeEncode((string)Eval("TypeName")) %>" /></td><td><input type="checkbox" id="used<%# Eval("ID") %>" <%# (bool)Eval("IsUsed") ? "checked" : "" %> /></td><td><%# Eval("Addtime") %></td>
<td><%# (int)Eval("ID") > 0 ? "<a href=\"#\" onclick=\"return act('../Action.ashx?action=UserType_Edit&id=" + Eval("ID") + "&name=' + val('name" + Eval("ID") + "') + '&enabled=' + (document.getElementById('used" + Eval("ID") + "').checked ? 1 : 0))\">修改</a> <a href=\"../Action.ashx?action=UserType_Delete&id=" + Eval("ID") + "\" data-confirm=\"确定删除？\">删除</a>" : "内置" %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</form>
</body></html>
