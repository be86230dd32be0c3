using System;
using System.Web;
using Common;
using Entity;

namespace Web.Admin
{
    /// <summary>
    /// Action.ashx 订单区：发货、登记付款、取消订单，删除支付/配送方式与快递单模板
    /// </summary>
    public partial class Action
    {
        /// <summary>
        /// 订单区的操作：处理了返回 true
        /// </summary>
        private bool RouteOrders(string action, HttpContext context)
        {
            switch (action)
            {
                case "Order_Send": OrderSend(context); break;
                case "Order_Pay": OrderPay(context); break;
                case "Order_Cancel": OrderCancel(context); break;
                case "PayType_Delete": UserSet(context, "删除", (ids, w) => Data.Order_PayType.Order_PayType_Delete(ids, 0, w), "order_paytype"); break;
                case "SendType_Delete": UserSet(context, "删除", (ids, w) => Data.Order_SendType.Order_SendType_Delete(ids, 0, w), "order_sendtype"); break;
                case "ExpressTemplate_Delete": UserSet(context, "删除", Data.OrdersNeeds.ExpressTemplate_Delete, "expresstemplate"); break;
                default: return false;
            }
            return true;
        }

        /// <summary>
        /// 取本站订单（id），没有时答复并结束
        /// </summary>
        private static OrderInfo GetSiteOrder()
        {
            OrderInfo order = Data.Order.Order_GetModel(GetInt("id"));
            if (order == null || order.WebGroup_Id != GetSiteId())
            {
                WriteMessage("订单不存在!");
            }
            return order;
        }

        /// <summary>
        /// 发货：写发货记录，通知订单支付方式的插件（SendGoods），订单标为已发货
        /// </summary>
        private static void OrderSend(HttpContext context)
        {
            CheckPermission("order");
            OrderInfo order = GetSiteOrder();
            if (order.IsSend)
            {
                WriteMessage("订单已发货!");
            }
            if (order.Status == (int)OrderStatusEnum.CLOSED)
            {
                WriteMessage("订单已取消，不能发货!");
            }
            if (GetStr("sendno") == "")
            {
                WriteMessage("请填写快递单号!");
            }
            Order_SendInfoInfo send = new Order_SendInfoInfo();
            send.Order_Id = order.ID;
            send.Order_No = order.NO;
            send.ExpressCompany = GetStr("company");
            send.Express_Price = order.ExpressPrice;
            send.SendNo = GetStr("sendno");
            send.SendContent = GetStr("content");
            send.SendType = order.SendTypeName;
            send.SendTime = DateTime.Now;
            send.Addtime = DateTime.Now;
            send.WebGroup_Id = order.WebGroup_Id;
            send.Language_Id = order.Language_Id;
            send.User_Id = order.User_Id;
            send.AdminUserName = ManageBasePage.AdminName;
            string gateway = "";
            Order_PayTypeInfo paytype = Data.Order_PayType.Order_PayType_GetModel(order.PayTypeID);
            Plugin.Orders.IOrderOperate plugin = paytype == null ? null : Order.OrderPayTypeAdd.LoadPlugin(paytype.PayVersion);
            if (plugin != null && !plugin.SendGoods(order, (VisitWebInfo)WebSite.CallChannel.GetVisitWebModel(), send, paytype))
            {
                gateway = "（支付接口未确认发货）";
            }
            Data.Order_SendInfo.Order_SendInfo_Add(send);
            order.IsSend = true;
            order.Status = (int)OrderStatusEnum.WAIT_BUYER_CONFIRM_GOODS;
            Data.Order.Order_Update(order);
            WriteMessage("发货成功!" + gateway);
        }

        /// <summary>
        /// 登记付款：写付款记录，订单标为已付款
        /// </summary>
        private static void OrderPay(HttpContext context)
        {
            CheckPermission("order");
            OrderInfo order = GetSiteOrder();
            if (order.IsPay)
            {
                WriteMessage("订单已付款!");
            }
            if (order.Status == (int)OrderStatusEnum.CLOSED)
            {
                WriteMessage("订单已取消，不能付款!");
            }
            float money = CMSRequest.GetFloat("money", order.TotalPrice);
            if (money < order.TotalPrice)
            {
                WriteMessage("付款金额不能少于应收款 " + order.TotalPrice + "!");
            }
            Order_PayInfoInfo pay = new Order_PayInfoInfo();
            pay.Order_Id = order.ID;
            pay.Order_No = order.NO;
            pay.Order_Price = money;
            pay.PayType = order.PayTypeName;
            pay.PayBrank = GetStr("bank");
            pay.PayCardNo = GetStr("cardno");
            pay.PaySn = GetStr("sn");
            pay.PayContent = GetStr("content");
            pay.PayTime = DateTime.Now;
            pay.Addtime = DateTime.Now;
            pay.WebGroup_Id = order.WebGroup_Id;
            pay.Language_Id = order.Language_Id;
            pay.User_Id = order.User_Id;
            pay.AdminUserName = ManageBasePage.AdminName;
            Data.Order_PayInfo.Order_PayInfo_Add(pay);
            order.IsPay = true;
            order.Status = (int)OrderStatusEnum.TRADE_SUCCESS;
            Data.Order.Order_Update(order);
            WriteMessage("付款登记成功!");
        }

        /// <summary>
        /// 取消订单：已付款或已发货的订单不能取消
        /// </summary>
        private static void OrderCancel(HttpContext context)
        {
            CheckPermission("order");
            OrderInfo order = GetSiteOrder();
            if (order.IsPay || order.IsSend)
            {
                WriteMessage("订单已付款或已发货，不能取消!");
            }
            order.Status = (int)OrderStatusEnum.CLOSED;
            Data.Order.Order_Update(order);
            WriteMessage("订单已取消!");
        }
    }
}
