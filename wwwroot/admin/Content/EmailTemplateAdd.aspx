<%@ Page Language="C#" Inherits="Web.Admin.Content.EmailTemplateAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>EmailTemplateAdd</title></head>
<body>
<form id="Form1" runat="server">
<script>var tpl = {<asp:Literal ID="litJson" runat="server" />};</script><asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>类型</td><td><asp:DropDownList ID="ddlTemplateType" runat="server" /></td></tr>
<tr><td>动作</td><td><select name="templateaction" id="templateaction"><option value="">请选择</option><option value="0">会员订单确认通知</option><option value="1">会员订单重新生成</option><option value="2">订单支付成功通知</option><option value="3">会员订单退款提醒通知</option><option value="4">管理员发货邮件通知</option><option value="5">订单派送通知</option><option value="6">订单异常进度通知</option><option value="7">邮件发送消息提示</option><option value="8">会员中心发邮箱验证邮件</option><asp:Literal ID="litStrJoin" runat="server" /></select></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="txbTemplateName" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox ID="txbSendTitle" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txbSendContent" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
<script>if (tpl.templateaction) document.getElementById("templateaction").value = tpl.templateaction; // 修改时选中已存动作（动作编号与 EmailTemplateList.ActionName 一致）</script>
</body></html>
