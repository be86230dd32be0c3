/*
 * Declares what an order plugin provides: the HTML that starts one payment method, a post-shipment
 * notification, its configurable input fields, and rebuilding an OrderInfo from an online
 * payment's return visit.
 */
using System.Collections.Generic;
using Entity;

namespace Plugin.Orders
{
    /// <summary>
    /// Every member except GetInputSetting receives the current visit as a VisitWebInfo;
    /// GetInputSetting takes no arguments.
    /// </summary>
    public interface IOrderOperate
    {
        /// <summary>
        /// 获取单个支付方式的支付执行HTML
        /// </summary>
        string GetToPayHtml(OrderInfo model, VisitWebInfo vweb, Order_PayTypeInfo payttypemodel);
        
       /// <summary>
       /// 发货后，发送信息等
       /// </summary>
        bool SendGoods(OrderInfo model, VisitWebInfo vweb, Order_SendInfoInfo sendmodel, Order_PayTypeInfo payttypemodel);



        /// <summary>
        /// 获取配置的解密大解结果集合
        /// </summary>
        IList<Module_FieldInfo> GetInputSetting();

        /// <summary>
        /// 在线支付成功之后，返回OrderInfo信息
        /// </summary>
        OrderInfo PayReturn(VisitWebInfo vweb);
       
    }
}
