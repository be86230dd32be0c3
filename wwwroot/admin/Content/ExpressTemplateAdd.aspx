<%@ Page Language="C#" Inherits="Web.Admin.Content.ExpressTemplateAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>快递单模板</title></head>
<body>
<a href="ExpressTemplateList.aspx">模板列表</a>
<form id="Form1" runat="server">
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
<table>
<tr><td>名称</td><td><asp:TextBox ID="txbTemplateName" runat="server" /></td></tr>
<tr><td>背景图地址</td><td><asp:TextBox ID="txbPicUrl" runat="server" /></td></tr>
<tr><td>打印区域（每行一个）</td><td><textarea id="areas" rows="10" cols="100"></textarea><asp:HiddenField ID="hidConfig" runat="server" /></td></tr>
</table>
<asp:Literal ID="litAreaJson" runat="server" />
<script>
var keys = ['font-family', 'font-size', 'letter-spacing', 'font-weight', 'text-decoration', 'left', 'top', 'height', 'width', 'text'];
document.getElementById('areas').value = JSON.map(function (a) { return a.map(function (v, i) { return keys[i] + ':' + v.name; }).join(';'); }).join('\n');
function setcfg() { document.getElementById('hidConfig').value = document.getElementById('areas').value.split('\n').filter(function (l) { return l.trim() != ''; }).join(','); }
</script>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" OnClientClick="setcfg();" />
</form>
</body></html>
