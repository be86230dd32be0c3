<%@ Page Language="C#" Inherits="Web.Admin.Sys.Upload" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>上传设置</title></head>
<body>
<form id="Form1" runat="server">
<p>上传目录：<asp:TextBox ID="txbFolder" runat="server" /></p>
<p>图片扩展名：<asp:TextBox ID="txbImgExt" runat="server" /></p>
<p>图片大小(KB)：<asp:TextBox ID="txbImgSize" runat="server" /></p>
<p>视频扩展名：<asp:TextBox ID="txbVideoExt" runat="server" /></p>
<p>视频大小(KB)：<asp:TextBox ID="txbVideoSize" runat="server" /></p>
<p>文件扩展名：<asp:TextBox ID="txbFileExt" runat="server" /></p>
<p>文件大小(KB)：<asp:TextBox ID="txbFileSize" runat="server" /></p>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="保存" />
</form>
</body>
</html>
