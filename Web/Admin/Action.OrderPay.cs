/*
 * Records a payment, or the cancellation of one, against an order and moves the order's status to
 * match. Each handler reads the order id and payment details from the request and loads the order
 * through DatabaseProvider. It checks that the order's Query_id matches the current user and that
 * pro_Order_Status permits the action. It then writes an Order_PayInfoInfo row via AddPay, calls
 * AddOrderLog and saves the order with UpdateOrder. Paying sets status 4 and pro_IsPay true;
 * cancelling sets status 12 and pro_IsPay false.
 */
using System;
using System.Web;
using System.Web.SessionState;

using Entity;
using BLL;
using Common;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Payment handler. The payment amount, order number and customer name come from the stored
        /// order; only the account, payer name, type, remark and date come from the request.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OrderPay(HttpContext e)
        {
            CheckPower("order_pay");
            int i;
            // TryParse leaves i at 0 when id is missing or not a number, so the i < 1 check below
            // covers those cases as well as negative ids.
            int.TryParse(e.Request["id"], out i);
            string pay_fl = e.Request["pay_fl"];
            string keyValue = e.Request["keyValue"];
            string sRemark = e.Request["sRemark"];
            string realName = e.Request["realname"];
            DateTime payDate;
            // A missing or unparsable payDate falls back to the server's current time, so the
            // payment row always carries a date.
            if (!DateTime.TryParse(e.Request["payDate"], out payDate))
            {
                payDate = DateTime.Now;
            }

            if (i < 1)
            {
                WriteMessage("Invalid order id.");
            }
            OrderInfo model = DatabaseProvider.GetInstance().GetOrder(i);
            if (model == null)
            {
                WriteMessage("Order not found.");
            }
            // Ownership check: the order's Query_id must equal the signed-in user's id from
            // WebContext.
            if (model.Query_id != WebContext.GetInstance().UserID)
            {
                WriteMessage("This order does not belong to the current user.");
            }

            // Only statuses 0, 1 and 81 leave the switch without a message. Status 4 is the value
            // this method writes on success, so a second payment on an already paid order lands in
            // case 4.
            switch (model.pro_Order_Status)
            {
                case 0:
                case 1:
                case 81:
                    break;
                case 2:
                    WriteMessage("Order status 2 does not allow payment.");
                    break;
                case 3:
                    WriteMessage("Order status 3 does not allow payment.");
                    break;
                case 4:
                    WriteMessage("Order status 4 does not allow payment.");
                    break;
                case 5:
                    WriteMessage("Order status 5 does not allow payment.");
                    break;
                case 6:
                    WriteMessage("Order status 6 does not allow payment.");
                    break;
                case 8:
                    WriteMessage("Order status 8 does not allow payment.");
                    break;
                case 9:
                    WriteMessage("Order status 9 does not allow payment.");
                    break;
                case 10:
                    WriteMessage("Order status 10 does not allow payment.");
                    break;
                case 11:
                    WriteMessage("Order status 11 does not allow payment.");
                    break;
                case 12:
                    WriteMessage("Order status 12 does not allow payment.");
                    break;
                case 13:
                    WriteMessage("Order status 13 does not allow payment.");
                    break;
                case 80:
                    WriteMessage("Order status 80 does not allow payment.");
                    break;
                case 99:
                    WriteMessage("Order status 99 does not allow payment.");
                    break;
                // Status 7 has no message of its own and shares the generic text with every status
                // not listed, for example 14 or -1.
                case 7:
                default:
                    WriteMessage("The order status does not allow payment.");
                    break;
            }

            Order_PayInfoInfo Order_PayInfoInfo = new Order_PayInfoInfo();
            Order_PayInfoInfo.create_date = DateTime.Now;
            Order_PayInfoInfo.create_ip = e.Request.UserHostAddress;
            Order_PayInfoInfo.create_id = WebContext.GetInstance().UserID;
            Order_PayInfoInfo.order_id = i;
            // The recorded amount is the order's pro_Total; no request field changes it.
            Order_PayInfoInfo.i_ProPayAmt = model.pro_Total;
            Order_PayInfoInfo.d_OrderNo = model.pro_OrderNo;
            Order_PayInfoInfo.d_remark = sRemark;
            // keyValue is stored as the paying account and pay_fl as the payment type, both
            // without any check here.
            Order_PayInfoInfo.d_payAccount = keyValue;
            Order_PayInfoInfo.d_payrealname = realName;
            Order_PayInfoInfo.d_payType = pay_fl;
            Order_PayInfoInfo.d_PayDate = payDate;
            // The "pay" marker separates these rows from the "cancel" rows that OrderPayCancel
            // writes through the same AddPay call.
            Order_PayInfoInfo.d_payStatus = "pay";
            Order_PayInfoInfo.d_custname = model.Query_Name;
            Order_PayInfoInfo.create_name = WebContext.GetInstance().UserName;
            DatabaseProvider.GetInstance().AddPay(Order_PayInfoInfo);

            // AddOrderLog receives the model by ref before pro_Order_Status and pro_IsPay are
            // changed, so at that point the order still holds its pre-payment values.
            AddOrderLog(ref model, "pay");
            // Status 4 together with pro_IsPay = true is the state that OrderPayCancel accepts for
            // cancelling.
            model.pro_Order_Status = 4;
            model.pro_IsPay = true;
            DatabaseProvider.GetInstance().UpdateOrder(model);
            WriteMessage("Payment saved.");
        }

        /// <summary>
        /// Cancel handler. It mirrors OrderPay's request parsing and ownership check, but it reads
        /// no payDate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OrderPayCancel(HttpContext e)
        {
            CheckPower("order_pay_cancel");
            int i;
            int.TryParse(e.Request["id"], out i);
            string pay_fl = e.Request["pay_fl"];
            string keyValue = e.Request["keyValue"];
            string sRemark = e.Request["sRemark"];
            string realName = e.Request["realname"];

            if (i < 1)
            {
                WriteMessage("Invalid order id.");
            }
            OrderInfo model = DatabaseProvider.GetInstance().GetOrder(i);
            if (model == null)
            {
                WriteMessage("Order not found.");
            }
            if (model.Query_id != WebContext.GetInstance().UserID)
            {
                WriteMessage("This order does not belong to the current user.");
            }

            // Allowed statuses are 0, 1, 4, 5, 80 and 81. Status 12, which this method writes on
            // success, is rejected here. OrderPay also rejects 12, so a cancelled order reaches
            // neither handler's success path again.
            switch (model.pro_Order_Status)
            {
                case 0:
                case 1:
                case 4:
                case 5:
                case 80:
                case 81:
                    break;
                case 2:
                    WriteMessage("Order status 2 does not allow cancelling the payment.");
                    break;
                case 3:
                    WriteMessage("Order status 3 does not allow cancelling the payment.");
                    break;
                case 6:
                    WriteMessage("Order status 6 does not allow cancelling the payment.");
                    break;
                case 8:
                    WriteMessage("Order status 8 does not allow cancelling the payment.");
                    break;
                case 9:
                    WriteMessage("Order status 9 does not allow cancelling the payment.");
                    break;
                case 10:
                    WriteMessage("Order status 10 does not allow cancelling the payment.");
                    break;
                case 11:
                    WriteMessage("Order status 11 does not allow cancelling the payment.");
                    break;
                case 12:
                    WriteMessage("Order status 12 does not allow cancelling the payment.");
                    break;
                case 13:
                    WriteMessage("Order status 13 does not allow cancelling the payment.");
                    break;
                case 99:
                    WriteMessage("Order status 99 does not allow cancelling the payment.");
                    break;
                case 7:
                default:
                    WriteMessage("The order status does not allow cancelling the payment.");
                    break;
            }

            // Passing the status switch is not enough: an order in status 0 that was never paid
            // still needs pro_IsPay to be true to go on.
            if (!model.pro_IsPay)
            {
                WriteMessage("The order has not been paid.");
            }
            else
            {
                Order_PayInfoInfo Order_PayInfoInfo = new Order_PayInfoInfo();
                Order_PayInfoInfo.create_date = DateTime.Now;
                Order_PayInfoInfo.create_ip = e.Request.UserHostAddress;
                Order_PayInfoInfo.create_id = WebContext.GetInstance().UserID;
                Order_PayInfoInfo.order_id = i;
                Order_PayInfoInfo.i_ProPayAmt = model.pro_Total;
                Order_PayInfoInfo.d_OrderNo = model.pro_OrderNo;
                Order_PayInfoInfo.d_remark = sRemark;
                Order_PayInfoInfo.d_payAccount = keyValue;
                Order_PayInfoInfo.d_payrealname = realName;
                Order_PayInfoInfo.d_payType = pay_fl;
                // A cancellation row is always dated with the current server time.
                Order_PayInfoInfo.d_PayDate = DateTime.Now;
                // The "cancel" marker, next to the earlier "pay" row for the same order_id, leaves
                // both events in the payment records.
                Order_PayInfoInfo.d_payStatus = "cancel";
                Order_PayInfoInfo.d_custname = model.Query_Name;
                Order_PayInfoInfo.create_name = WebContext.GetInstance().UserName;
                DatabaseProvider.GetInstance().AddPay(Order_PayInfoInfo);

                // As in OrderPay, the log call comes before the status and flag change.
                AddOrderLog(ref model, "pay_cancel");
                // Status 12 with pro_IsPay = false reverses what OrderPay set (status 4, paid).
                model.pro_Order_Status = 12;
                model.pro_IsPay = false;
                DatabaseProvider.GetInstance().UpdateOrder(model);
            }
            WriteMessage("Payment cancelled.");
        }
    }
}
