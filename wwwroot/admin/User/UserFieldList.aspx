<%@ Page Language="C#" Inherits="Web.Admin.User.UserFieldList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>会员注册字段</title><script src="../js/act.js"></script></head>
<body>
<form id="Form1" runat="server">
<a href="UserFieldAdd.aspx">添加会员字段</a>
<table>
<tr><th>ID</th><th>字段名</th><th>标题</th><th>类型</th><th>注册时显示</th><th>可为空</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound" OnItemCommand="replist_ItemCommand"><ItemTemplate>
<tr class="field"><td><asp:Literal ID="litorder" runat="server" /></td><td><%# Eval("FieldName") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("DesTitle")) %></td><td><%# Eval("FieldType") %></td><td><%# (bool)Eval("IsShow") ? "是" : "否" %></td><td><%# (bool)Eval("IsNull") ? "是" : "否" %></td><td><%# Eval("Order_ID") %></td>
<td><asp:Label ID="labfieldname" runat="server" /> <%# (int)Eval("ID") > 1000000 ? "<a href=\"UserFieldAdd.aspx?dateformat=" + Eval("FieldName") + "\">设置</a>" : "" %> <asp:Label ID="labdel" runat="server" /> <asp:LinkButton ID="LinkButton1" runat="server" CommandName="bottom" CommandArgument='<%# Eval("ID") %>' Text="上移" /> <asp:LinkButton ID="LinkButton2" runat="server" CommandName="top" CommandArgument='<%# Eval("ID") %>' Text="下移" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body></html>
