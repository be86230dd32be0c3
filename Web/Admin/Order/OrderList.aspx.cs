/*
 * Lists one page of the current web group's orders in the admin area, filtered by optional
 * query-string criteria. Page_Init runs the "order_list" permission check before Page_Load builds
 * a SQL WHERE fragment from the request values. The same values are echoed back as hidden inputs
 * for client script, and an option list of every order status is rendered. The fragment is then
 * used twice, first for the total count and then for the page of rows bound to the repeater, and
 * the pager renders the page links.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Entity;
using System.Collections.Generic;
using System.Text;
namespace Web.Admin.Order
{
    public class OrderList : ManageBasePage
    {
        protected Literal litFormIsSearch;
        protected Literal litPage;
        protected Repeater replist;
        protected void Page_Init(object sender, EventArgs e) { CheckPower("order_list"); }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every search starts with the web-group clause, so each later criterion can simply be
            // appended with " and ".
            string strSearch = " WebGroup_Id=" + ManageBasePage.Get_WebGroupId() + " ";
            // The free-text key and name are cut to at most 100 characters before use.
            string key = Utils.CutString(CMSRequest.GetString("key"), 0, 100);
            string name = Utils.CutString(CMSRequest.GetString("name"), 0, 100);
            string id = CMSRequest.GetString("id");
            string isPay = CMSRequest.GetString("ispay");
            string isSend = CMSRequest.GetString("issend");
            string f_date = CMSRequest.GetString("f_date");
            string l_date = CMSRequest.GetString("l_date");
            string status = CMSRequest.GetString("status");
            bool IsSearch = false;

            List<string> list = new List<string>();
            // One option per status enum value: the value is the enum's integer, and the text is
            // the StatusName of a temporary OrderInfo that has only Status set.
            foreach (OrderStatusEnum o in Enum.GetValues(typeof(OrderStatusEnum)))
            {
                list.Add("<option value=\"" + (int)o + "\">" + new OrderInfo { Status = (int)o }.StatusName + "</option>"); 
            }

            if (!Utils.StrIsNullOrEmpty(key))
            {
                // Single quotes are doubled so the value stays inside the SQL literal, e.g. O'Neil
                // becomes O''Neil.
                strSearch += " and NO like '%" + key.Replace("'", "''") + "%'";
                IsSearch = true;
            }
            if (!Utils.StrIsNullOrEmpty(name))
            {
                strSearch += " and UserName like '%" + name.Replace("'", "''") + "%'";
                IsSearch = true;
            }
            // The id is appended unquoted and only when it passes IsInt; otherwise it is ignored.
            if (!Utils.StrIsNullOrEmpty(id) && Utils.IsInt(id))
            {
                strSearch += " and ID=" + id + " ";
                IsSearch = true;
            }
            // Only "", "1" or "0" are accepted, and anything else becomes "" so no IsPay filter is
            // added. On an "access" database, 1 or 0 is swapped for the provider's true or false
            // literal; other databases keep the raw digit.
            if (!Utils.InArray(isPay, new string[] { "", "1", "0" }))
            {
                isPay = "";
            }
            else if (isPay == "1")
            {
                if (Config.BaseConfig.GetDbType == "access")
                    isPay = Data.DbHelper.Provider.SqlTrue();
            }
            else if (isPay == "0")
            {
                if (Config.BaseConfig.GetDbType == "access")
                    isPay = Data.DbHelper.Provider.SqlFalse();
            }
            // An empty isPay means the caller chose no payment filter.
            if (!Utils.StrIsNullOrEmpty(isPay))
            {
                strSearch += " and IsPay=" + isPay;
                IsSearch = true;
            }
            // Same normalisation as isPay, applied to the shipped flag.
            if (!Utils.InArray(isSend, new string[] { "", "1", "0" }))
            {
                isSend = "";
            }
            else if (isSend == "1")
            {
                if (Config.BaseConfig.GetDbType == "access")
                    isSend = Data.DbHelper.Provider.SqlTrue();
            }
            else if (isSend == "0")
            {
                if (Config.BaseConfig.GetDbType == "access")
                    isSend = Data.DbHelper.Provider.SqlFalse();
            }
            if (!Utils.StrIsNullOrEmpty(isSend))
            {
                strSearch += " and IsSend=" + isSend;
                IsSearch = true;
            }
            // A date bound is added only when it parses as a date, and both bounds are inclusive.
            if (Utils.IsDateTime(f_date))
            {
                strSearch += " and Addtime>='" + f_date + "'";
                IsSearch = true;
            }
            if (Utils.IsDateTime(l_date))
            {
                strSearch += " and Addtime<='" + l_date + "'";
                IsSearch = true;
            }
            if (Utils.IsInt(status))
            {
                strSearch += " and Status=" + status;
                IsSearch = true;
            }
            // The IsSearch marker is assigned only when at least one criterion was applied; the
            // next statement appends the remaining fields after it.
            if (IsSearch)
            {
                litFormIsSearch.Text = "<input type=\"hidden\" id=\"IsSearch\" value=\"1\" />";
            }
            // Hidden fields carry the current criteria back to the browser, and the status options
            // sit in a hidden select for script to read.
            litFormIsSearch.Text = litFormIsSearch.Text
                + "<input type=\"hidden\" id=\"search_key\" value=\"" + HttpUtility.HtmlEncode(key)
                + "\" /><input type=\"hidden\" id=\"search_name\" value=\"" + HttpUtility.HtmlEncode(name)
                + "\" /><input type=\"hidden\" id=\"search_id\" value=\"" + HttpUtility.HtmlEncode(id)
                + "\" /><input type=\"hidden\" id=\"search_ispay\" value=\"" + isPay
                + "\" /><input type=\"hidden\" id=\"search_issend\" value=\"" + isSend
                + "\" /><input type=\"hidden\" id=\"search_f_date\" value=\"" + HttpUtility.HtmlEncode(f_date)
                + "\" /><input type=\"hidden\" id=\"search_l_date\" value=\"" + HttpUtility.HtmlEncode(l_date)
                + "\" /><select id=\"search_status\" style=\"display:none\">" + Utils.ConvertArrayToString(list.ToArray(), "")
                + "</select>";
            // With no sort column supplied, the newest orders come first (Addtime desc).
            if (Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                GetOrderBy = "Addtime";
                GetOrderSort = "desc";
            }
            // The count must be set first because the paged query is given pager.Itemcount along
            // with the page size and page number.
            pager.Itemcount = Data.Order.Order_SearchCount(strSearch);
            IList<OrderInfo> modellist = Data.Order.Order_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strSearch, GetOrderBy, GetOrderSort);
            replist.DataSource = modellist;
            replist.DataBind();
            litPage.Text = pager.AdminPageList;
        }
        /// <summary>
        /// Maps a status enum name to its Chinese display label; an unknown name, or null, falls
        /// through to the default and yields "".
        /// </summary>
        protected string GetStatusStr(string str)
        {
            switch (str)
            {
                case "WaitPay":
                    return "待付款";
                case "Paid":
                    return "已付款";
                case "PayFailed":
                    return "在线支付失败";
                case "Stocking":
                    return "备货中";
                case "Shipped":
                    return "已发货";
                case "Divided":
                    return "已分仓";
                case "DividedShipped":
                    return "分仓发货";
                case "Received":
                    return "已收货";
                case "Exchange":
                    return "换货(补货)";
                case "Returned":
                    return "退货";
                case "Invalid":
                    return "无效订单";
                case "CashOnDelivery":
                    return "货到付款";
                case "Finished":
                    return "完成";
                case "RestaurantRelease":
                    return "餐厅放货";
                default:
                    return "";
            }
        }
    }
}
