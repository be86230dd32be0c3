<%@ Page Language="C#" Inherits="Web.Admin.Sys.TemplateAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加模板</title></head>
<body>
</body>
</html>
