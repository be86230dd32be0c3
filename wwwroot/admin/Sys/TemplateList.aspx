<%@ Page Language="C#" Inherits="Web.Admin.Sys.TemplateList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>选择模板</title></head>
<body>
<form id="form1" runat="server">
<a href="TemplateAdd.aspx">添加模板</a>
<asp:Literal ID="litHtml" runat="server" />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" Text="保存" />
</form>
</body>
</html>
