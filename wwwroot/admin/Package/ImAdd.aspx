<%@ Page Language="C#" Inherits="Web.Admin.Package.ImAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>ImAdd</title></head>
<body>
<form id="Form1" runat="server">
<script><asp:Literal ID="litJs" runat="server" /></script><asp:Literal ID="litActionName" runat="server" />
<table>
<tr><td>名称</td><td><asp:TextBox ID="txbIm_Name" runat="server" /></td></tr>
<tr><td>类型</td><td><asp:HiddenField ID="hidIm_Type" runat="server" /><asp:DropDownList ID="ddlIm_Type" runat="server" style="display:none" /><select id="imType" onchange="setType()"></select></td></tr>
<tr><td>样式</td><td><asp:HiddenField ID="hidIm_Style" runat="server" /><select id="imSkin" onchange="setSkin()"></select></td></tr>
<tr><td>帐号</td><td><asp:TextBox ID="txbIm_Account" runat="server" /></td></tr>
<tr><td>提示</td><td><asp:TextBox ID="txbIm_Alt" runat="server" /></td></tr>
<tr><td>代码</td><td><asp:TextBox ID="txbIm_Html" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>显示</td><td><asp:RadioButtonList ID="rdbIsShow" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
<script>
// 类型与皮肤取自 templet/Im/im.xml（phxml），选中值写入 hidIm_Type / hidIm_Style
var ims = eval(phxml), hidType = document.getElementById("<%= hidIm_Type.ClientID %>"), hidSkin = document.getElementById("<%= hidIm_Style.ClientID %>");
var selType = document.getElementById("imType"), selSkin = document.getElementById("imSkin");
for (var i = 0; i < ims.length; i++) selType.options.add(new Option(ims[i].name, ims[i].name, false, ims[i].name == hidType.value.toLowerCase()));
function setType() {
    var im = ims[selType.selectedIndex]; hidType.value = im.name; selSkin.options.length = 0;
    for (var j = 0; j < im.skins.length; j++) selSkin.options.add(new Option(im.skins[j], im.skins[j], false, im.skins[j] == hidSkin.value));
    setSkin();
}
function setSkin() { hidSkin.value = selSkin.value; }
setType();
</script>
</body></html>
