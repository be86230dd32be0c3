<%@ Page Language="C#" Inherits="Web.Admin.Sys.CreatHtml" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>生成静态页</title></head>
<body>
<form id="form1" runat="server">
<p><a href="CreatHtml.aspx?action=home">首页</a> | <a href="CreatHtml.aspx?action=channel">栏目页</a> | <a href="CreatHtml.aspx?action=detail">详细页</a> | <a href="CreatHtml.aspx?action=sitemap">网站地图</a></p>
<asp:Panel ID="panHome" runat="server"><asp:LinkButton ID="lnbHome" runat="server" OnClick="lbtHome_Click" Text="生成首页" /></asp:Panel>
<asp:Panel ID="panChannel" runat="server"><asp:ListBox ID="lsbChannel" runat="server" SelectionMode="Multiple" /><asp:DropDownList ID="ddlTime" runat="server" /><asp:TextBox ID="txbStartTime" runat="server" /><asp:TextBox ID="txbEndTime" runat="server" /><asp:LinkButton ID="lbtChannel" runat="server" OnClick="lbtChannel_Click" Text="生成栏目页" /><asp:LinkButton ID="lbtChannel_Del" runat="server" OnClick="lbtChannel_Del_Click" Text="删除栏目页" /></asp:Panel>
<asp:Panel ID="panDetail" runat="server"><asp:ListBox ID="lsbChannel_1" runat="server" SelectionMode="Multiple" /><asp:DropDownList ID="ddlTime_1" runat="server" /><asp:TextBox ID="txbStartTime_1" runat="server" /><asp:TextBox ID="txbEndTime_1" runat="server" /><asp:LinkButton ID="lbtDetail" runat="server" OnClick="lbtDetail_Click" Text="生成详细页" /><asp:LinkButton ID="lbtDetail_Del" runat="server" OnClick="lbtDetail_Del_Click" Text="删除详细页" /></asp:Panel>
<asp:Panel ID="panMap" runat="server"><asp:LinkButton ID="lbtMap" runat="server" OnClick="lbtMap_Click" Text="生成网站地图" /></asp:Panel>
</form>
</body>
</html>
