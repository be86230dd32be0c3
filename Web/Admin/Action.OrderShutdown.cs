/*
 * Handles admin actions on this partial Action class: closing and voiding orders, and adding or
 * removing an admin's quick-menu entries. Each handler reads request values with Global.Fetch and
 * reports messages with Global.Put. The order handlers check a power name, parse the id, load the
 * order, and require the current admin to be its creator. They then gate on the status code from
 * Order.GetStaByOrderId before writing a note, setting the new status and saving the order. The
 * quick-menu handlers edit one string on the admin record, a '|'-separated list of 'name,url'
 * entries, and save it with AdminUser.Update.
 */
using System;
using System.Web;
using Entity;
using System.Collections;
using ZALRERIX;
using System.Security.Cryptography;

namespace Web.Admin
{
    public partial class Action : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// 关闭订单
        /// </summary>
        private void ShutdownOrder(HttpContext context)
        {
            AdminLogin.CheckPower("OrderShutdown");
            // Any parsed id below 1 is reported as invalid, so zero from an unparsable or missing
            // value falls in that case too.
            int id = ConvFunc.StrToInt(Global.Fetch("id"));
            if (id < 1)
            {
                Global.Put("无效编号！");
            }
            OrderInfo order = Order.GetOneByOrderId(id);
            if (order == null)
            {
                Global.Put("不存在的编号！");
            }
            // Only the admin recorded in CreateBy may act on the order; this compares that field
            // against the session admin's ID.
            if (order.CreateBy != Global.CurrentAdmin.ID)
            {
                Global.Put("您无权处理该订单！");
            }
            // The status is re-read by OrderId rather than taken from the loaded order. Codes 0,
            // 1, 80 and 81 pass silently, 99 is reported as already closed, and any other code as
            // not closable.
            int sta = Order.GetStaByOrderId(order.OrderId);
            switch (sta)
            {
                case 0:
                case 1:
                case 80:
                case 81:
                    break;
                case 99:
                    Global.Put("该订单已关闭！");
                    break;
                default:
                    Global.Put("该订单当前状态不能关闭！");
                    break;
            }
            // WriteNote takes the order by ref, so the note lands on the same object that
            // UpdateOrder saves after the status is written.
            Order.WriteNote(ref order, "关闭订单");
            Order.UpdateStaByOrderId(order, OrderSta.Shutdown);
            Order.UpdateOrder(order);
            Global.Put("操作成功！");
        }

        /// <summary>
        /// 作废订单
        /// </summary>
        private void AbandonOrder(HttpContext context)
        {
            AdminLogin.CheckPower("OrderAbandon");
            int id = ConvFunc.StrToInt(Global.Fetch("id"));
            if (id < 1)
            {
                Global.Put("无效编号！");
            }
            OrderInfo order = Order.GetOneByOrderId(id);
            if (order == null)
            {
                Global.Put("不存在的编号！");
            }
            if (order.CreateBy != Global.CurrentAdmin.ID)
            {
                Global.Put("您无权处理该订单！");
            }
            int sta = Order.GetStaByOrderId(order.OrderId);
            // The accepted set differs from closing: 0, 1, 4 and 81 pass, 5 is reported as already
            // voided, and 99 as already closed.
            switch (sta)
            {
                case 0:
                case 1:
                case 4:
                case 81:
                    break;
                case 5:
                    Global.Put("该订单已作废！");
                    break;
                case 99:
                    Global.Put("该订单已关闭！");
                    break;
                default:
                    Global.Put("该订单当前状态不能作废！");
                    break;
            }
            // The order changes only when IsBelongToSee and CanAbandon both pass. When
            // IsBelongToSee fails and CanAbandon also fails, no branch reports anything and the
            // success message follows.
            if (AdminLogin.IsBelongToSee(order))
            {
                if (Order.CanAbandon(order))
                {
                    Order.WriteNote(ref order, "作废订单");
                    Order.UpdateStaByOrderId(order, OrderSta.Abandon);
                    Order.UpdateOrder(order);
                }
                else
                {
                    Global.Put("该订单不能作废！");
                }
            }
            else if (Order.CanAbandon(order))
            {
                Global.Put("您无权操作该订单！");
            }
            Global.Put("操作成功！");
        }

        /// <summary>
        /// 添加快捷菜单
        /// </summary>
        private void AddQuickMenu(HttpContext context)
        {
            string name = Global.Fetch("name");
            string url = Global.Fetch("url");
            AdminUserInfo admin = AdminUser.GetOneById(Global.CurrentAdmin.ID);
            if (admin == null)
            {
                Global.Put("请先登录系统!");
            }
            bool exists = false;
            // Splitting on '|' gives 'name,url' entries; an entry counts only if it has at least
            // two comma parts, and names are compared exactly.
            string[] items = admin.QuickMenu.Trim().Split('|');
            foreach (string item in items)
            {
                string[] parts = item.Split(',');
                if (parts.Length > 1 && parts[0] == name)
                {
                    exists = true;
                    break;
                }
            }
            if (!exists)
            {
                admin.QuickMenu = admin.QuickMenu + "|" + name + "," + url;
                // Trim('|') drops the leading separator left when the menu was empty: "" becomes
                // "|Home,/a", then "Home,/a".
                admin.QuickMenu = admin.QuickMenu.Trim('|').Trim();
                AdminUser.Update(admin);
            }
            Global.Put("操作成功！");
        }

        /// <summary>
        /// 删除快捷菜单
        /// </summary>
        private void RemoveQuickMenu(HttpContext context)
        {
            string name = Global.Fetch("name");
            AdminUserInfo admin = AdminUser.GetOneById(Global.CurrentAdmin.ID);
            if (admin == null)
            {
                Global.Put("请先登录系统!");
            }
            ArrayList list = new ArrayList();
            string[] items = admin.QuickMenu.Trim().Split('|');
            foreach (string item in items)
            {
                string[] parts = item.Split(',');
                // Entries without a comma are dropped on rewrite as well as the named one; for
                // example "A,/a|B,/b" with name "A" becomes "B,/b".
                if (parts.Length > 1 && parts[0] != name)
                {
                    list.Add(item);
                }
            }
            admin.QuickMenu = string.Join("|", list.ToArray());
            AdminUser.Update(admin);
            Global.Put("操作成功！");
        }
    }
}
