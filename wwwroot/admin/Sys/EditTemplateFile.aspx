<%@ Page Language="C#" Inherits="Web.Admin.Sys.EditTemplateFile" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑模板文件</title></head>
<body>
<form id="Form1" runat="server">
<asp:TextBox ID="txbHtml" runat="server" TextMode="MultiLine" Rows="30" Columns="120" />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="保存" />
</form>
</body>
</html>
