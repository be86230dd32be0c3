<%@ Page Language="C#" Inherits="Web.Admin.Sys.TemplateAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加模板</title></head>
<body>
<form method="post" action="TemplateAdd.aspx?action=add"><input type="hidden" name="TemplateType" value="0" /><input type="hidden" name="WebGroup_Id" value="<%= Get_WebGroupId() %>" /><input type="hidden" name="language" value="<%= Get_LanguageId() %>" />
<p>模板名称：<input name="TemplateName" /></p>
<p>模板目录（/templet/ 下）：<input name="TemplatePath" /></p>
<p><input type="submit" value="添加" /></p>
</form>
</body>
</html>
