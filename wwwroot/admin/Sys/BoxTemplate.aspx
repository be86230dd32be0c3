<%@ Page Language="C#" Inherits="Web.Admin.Sys.BoxTemplate" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>盒子模板</title></head>
<body>
<form id="upfile" runat="server">
<input type="file" name="file" /><input type="submit" value="上传" />
</form>
</body>
</html>
