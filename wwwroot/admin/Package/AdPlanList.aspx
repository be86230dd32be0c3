<%@ Page Language="C#" Inherits="Web.Admin.Package.AdPlanList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>AdPlanList</title></head>
<body>
<a href="AdPlanAdd.aspx">添加广告方案</a>
<table>
<asp:Repeater ID="replist" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("ADPlanName") %></td><td><%# Eval("Index") %></td><td><%# Eval("IsShow") %></td><td><a href="AdList.aspx?PlanId=<%# Eval("ID") %>">广告列表</a> <a href="AdPlanAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=AdPlan_Show&id=<%# Eval("ID") %>">显示</a> <a href="../Action.ashx?action=AdPlan_Hide&id=<%# Eval("ID") %>">隐藏</a> <a href="../Action.ashx?action=AdPlan_Delete&id=<%# Eval("ID") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
