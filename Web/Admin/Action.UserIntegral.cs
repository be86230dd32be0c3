/*
 * Handles admin requests that record manual points and money adjustments against a user account
 * and that delete points, consume, recharge and cash log entries. Each action calls CheckPower
 * with its own permission key first, then reads its inputs from the request. The two save actions
 * look up the user, optionally take a points value from an order, insert a log record, and change
 * the user's balances only once that insert has produced a positive Id. Every path, on success or
 * on rejected input, ends by writing a script that sends the browser back one page.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace Web.Admin
{
    /// <summary>
    /// Action 的摘要说明
    /// </summary>
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Records a points entry for the user named in the request and applies it to that user's
        /// point totals; when no order id is given, the points amount stays 0.
        /// </summary>
        void SaveUserIntegral(HttpContext e)
        {
            CheckPower("user_integral");
            string username = (string)GetRequest("username");
            int trn_type = GetRequestInt("trn_type");
            int intFrom = GetRequestInt("act");
            DateTime createDate = ToDateTime(GetRequest("date"));
            int IsValid = GetRequestInt("isvalid");
            string ord_id = (string)GetRequest("ord_id");
            string description = (string)GetRequest("desc");
            // Any trade type other than 1 or 2 is treated as 1, so the balance update below always
            // takes one of its two branches.
            if (trn_type != 1 && trn_type != 2)
            {
                trn_type = 1;
            }
            Entity.UserInfo user = (Entity.UserInfo)GetUser(username, GetSiteId());
            if (user == null)
            {
                ResponseWrite("<script>history.go(-1);</script>");
                return;
            }
            int r = 0;
            // A non-empty order id must resolve to an order, or the request is abandoned before
            // anything is written.
            if (!string.IsNullOrEmpty(ord_id))
            {
                Entity.OrderInfo order = (Entity.OrderInfo)GetOrder(ord_id);
                if (order != null)
                {
                    r = GetOrderIntegral(order);
                }
                else
                {
                    ResponseWrite("<script>history.go(-1);</script>");
                    return;
                }
            }
            Entity.UserIntegralInfo integral = new Entity.UserIntegralInfo();
            integral.CreateDate = createDate;
            integral.IP = GetClientIp();
            integral.TradeType = trn_type;
            integral.FromType = intFrom;
            integral.Description = description;
            integral.AdminId = GetAdminId();
            // Only the value 1 marks the entry as confirmed; a missing or other value gives false.
            integral.IsConfirm = (IsValid == 1 ? true : false);
            integral.AdminName = GetAdminName();
            integral.Integral = r;
            integral.UserId = user.UserId;
            AddUserIntegral(integral, GetSiteId());
            // An Id of zero or less after the insert counts as a failed save, so the user's totals
            // are left unchanged.
            if (integral.Id <= 0)
            {
                ResponseWrite("<script>history.go(-1);</script>");
                return;
            }
            // Type 1 adds the points; type 2 subtracts them and also adds them to the used total.
            // For example, with 500 points and an order worth 120, type 2 leaves 380 points and
            // raises the used points by 120.
            if (trn_type == 1)
            {
                user.Integral = user.Integral + integral.Integral;
                UpdateUser(user);
            }
            else if (trn_type == 2)
            {
                user.Integral = user.Integral - integral.Integral;
                user.UsedIntegral = user.UsedIntegral + integral.Integral;
                UpdateUser(user);
            }
            ResponseWrite("<script>history.go(-1);</script>");
        }

        /// <summary>
        /// Records a money entry for the user and applies it to the user's balance, and also stores
        /// the points value of any given order on the record without changing the user's points.
        /// </summary>
        void SaveUserConsume(HttpContext e)
        {
            CheckPower("user_consume");
            string username = (string)GetRequest("username");
            float tradeMoney = GetRequestFloat("money", 0f);
            int intFrom = GetRequestInt("act");
            string setTime = (string)GetRequest("settime");
            int trn_type = GetRequestInt("trn_type");
            DateTime createDate = ToDateTime(GetRequest("date"));
            int IsValid = GetRequestInt("isvalid");
            string ord_id = (string)GetRequest("ord_id");
            string description = (string)GetRequest("desc");
            if (trn_type != 1 && trn_type != 2)
            {
                trn_type = 1;
            }
            Entity.UserInfo user = (Entity.UserInfo)GetUser(username, GetSiteId());
            if (user == null)
            {
                ResponseWrite("<script>history.go(-1);</script>");
                return;
            }
            // Rejects zero, negative or unparsed amounts, given the 0 default passed to
            // GetRequestFloat.
            if (tradeMoney <= 0)
            {
                ResponseWrite("<script>history.go(-1);</script>");
                return;
            }
            // The source type must be in the range 1 to 4 inclusive.
            if (intFrom < 1 || intFrom > 4)
            {
                ResponseWrite("<script>history.go(-1);</script>");
                return;
            }
            int r = 0;
            if (!string.IsNullOrEmpty(ord_id))
            {
                Entity.OrderInfo order = (Entity.OrderInfo)GetOrder(ord_id);
                if (order != null)
                {
                    r = GetOrderIntegral(order);
                }
                else
                {
                    ResponseWrite("<script>history.go(-1);</script>");
                    return;
                }
            }
            Entity.UserConsumeInfo trade = new Entity.UserConsumeInfo();
            trade.CreateDate = createDate;
            trade.IP = GetClientIp();
            trade.TradeType = trn_type;
            trade.Money = tradeMoney;
            trade.FromType = intFrom;
            trade.SetTime = setTime;
            trade.Description = description;
            trade.AdminId = GetAdminId();
            trade.IsConfirm = (IsValid == 1 ? true : false);
            trade.AdminName = GetAdminName();
            trade.Integral = r;
            trade.UserId = user.UserId;
            AddUserConsume(trade, GetSiteId());
            if (trade.Id <= 0)
            {
                ResponseWrite("<script>history.go(-1);</script>");
                return;
            }
            // Type 1 credits the amount to the balance; type 2 debits it and adds it to the used
            // money total, so a balance of 200 with a type 2 amount of 50 becomes 150.
            if (trn_type == 1)
            {
                user.Money = user.Money + trade.Money;
                UpdateUser(user);
            }
            else if (trn_type == 2)
            {
                user.Money = user.Money - trade.Money;
                user.UsedMoney = user.UsedMoney + trade.Money;
                UpdateUser(user);
            }
            ResponseWrite("<script>history.go(-1);</script>");
        }

        /// <summary>
        /// Deletes either one points log entry or a list of them; this overload takes the request
        /// context, while the call below resolves to the overload with an int and two strings.
        /// </summary>
        void DeleteIntegralLog(HttpContext e)
        {
            CheckPower("integral_log");
            int id = GetRequestInt("Id");
            string ids = (string)GetRequest("ids");
            // A positive single Id takes priority, and the ids list is used only when no Id is
            // given and the list passes IsIdList; if neither holds, nothing is deleted.
            if (id > 0)
            {
                DeleteIntegralLog(id, GetAdminName(), GetAdminName());
            }
            else if (IsIdList(ids))
            {
                DeleteIntegralLogs(ids, GetAdminName(), GetAdminName());
            }
            ResponseWrite("<script>history.go(-1);</script>");
        }

        /// <summary>
        /// Follows the same single-or-list pattern for consume log entries, scoped by site id.
        /// </summary>
        void DeleteConsumeLog(HttpContext e)
        {
            CheckPower("consume_log");
            int id = GetRequestInt("Id");
            string ids = (string)GetRequest("ids");
            if (id > 0)
            {
                DeleteConsumeLog(id, GetSiteId(), GetAdminName());
            }
            else if (IsIdList(ids))
            {
                DeleteConsumeLogs(ids, GetSiteId(), GetAdminName());
            }
            ResponseWrite("<script>history.go(-1);</script>");
        }

        /// <summary>
        /// Follows the same single-or-list pattern for recharge log entries, scoped by site id.
        /// </summary>
        void DeleteRechargeLog(HttpContext e)
        {
            CheckPower("recharge_log");
            int id = GetRequestInt("Id");
            string ids = (string)GetRequest("ids");
            if (id > 0)
            {
                DeleteRechargeLog(id, GetSiteId(), GetAdminName());
            }
            else if (IsIdList(ids))
            {
                DeleteRechargeLogs(ids, GetSiteId(), GetAdminName());
            }
            ResponseWrite("<script>history.go(-1);</script>");
        }

        /// <summary>
        /// Follows the same single-or-list pattern for cash log entries, scoped by site id.
        /// </summary>
        void DeleteCashLog(HttpContext e)
        {
            CheckPower("cash_log");
            int id = GetRequestInt("Id");
            string ids = (string)GetRequest("ids");
            if (id > 0)
            {
                DeleteCashLog(id, GetSiteId(), GetAdminName());
            }
            else if (IsIdList(ids))
            {
                DeleteCashLogs(ids, GetSiteId(), GetAdminName());
            }
            ResponseWrite("<script>history.go(-1);</script>");
        }
    }
}
