<%@ Page Language="C#" ContentType="text/html; charset=utf-8" %>
<%-- 商城前台的替身（示例，前台不在本项目中）：按订单号 no 载入订单的支付方式插件（同后台：PlugIn.dll 中 PayVersion 所指的类），输出插件 GetToPayHtml 的结果 --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Entity.OrderInfo order = Data.Order.Order_GetModel_No(Common.CMSRequest.GetString("no"));
        Entity.VisitWebInfo web = (Entity.VisitWebInfo)WebSite.CallChannel.GetVisitWebModel();
        if (order == null || web == null || order.WebGroup_Id != web.WebId)
        {
            Response.Write("订单不存在！");
            return;
        }
        //插件把 WebUrl 当作站点地址，其后接上 return_url.aspx 等页名；站点记录的是域名
        web.WebUrl = "http://" + web.WebUrl.TrimEnd('/') + "/";
        Entity.Order_PayTypeInfo paytype = Data.Order_PayType.Order_PayType_GetModel(order.PayTypeID);
        Plugin.Orders.IOrderOperate plugin = paytype == null ? null : Web.Admin.Order.OrderPayTypeAdd.LoadPlugin(paytype.PayVersion);
        if (plugin == null)
        {
            Response.Write("支付方式不存在！");
            return;
        }
        Response.Write(plugin.GetToPayHtml(order, web, paytype));
    }
</script>
