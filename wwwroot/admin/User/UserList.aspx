<%@ Page Language="C#" Inherits="Web.Admin.User.UserList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>会员列表</title><script src="../js/act.js"></script></head>
<body>
<asp:Literal ID="litFormIsSearch" runat="server" />
<a href="UserAdd.aspx">添加会员</a>
<form method="get" action="UserList.aspx">
用户名 <input name="keyword" id="keyword" />
等级 <select name="groupidint" id="groupidint"><option value="0">全部</option></select>
类型 <select name="groupid" id="groupid"><option value="0">全部</option></select>
锁定 <select name="islock" id="islock"><option value="">全部</option><option value="1">已锁定</option><option value="0">未锁定</option></select>
审核 <select name="isverify" id="isverify"><option value="">全部</option><option value="1">已审核</option><option value="0">未审核</option></select>
注册时间 <input name="starttime" id="starttime" /> 至 <input name="endtime" id="endtime" />
<input type="submit" value="搜索" />
</form>
<script>
document.getElementById('groupidint').innerHTML += SearchGroupHtml;
document.getElementById('groupid').innerHTML += '<option value="-1">无类型</option>' + SearchTypeHtml.replace('<option value="0">无类型</option>', '');
document.getElementById('keyword').value = SearchIcc;
document.getElementById('groupidint').value = SearchGroupIDInt;
document.getElementById('groupid').value = SearchGroupID;
document.getElementById('islock').value = SearchKeyName;
document.getElementById('isverify').value = SearchKeyText;
document.getElementById('starttime').value = SearchTypeID;
document.getElementById('endtime').value = SearchRegTime;
</script>
<table>
<tr><th>ID</th><th>用户名</th><th>等级</th><th>类型</th><th>积分</th><th>余额</th><th>锁定</th><th>审核</th><th>注册时间</th><th>操作</th></tr>
<asp:Repeater ID="replist" runat="server" OnItemDataBound="replist_ItemDataBound"><ItemTemplate>
<tr class="user"><td><%# Eval("ID") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("UserName")) %></td><td><asp:Literal ID="litGroup" runat="server" /></td><td><asp:Literal ID="litType" runat="server" /></td><td><%# Eval("Integral") %></td><td><%# Eval("Balance") %></td><td><%# (bool)Eval("IsClose") ? "已锁定" : "正常" %></td><td><%# (bool)Eval("IsAct") ? "已审核" : "未审核" %></td><td><%# Eval("Addtime") %></td>
<td><a href="UserAdd.aspx?id=<%# Eval("ID") %>">修改</a> <a href="../Action.ashx?action=<%# (bool)Eval("IsClose") ? "User_Unlock" : "User_Lock" %>&id=<%# Eval("ID") %>"><%# (bool)Eval("IsClose") ? "解锁" : "锁定" %></a> <a href="../Action.ashx?action=User_Act&id=<%# Eval("ID") %>">审核</a> <a href="../Action.ashx?action=User_Delete&id=<%# Eval("ID") %>" data-confirm="确定删除该会员？">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
</body></html>
