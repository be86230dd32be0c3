<%@ Page Language="C#" Inherits="Web.Admin.Package.LinkAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>LinkAdd</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>名称</td><td><asp:TextBox ID="txbLinkName" runat="server" /></td></tr>
<tr><td>网址</td><td><asp:TextBox ID="txbUrl" runat="server" /></td></tr>
<tr><td>Logo</td><td><asp:HiddenField ID="hidLogo" runat="server" /><input type="file" name="logofile" onchange="upLogo(this)" /> <span id="logoPath"><%= hidLogo.Value %></span></td></tr>
<tr><td>类型</td><td><asp:RadioButtonList ID="rdbType" runat="server" /></td></tr>
<tr><td>显示</td><td><asp:CheckBox ID="chbIsShow" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
<script>
// 选好 Logo 后传到文件管理（Files_Upload），答复中的路径写入 hidLogo
function upLogo(f) {
    var d = new FormData(); d.append("file", f.files[0]);
    var x = new XMLHttpRequest(); x.open("POST", "../Action.ashx?action=Files_Upload&FolderId=0");
    x.onload = function () {
        if (x.responseText.indexOf("上传成功! ") == 0) { document.getElementById("<%= hidLogo.ClientID %>").value = x.responseText.substring(6); document.getElementById("logoPath").innerHTML = x.responseText.substring(6); }
        else alert(x.responseText);
    };
    x.send(d);
}
</script>
</body></html>
