<%@ Page Language="C#" Inherits="Web.Admin.Sys.Watermark" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>水印设置</title></head>
<body>
<form id="Form1" runat="server">
<p>启用：<asp:CheckBox ID="chbIsUsed" runat="server" Text="" /></p>
<p>类型：<asp:RadioButtonList ID="rdbType" runat="server" RepeatLayout="Flow"><asp:ListItem Value="1">图片</asp:ListItem><asp:ListItem Value="2">文字</asp:ListItem></asp:RadioButtonList></p>
<p>质量：<asp:TextBox ID="txbQuality" runat="server" /></p>
<p>最小宽度：<asp:TextBox ID="txbMinWidth" runat="server" /></p>
<p>最小高度：<asp:TextBox ID="txbMinHeight" runat="server" /></p>
<p>透明度：<asp:TextBox ID="txbTrans" runat="server" /></p>
<p>位置：<asp:HiddenField ID="hidPosition" runat="server" /></p>
<p>文字：<asp:TextBox ID="txbFontText" runat="server" /></p>
<p>字体：<asp:DropDownList ID="ddlFontFamily" runat="server" /></p>
<p>字号：<asp:TextBox ID="txbFontSize" runat="server" /></p>
<p>图片：<asp:TextBox ID="txbImgPath" runat="server" /></p>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="保存" />
</form>
</body>
</html>
