<%@ Page Language="C#" Inherits="Web.Admin.Package.FormAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>FormAdd</title><script type="text/javascript" src="../js/jquery.min.js"></script></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>表单名称</td><td><asp:TextBox ID="txbForm_Name" runat="server" /></td></tr>
<tr><td>开放</td><td><asp:RadioButtonList ID="rdbIsOpen" runat="server" /></td></tr>
<tr><td>审核</td><td><asp:RadioButtonList ID="rdbNeedAudit" runat="server" /></td></tr>
<tr><td>回复</td><td><asp:RadioButtonList ID="rdbNeedReply" runat="server" /></td></tr>
<tr><td>验证码</td><td><asp:RadioButtonList ID="rdbNeedCode" runat="server" /></td></tr>
<tr><td>免登录</td><td><asp:RadioButtonList ID="rdbNoLogin" runat="server" /></td></tr>
<tr><td>刷新</td><td><asp:RadioButtonList ID="rdbRefreshPage" runat="server" /></td></tr>
<tr><td>成功提示</td><td><asp:TextBox ID="txbSuccessInfo" runat="server" /></td></tr>
<tr><td>失败提示</td><td><asp:TextBox ID="txbErrorInfo" runat="server" /></td></tr>
<tr><td>关联模型</td><td><asp:DropDownList ID="ddlAssociateModule_ID" runat="server" /></td></tr>
<tr><td>积分</td><td><asp:TextBox ID="txbAddIntegral" runat="server" /></td></tr>
<tr><td>模板</td><td><asp:RadioButtonList ID="rdbTemplateSysType" runat="server" /></td></tr>
<tr><td>HTML</td><td><asp:TextBox ID="txbTemplateHtml" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>CSS</td><td><asp:TextBox ID="txbTemplateCss" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>JS</td><td><asp:TextBox ID="txbTemplateJs" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>邮件通知</td><td><asp:RadioButtonList ID="rdbSendEmail" runat="server" /></td></tr>
<tr><td>发信帐号</td><td><asp:DropDownList ID="ddlEmailID" runat="server" /></td></tr>
<tr><td>收信方式</td><td><asp:DropDownList ID="ddlEmailType" runat="server" /></td></tr>
<tr><td>收信地址</td><td><asp:TextBox ID="txbEmailAddress" runat="server" /></td></tr>
<tr><td>收信字段</td><td><asp:DropDownList ID="ddlEmailField" runat="server" /></td></tr>
<tr><td>邮件标题</td><td><asp:TextBox ID="txbEmailTitle" runat="server" /></td></tr>
<tr><td>系统正文</td><td><asp:RadioButtonList ID="rdbEmailSysBody" runat="server" /></td></tr>
<tr><td>邮件正文</td><td><asp:TextBox ID="txbEmailBody" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Literal ID="litJs" runat="server" />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
