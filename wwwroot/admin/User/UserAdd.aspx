<%@ Page Language="C#" Inherits="Web.Admin.User.UserAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>会员</title><script src="../js/act.js"></script></head>
<body>
<form id="Form1" runat="server">
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txbUserName" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txbPassword" runat="server" TextMode="Password" /> <asp:Literal ID="litTips1" runat="server" /></td></tr>
<tr><td>确认密码</td><td><asp:TextBox ID="txbSurePassword" runat="server" TextMode="Password" /></td></tr>
<tr><td>状态</td><td><asp:CheckBox ID="chbIsClose" runat="server" Text="锁定" /> <asp:CheckBox ID="chbIsGag" runat="server" Text="禁言" /> <asp:CheckBox ID="chbIsAct" runat="server" Text="已审核" /></td></tr>
<tr><td>类型</td><td><asp:DropDownList ID="ddlTypeID" runat="server" /></td></tr>
<tr><td>积分</td><td><asp:Literal ID="litIntegral" runat="server" /></td></tr>
<asp:Literal ID="litInputHtml" runat="server" />
<tr><td>安全邮箱</td><td><asp:TextBox ID="txbSafeEmail" runat="server" /></td></tr>
<tr><td>安全问题</td><td><asp:TextBox ID="txbSafeQuestion" runat="server" /></td></tr>
<tr><td>安全答案</td><td><asp:TextBox ID="txbSafeAnser" runat="server" /></td></tr>
<tr><td>最后登录</td><td><asp:Label ID="lblLastLoginIP" runat="server" /> <asp:Label ID="lblLastLoginTime" runat="server" /> <asp:Label ID="lblLastLoginCount" runat="server" /></td></tr>
<tr><td>注册时间</td><td><asp:Label ID="lblAddtime" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
<div id="adjust" style="display:none">
积分 <select id="itype"><option value="1">增加</option><option value="2">扣减</option></select> <input id="integral" size="6" /> 说明 <input id="idesc" />
<a href="#" onclick="return act('../Action.ashx?action=User_Integral&id=' + uid + '&trn_type=' + val('itype') + '&integral=' + val('integral') + '&desc=' + val('idesc'))">调整积分</a><br />
余额 <select id="mtype"><option value="1">充值</option><option value="2">扣款</option></select> <input id="money" size="6" /> 说明 <input id="mdesc" />
<a href="#" onclick="return act('../Action.ashx?action=User_Balance&id=' + uid + '&trn_type=' + val('mtype') + '&money=' + val('money') + '&desc=' + val('mdesc'))">调整余额</a>
</div>
<script>var uid = (location.search.match(/[?&]id=(\d+)/) || [0, 0])[1]; if (uid > 0) document.getElementById('adjust').style.display = '';</script>
</body></html>
