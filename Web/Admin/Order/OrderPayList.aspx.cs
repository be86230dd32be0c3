/*
 * Admin page that lists payment records, narrowed by optional request values. Page_Init checks a
 * permission before Page_Load builds a where clause, starting from the current web group's ID.
 * Page_Load then counts the matching rows for the pager, fetches one page of them and binds it to
 * the repeater. It also writes script telling the client form whether a search is active and which
 * values were used.
 */
using System;
using System.Data;
using Common;
using Entity;
using Plugin;
using System.Collections.Generic;
using System.Text;
using System.Web;
namespace Web.Admin.Order
{
    public partial class OrderPayList : ManageBasePage
    {
        /// <summary>
        /// Number of rows on the current page, not the total, which goes to pager.Itemcount.
        /// </summary>
        protected int itemcount;
        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("orderpay_m");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string strItemCreate = "WebGroup_Id=" + ManageBasePage.Get_WebGroupId();
            string name = Utils.CutString(CMSRequest.GetString("Name"), 0, 100);
            string keyword = Utils.CutString(CMSRequest.GetString("OrderID"), 0, 100);
            string parameter = Utils.CutString(CMSRequest.GetString("parameter"), 0, 100);
            string datecreate = CMSRequest.GetString("datecreate");
            string datecreate2 = CMSRequest.GetString("datecreate2");
            bool isS = false;
            // Each non-empty filter appends an "and" clause, with single quotes doubled so the
            // value stays inside the SQL literal, e.g. O'Brien becomes O''Brien.
            if (!Utils.StrIsNullOrEmpty(keyword))
            {
                strItemCreate = strItemCreate + " and Order_No='" + keyword.Replace("'", "''") + "'";
                isS = true;
            }
            if (!Utils.StrIsNullOrEmpty(name))
            {
                strItemCreate = strItemCreate + " and PayType like '%" + name.Replace("'", "''") + "%'";
                isS = true;
            }
            if (!Utils.StrIsNullOrEmpty(parameter))
            {
                strItemCreate = strItemCreate + " and PayContent like '%" + parameter.Replace("'", "''") + "%'";
                isS = true;
            }
            // A date bound is added only when the text parses as a date; both comparisons are
            // strict, so a payment at exactly that time is left out.
            if (Utils.IsDateTime(datecreate))
            {
                strItemCreate = strItemCreate + " and PayTime>'" + datecreate + "'";
                isS = true;
            }
            if (Utils.IsDateTime(datecreate2))
            {
                strItemCreate = strItemCreate + " and PayTime<'" + datecreate2 + "'";
                isS = true;
            }
             
            if (isS)
            {
                litFormIsSearch.Text = "<script language=\"javascript\">formIsSearch=true;</script>";
            }
            // The five values are joined with ^ in this fixed order, so order number A1 alone
            // gives "A1^^^^".
            litFormIsSearch.Text = litFormIsSearch.Text + "<script language=\"javascript\">formGetStr=\"" + HttpUtility.JavaScriptStringEncode(keyword + "^" + name + "^" + parameter + "^" + datecreate + "^" + datecreate2) + "\";</script>";
            // With no requested sort, the newest IDs come first.
            if (Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                GetOrderBy = "ID";
                GetOrderSort = "desc";
            }
            // The count is set first because it is passed into the page query and drives the page
            // links.
            pager.Itemcount = Data.Order_PayInfo.Order_PayInfo_SearchCount(strItemCreate);
            IList<Order_PayInfoInfo> mymodel = Data.Order_PayInfo.Order_PayInfo_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strItemCreate, GetOrderBy, GetOrderSort);
            itemcount = mymodel.Count;
            replist.DataSource = mymodel;
            replist.DataBind();
            litPage.Text = pager.AdminPageList;
        }
    }
}
