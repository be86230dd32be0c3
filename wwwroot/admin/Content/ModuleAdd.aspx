<%@ Page Language="C#" Inherits="Web.Admin.Content.ModuleAdd" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>内容模型</title></head>
<body>
<form id="Form1" runat="server">
<h3><asp:Literal ID="litActionName" runat="server" /></h3>
名称 <asp:TextBox ID="txbModule_Name" runat="server" /><br />
标识 <asp:TextBox ID="txbIndex" runat="server" /><br />
<asp:RadioButtonList ID="rdbIsOpen" runat="server" RepeatLayout="Flow" /><br />
<asp:RadioButtonList ID="rdbSinglePage" runat="server" RepeatLayout="Flow" /><br />
关联模型 <asp:DropDownList ID="ddlAssociateModule_ID" runat="server" /><br />
<asp:LinkButton ID="lnbBtn" runat="server" OnClick="lnbBtn_Click" />
</form>
</body></html>
