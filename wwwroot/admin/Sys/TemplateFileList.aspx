<%@ Page Language="C#" Inherits="Web.Admin.Sys.TemplateFileList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>模板文件</title></head>
<body>
<asp:Literal ID="litHead" runat="server" />
<asp:Literal ID="litHtml" runat="server" />
</body>
</html>
