/*
 * Handles two admin order actions: ProcessRequest2 marks an order as refunded, and ProcessRequest1
 * cancels that refund. Both take the order id from the query string and the seller message and
 * shipping fields from the form. Both then load the order, compare its VisitUptKey with the
 * current session value and screen its status through a switch. Each records an Order_SendInfoInfo
 * row, adds an order log entry and saves the order. For a refund, only an order in status 2 is
 * passed to a payment plugin loaded by reflection; any other order gets status 81.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Reflection;

using Entity;
using Data;
using Config;
using Common;
using Cache;
using ICSharpCode.SharpZipLib.Zip;
using Plugin.Orders;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Marks an order as refunded, under the order_refund permission.
        /// </summary>
        private void ProcessRequest2(HttpContext e)
        {
            int orderId;
            string sellerMessage, sendName, sendNo;
            DateTime sendTime;
            OrderInfo order;
            Order_SendInfoInfo sendInfo;
            Order_PayTypeInfo payTypeInfo;
            IOrderOperate orderOperate = null;
            Assembly assembly;
            VisitWebInfo visitWeb = null;
            int status;

            CheckPower("order_refund");

            orderId = Get_IntByStr(Request.QueryString[Constant.PARAM_ID]);
            sellerMessage = Request.Form["sellerMessage"];
            sendName = Request.Form["sendName"];
            sendNo = Request.Form["sendNo"];
            // DateTime.Now is passed to StrToDate as the fallback value for the form's sendTime.
            sendTime = DateHelper.StrToDate(Request.Form["sendTime"], DateTime.Now);

            if (orderId < 1)
                Write("error");

            order = OrderDAL.GetOrder(orderId);
            if (order == null)
                Write("noFind");

            // The order's VisitUptKey must equal the current session value, so orders keyed to
            // another session are reported as unauthorized.
            if (order.VisitUptKey != CookieHelper.GetSessionValue())
                Write("unauthorized");

            status = order.OrderStatus;
            // Statuses 0, 1, 2, 4, 80 and 81 pass with no reply code. Every other status writes
            // its own code, and unlisted values write statusError.
            switch (status)
            {
                case 0:
                case 1:
                case 2:
                case 4:
                case 80:
                case 81:
                    break;
                case 3:
                    Write("status3");
                    break;
                case 5:
                    Write("status5");
                    break;
                case 6:
                    Write("status6");
                    break;
                case 8:
                    Write("status8");
                    break;
                case 9:
                    Write("status9");
                    break;
                case 10:
                    Write("status10");
                    break;
                case 11:
                    Write("status11");
                    break;
                case 12:
                    Write("status12");
                    break;
                case 13:
                    Write("status13");
                    break;
                case 99:
                    Write("status99");
                    break;
                default:
                    Write("statusError");
                    break;
            }

            sendInfo = new Order_SendInfoInfo();
            sendInfo.OrderTime = DateTime.Now;
            sendInfo.IP = CookieHelper.GetUserIP();
            sendInfo.VisitUptKey = CookieHelper.GetSessionValue();
            sendInfo.OrderId = orderId;
            sendInfo.ConsignPrice = order.ConsignPrice;
            sendInfo.PayPrice = order.PayPrice;
            sendInfo.SendName = sendName;
            sendInfo.SendNo = sendNo;
            sendInfo.SellerMessage = sellerMessage;
            sendInfo.SendTime = sendTime;
            // SendType "refund" marks this row as a refund, and ProcessRequest1 writes
            // "refundCancel" in the same field.
            sendInfo.SendType = "refund";
            sendInfo.OrderNo = order.OrderNo;
            sendInfo.Operator = AdminHelper.GetAdminName();
            // The send info row is stored before the pay type lookup, so it is written ahead of
            // any noFindPayType or pluginError reply.
            Order_SendInfoDAL.AddSendInfo(sendInfo);

            payTypeInfo = PayTypeDAL.GetPayType(order.PayTypeId);
            if (payTypeInfo == null)
                Write("noFindPayType");

            // Only status 2 is handed to the plugin, which receives the order unchanged. Any other
            // allowed status is set to 81 here.
            if (order.OrderStatus != 2)
            {
                order.OrderStatus = 81;
            }
            else
            {
                try
                {
                    // PayPluginName holds "typeName,assemblyFile". For example, "A.B,A.dll" loads
                    // A.dll from the bin directory and creates type A.B.
                    string[] _attr = payTypeInfo.PayPluginName.Split(',');
                    if (_attr.Length < 2)
                        Write("noFindOrderClass");

                    assembly = Assembly.LoadFrom(Path.Combine(HttpRuntime.BinDirectory, _attr[1]));
                    // GetType is called with throwOnError false and ignoreCase true, so a missing
                    // type gives null. CreateInstance then throws, and the catch reports
                    // pluginError.
                    orderOperate = (IOrderOperate)Activator.CreateInstance(assembly.GetType(_attr[0], false, true));
                    // The visit web record is looked up with the same session value that was
                    // checked against the order.
                    visitWeb = VisitWebDAL.GetVisitWeb(CookieHelper.GetSessionValue());

                    orderOperate.Order_Update(order, visitWeb, sendInfo, payTypeInfo);
                }
                catch
                {
                    Write("pluginError");
                }
            }

            // The order is passed by ref, so the log call can replace the instance. IsRefund is
            // set on the instance it returns, just before saving.
            OrderDAL.AddOrderLog(ref order, "refund");
            order.IsRefund = true;
            OrderDAL.UpdateOrder(order);

            Write("success");
        }

        /// <summary>
        /// Cancels a refund under the order_refundCancel permission, using the same input fields as
        /// ProcessRequest2.
        /// </summary>
        private void ProcessRequest1(HttpContext e)
        {
            int orderId;
            OrderInfo order; // 订单记录
            Order_SendInfoInfo sendInfo; // 订单发送信息表实体类

            string sellerMessage, sendName, sendNo;
            DateTime sendTime;
            int status;

            CheckPower("order_refundCancel");

            orderId = Get_IntByStr(Request.QueryString[Constant.PARAM_ID]);
            sellerMessage = Request.Form["sellerMessage"];
            sendName = Request.Form["sendName"];
            sendNo = Request.Form["sendNo"];
            sendTime = DateHelper.StrToDate(Request.Form["sendTime"], DateTime.Now);

            if (orderId < 1)
                Write("error");

            order = OrderDAL.GetOrder(orderId);
            if (order == null)
                Write("noFind");

            if (order.VisitUptKey != CookieHelper.GetSessionValue())
                Write("unauthorized");

            status = order.OrderStatus;
            // Unlike the refund switch, status 2 is refused here and status 5 is allowed.
            switch (status)
            {
                case 0:
                case 1:
                case 4:
                case 5:
                case 80:
                case 81:
                    break;
                case 2:
                    Write("status2");
                    break;
                case 3:
                    Write("status3");
                    break;
                case 6:
                    Write("status6");
                    break;
                case 8:
                    Write("status8");
                    break;
                case 9:
                    Write("status9");
                    break;
                case 10:
                    Write("status10");
                    break;
                case 11:
                    Write("status11");
                    break;
                case 12:
                    Write("status12");
                    break;
                case 13:
                    Write("status13");
                    break;
                case 99:
                    Write("status99");
                    break;
                default:
                    Write("statusError");
                    break;
            }

            // An order with IsRefund false gets noRefund followed by success, and the method
            // returns without changing or logging anything.
            if (!order.IsRefund)
            {
                Write("noRefund");
                Write("success");
                return;
            }

            sendInfo = new Order_SendInfoInfo();
            sendInfo.OrderTime = DateTime.Now;
            sendInfo.IP = CookieHelper.GetUserIP();
            sendInfo.VisitUptKey = CookieHelper.GetSessionValue();
            sendInfo.OrderId = orderId;
            sendInfo.ConsignPrice = order.ConsignPrice;
            sendInfo.PayPrice = order.PayPrice;
            sendInfo.SendName = sendName;
            sendInfo.SendNo = sendNo;
            sendInfo.SellerMessage = sellerMessage;
            sendInfo.SendTime = sendTime;
            sendInfo.SendType = "refundCancel";
            sendInfo.OrderNo = order.OrderNo;
            sendInfo.Operator = AdminHelper.GetAdminName();
            // The cancel row copies the prices and shipping fields in the same way as the refund
            // row, differing only in SendType.
            Order_SendInfoDAL.AddSendInfo(sendInfo);

            // The log is written before status 80 and IsRefund false are applied, so the log call
            // sees the order's earlier values.
            OrderDAL.AddOrderLog(ref order, "refundCancel");
            order.OrderStatus = 80;
            order.IsRefund = false;
            OrderDAL.UpdateOrder(order);

            Write("success");
        }
    }
}
