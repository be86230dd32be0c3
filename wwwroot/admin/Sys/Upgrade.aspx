<%@ Page Language="C#" Inherits="Web.Admin.Sys.Upgrade" MasterPageFile="../MasterPage.master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<form method="post" action="../Action.ashx?action=Update">
<p>升级到版本（主 次 生成 [修订]，空格分隔）：<input name="file" /> <label><input type="checkbox" name="type" value="1" />不改站点配置中的版本号</label> <button type="submit">在线升级</button></p>
</form>
</asp:Content>
