<%@ Page Language="C#" Inherits="Web.Admin.Content.ModuleFieldAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>模型字段</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litTopReturn" runat="server" />
<h3><asp:Literal ID="litActionName" runat="server" /> <asp:Literal ID="litModuleName" runat="server" /></h3>
字段名 <asp:TextBox ID="txbFieldName" runat="server" /><br />
说明 <asp:TextBox ID="txbDesTitle" runat="server" /><br />
类型 <asp:DropDownList ID="ddlFieldType" runat="server" /><br />
可选值 <asp:TextBox ID="txbValues" runat="server" TextMode="MultiLine" /><br />
提示 <asp:TextBox ID="txbTips" runat="server" /> 出错提示 <asp:TextBox ID="txbErrorTips" runat="server" /><br />
高 <asp:TextBox ID="txbHeight" runat="server" /> 宽 <asp:TextBox ID="txbWidth" runat="server" /><br />
校验 <asp:DropDownList ID="ddlOpenRegex" runat="server" /> <asp:TextBox ID="txbRegexHtml" runat="server" /><br />
日期 <asp:DropDownList ID="ddlDateFormat" runat="server" /> 时间 <asp:DropDownList ID="ddlTimeFormat" runat="server" /> 日期时间 <asp:DropDownList ID="ddlDateTimeFormat" runat="server" /><br />
文件类型 <asp:HiddenField ID="hidFileType" runat="server" /><asp:TextBox ID="txbFileTypeOrther" runat="server" /> 个数 <asp:DropDownList ID="ddlFileAgreeCount" runat="server" /><br />
<asp:CheckBox ID="chbIsShow" runat="server" Text="显示" /> <asp:CheckBox ID="chbCanSearch" runat="server" Text="可搜索" /> <asp:CheckBox ID="chbUsedTag" runat="server" Text="标签" /> <asp:CheckBox ID="chbIsNull" runat="server" Text="可空" /><br />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" /> <asp:Literal ID="litReturn" runat="server" />
<asp:Literal ID="litRegArray" runat="server" />
</form>
</body></html>
