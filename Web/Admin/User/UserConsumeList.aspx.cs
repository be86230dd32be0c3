/*
 * Shows an admin a paged list of consumption records for the current web group, with an optional
 * filter by username from the query string. Page_Init runs the "consume_log" power check before
 * Page_Load builds a filter, counts the matching rows, fetches one page and binds it to the
 * repeater. For each data row, replist_ItemDataBound then looks up the user and the order and
 * turns the numeric codes into display text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Data;

namespace Web.Admin.User
{
    public partial class UserConsumeList : ManageBasePage
    {
        /// <summary>
        /// 初始化
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // Page_Init runs before Page_Load, so this check comes before any records are queried.
            CheckPower("consume_log");
        }
        
        /// <summary>
        /// 页初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Data is loaded and bound only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                // If no sort order was given, the list falls back to ID descending, newest IDs
                // first.
                if (Utils.StrIsNullOrEmpty(GetOrderBy)) { GetOrderBy = "ID"; GetOrderSort = "DESC"; }
                // Every query is limited to the current web group; the clauses below are appended
                // to this filter with "and".
                string cmdText = "WebGroup_Id=" + Get_WebGroupId();
                Entity.UserInfo user = Data.User.User_GetModel(CMSRequest.GetString("username"), Get_WebGroupId());
                // A username that matches no user in this group still adds a filter: "abc" not
                // found gives " and User_ID=0". An empty username adds nothing.
                if (CMSRequest.GetString("username") != "") cmdText += " and User_ID=" + (user == null ? 0 : user.ID);
                // The total count is fetched first because the page query below needs Itemcount
                // together with Pagesize and Pageno.
                pager.Itemcount = Data.UserConsume.UserConsume_SearchCount(cmdText);
                IList<Entity.UserConsumeInfo> modelList = Data.UserConsume.UserConsume_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, cmdText, GetOrderBy, GetOrderSort);
                replist.DataSource = modelList;
                replist.DataBind();
                //记录总数，当前页，总页数，页码列表
                this.litPage.Text = pager.AdminPageList;
            }
        }

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows are handled; header, footer and separator items have no DataItem to
            // cast.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                Entity.UserConsumeInfo model = (Entity.UserConsumeInfo)e.Item.DataItem;
                Literal lblBusinessKey = (Literal)e.Item.FindControl("lblBusinessKey");
                // 用户信息
                if (model.User_ID > 0)
                {
                    // This runs once per row, so each row on the page costs one user query.
                    Entity.UserInfo user = Data.User.User_GetModel(model.User_ID);
                    if (user != null)
                    {
                        lblBusinessKey.Text = user.UserName;
                    }
                    else
                    {
                        lblBusinessKey.Text = "未知";
                    }
                }
                else
                {
                    // Any User_ID of zero or below is shown as the system.
                    lblBusinessKey.Text = "系统";
                }
                Literal lblBusinessType = (Literal)e.Item.FindControl("lblBusinessType");
                if (model.OrderID > 0)
                {
                    // 订单信息
                    Entity.OrderInfo order = Data.Order.Order_GetModel(model.OrderID);
                    if (order != null)
                    {
                        lblBusinessType.Text = order.NO;
                    }
                    else
                    {
                        lblBusinessType.Text = "订单不存在";
                    }
                }
                else
                {
                    // Records with no order ID (zero or below) show an empty order column.
                    lblBusinessType.Text = "";
                }

                Literal lblConsumeType = (Literal)e.Item.FindControl("lblConsumeType");
                if (model.IsConsume)
                {
                    lblConsumeType.Text = "扣减";
                    
                }
                else
                {
                    lblConsumeType.Text = "收入";
                }
                Literal lblConsumeStatus = (Literal)e.Item.FindControl("lblConsumeStatus");
                int Status = model.IncomePayout;
                // Only codes 1 and 2 set text; any other IncomePayout leaves the literal as the
                // markup defines it.
                switch (Status)
                {
                    
                    case 1:
                        lblConsumeStatus.Text = "充值";
                        break;
                    case 2:
                        lblConsumeStatus.Text = "消费";
                        break;
                }
                Literal lblConsumeTime = (Literal)e.Item.FindControl("lblConsumeTime");
                // Despite its name, lblConsumeTime shows the money type here. Codes 1 to 4 are
                // mapped, and other values leave the text unchanged.
                switch (model.MoneyType)
                { 
                    case 1:
                        lblConsumeTime.Text = "人民币";
                        break;
                    case 2:
                        lblConsumeTime.Text = "可用积分";
                        break;
                    case 3:
                        lblConsumeTime.Text = "不可用积分";
                        break;
                    case 4:
                        lblConsumeTime.Text = "其他";
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
