<%@ Page Language="C#" Inherits="Web.Admin.Content.ChannelList" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>栏目管理</title>
<script type="text/javascript">
function onChangeSort(a, dir) { var tr = a.parentNode.parentNode; location.href = 'ChannelList.aspx?act=' + dir + '&ID=' + tr.id.substring(3) + '&PID=' + tr.getAttribute('pid') + '&pg=1'; }
</script></head>
<body>
<a href="ChannelAdd.aspx">添加栏目</a> <a href="ChannelBatch.aspx">批量设置</a> <a href="ChannelIndexAdd.aspx">首页设置</a>
<table><tr><th></th><th>ID</th><th>栏目名称</th><th>排序</th><th>添加时间</th><th>排序</th><th>操作</th></tr>
<asp:Literal ID="litHtml" runat="server" />
</table>
</body></html>
