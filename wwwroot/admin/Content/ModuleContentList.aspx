<%@ Page Language="C#" Inherits="Web.Admin.Content.ModuleContentList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>内容列表</title></head>
<body>
<h3><asp:Literal ID="litActionName" runat="server" /> (模型 <asp:Literal ID="litModuleId" runat="server" />)</h3>
<asp:Literal ID="litAdd" runat="server" /> <asp:Literal ID="litReturnContentList" runat="server" />
<form method="get" action="ModuleContentList.aspx"><input type="hidden" name="channelid" value="<%= channelid %>" /><asp:Literal ID="litFormIsSearch" runat="server" /><input type="submit" value="搜索" /></form>
<form id="Form1" runat="server">
<table><tr><th>ID</th><th>标题</th><asp:Literal ID="LitTh" runat="server" /><th>显示</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Server.HtmlEncode(Convert.ToString(Eval("Title"))) %></td><%# FieldCells((int)Eval("ID")) %><td><%# (bool)Eval("IsShow") ? "是" : "否" %></td>
<td><a href="ModuleContentAdd.aspx?channelid=<%= channelid %>&amp;id=<%# Eval("ID") %>">编辑</a>
<a href="?channelid=<%= channelid %>&amp;id=<%# Eval("ID") %>&amp;act=<%# (bool)Eval("IsShow") ? "hide" : "show" %>"><%# (bool)Eval("IsShow") ? "隐藏" : "显示" %></a>
<a href="?channelid=<%= channelid %>&amp;id=<%# Eval("ID") %>&amp;act=up">上移</a> <a href="?channelid=<%= channelid %>&amp;id=<%# Eval("ID") %>&amp;act=down">下移</a>
<a href="?channelid=<%= channelid %>&amp;id=<%# Eval("ID") %>&amp;act=del">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="LitCol" runat="server" />
<asp:Literal ID="litPage" runat="server" />
</form>
<form method="post" action="../Action.ashx?action=MoveContent">移动内容（编号，逗号分隔）<input type="text" name="contentids" /> 到 <asp:Literal ID="litJs" runat="server" /><input type="submit" value="移动" /></form>
</body></html>
