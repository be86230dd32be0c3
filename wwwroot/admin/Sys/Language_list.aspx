<%@ Page Language="C#" Inherits="Web.Admin.Sys.Language_list" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>语言</title></head>
<body>
</body>
</html>
