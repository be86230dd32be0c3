<%@ Page Language="C#" Inherits="Web.Admin.Sys.WebGroupAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>站点</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litTopReturn" runat="server" />
<p>站点名称：<asp:TextBox ID="txbWebName" runat="server" /></p>
<p>类型：<asp:RadioButtonList ID="rdbWebType" runat="server" RepeatLayout="Flow" /></p>
<p>页面：<asp:RadioButtonList ID="rdbPageType" runat="server" RepeatLayout="Flow" /></p>
<p>网址：<asp:TextBox ID="txbWebUrl" runat="server" /></p>
<p>目录：<asp:TextBox ID="txbWebFolder" runat="server" /></p>
<p>后台目录：<asp:TextBox ID="txbWebManagePath" runat="server" /></p>
<p>ICP：<asp:TextBox ID="txbIcp" runat="server" /></p>
<p>关闭：<asp:CheckBox ID="chbIsClosed" runat="server" Text="" /></p>
<p>编辑器远程图片：<asp:CheckBox ID="chbUeditorRemotImg" runat="server" Text="" /></p>
<p>编辑器图片最大宽度：<asp:TextBox ID="txbUeditorImageMaxWidth" runat="server" /></p>
<p>统计代码：<asp:TextBox ID="txbTongji" runat="server" TextMode="MultiLine" /></p>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" /> <asp:Literal ID="litReturn" runat="server" />
</form>
</body>
</html>
