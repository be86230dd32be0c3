/*
 * Lists the send records of the current web group on an admin page, filtered by optional
 * query-string values. Page_Init checks the "TheUserApprove" permission before Page_Load runs.
 * Page_Load builds a condition string from the group filter plus one clause for each supplied
 * value. It uses that condition first for a total count for the pager, then for one sorted page of
 * records that it binds to the repeater. It also writes script variables that tell client script
 * whether a filter was applied and what the raw search values were.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Data;
using Entity;

namespace Web.Admin.Order
{
    public class OrderSendList : ManageBasePage
    {
        protected Int32 itemcount;
        protected Literal litFormIsSearch;
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            this.CheckPower("TheUserApprove");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            int groupid = Get_WebGroupId();

            // Starting with "1=1" lets every later filter be appended as " and ..." whatever mix
            // of filters is present.
            String orderHql = " 1=1 and WebGroup_Id=" + groupid;

            // Text filters are cut to 100 characters. Single quotes are doubled before embedding,
            // so O'Neil becomes O''Neil inside the quoted LIKE pattern.
            String name = Utils.CutString(CMSRequest.GetString("name"), 0, 100);
            String wp = Utils.CutString(CMSRequest.GetString("wp"), 0, 100);
            String logistics = Utils.CutString(CMSRequest.GetString("logistics"), 0, 100);
            String receiver = Utils.CutString(CMSRequest.GetString("receiver"), 0, 100);
            String startTime = CMSRequest.GetString("startTime");
            String endTime = CMSRequest.GetString("endTime");

            Boolean IsSearch = false;

            if (!Utils.StrIsNullOrEmpty(wp))
            {
                orderHql += " and Order_No like '%" + wp.Replace("'", "''") + "%' ";
                IsSearch = true;
            }
            if (!Utils.StrIsNullOrEmpty(name))
            {
                orderHql += " and AdminUserName like '%" + name.Replace("'", "''") + "%' ";
                IsSearch = true;
            }
            if (!Utils.StrIsNullOrEmpty(logistics))
            {
                orderHql += " and SendNo like '%" + logistics.Replace("'", "''") + "%' ";
                IsSearch = true;
            }
            if (!Utils.StrIsNullOrEmpty(receiver))
            {
                orderHql += " and SendContent like '%" + receiver.Replace("'", "''") + "%' ";
                IsSearch = true;
            }

            // Dates are embedded only when Utils.IsDateTime accepts them. Both bounds are
            // inclusive.
            if (Utils.IsDateTime(startTime))//起始日期
            {
                orderHql += " and (SendTime>='" + startTime + "')";
                IsSearch = true;
            }

            if (Utils.IsDateTime(endTime))//截止日期
            {
                orderHql += " and (SendTime<='" + endTime + "')";
                IsSearch = true;
            }

            if (IsSearch)
            {
                litFormIsSearch.Text = "<script>var IsSearch = true;</script>";
            }
            // The six raw values are joined with '^' in a fixed order. Empty ones leave adjacent
            // carets, so only wp "A1" gives "A1^^^^^".
            litFormIsSearch.Text = litFormIsSearch.Text + "<script>var SearchStr = \"" + HttpUtility.JavaScriptStringEncode(wp + "^" + name + "^" + logistics + "^" + receiver + "^" + startTime + "^" + endTime) + "\";</script>";

            // With no requested sort, the newest IDs come first.
            if (Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                GetOrderBy = "ID";
                GetOrderSort = "DESC";
            }

            // The count uses the same condition and is passed into the page query with the page
            // size and number.
            pager.Itemcount = Data.Order_SendInfo.Order_SendInfo_SearchCount(orderHql);

            IList<Order_SendInfoInfo> wp_SendInfo_IList = Data.Order_SendInfo.Order_SendInfo_Search_IList(this.pager.Itemcount, this.pager.Pagesize, pager.Pageno, orderHql, GetOrderBy, GetOrderSort);
            // This holds the rows on the current page, not the total.
            itemcount = wp_SendInfo_IList.Count;

            replist.DataSource = wp_SendInfo_IList;
            this.replist.DataBind();

            litPage.Text = pager.AdminPageList;
        }
    }
}
