/*
 * Lists the delivery methods of the current web group in a paged admin repeater and lets an admin
 * reorder them. On the first request, Page_Load runs any query-string action (sort, up or down),
 * which moves one entry through Order_SendType_MoveSort and then reports success with the
 * referring page; it then fills the repeater. The itemcount field is set just before binding, so
 * replist_ItemDataBound can disable the up button on a page's first row and the down button on its
 * last row. Row buttons post back to replist_ItemCommand, which moves one entry a single step.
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
using System.Collections.Generic;
using Common;
using Entity;
using Data;

namespace Web.Admin.Order
{
    public partial class OrderSendTypeList : ManageBasePage
    {
        /// <summary>
        /// Holds the number of rows on the current page, not the overall total; it must be set
        /// before DataBind because ItemDataBound reads it.
        /// </summary>
        protected int itemcount;
        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs during Init so the permission check comes before any load-time action or data
            // binding.
            CheckPower("SendType");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Query-string actions are handled only on the first request; row-button postbacks go
            // to replist_ItemCommand instead.
            if (IsPostBack) return;

            int id = CMSRequest.GetInt("id");
            string action = CMSRequest.GetString("action");
            //排序移动
            if (action == "sort")
            {
                int num = CMSRequest.GetInt("num");
                if (id < 1 || num < 1)
                {
                    PrintError("参数无效，请选择要移动的配送方式！", true);
                }
                // The last argument is true only when ismovesort is exactly "0"; any other value,
                // including a missing one, passes false.
                Order_SendType.Order_SendType_MoveSort(id, num, Get_LanguageId(), CMSRequest.GetString("ismovesort") == "0");
                string referrer = CMSRequest.GetUrlReferrer();
                PrintOk("操作成功！", referrer ?? "", false);
            }
            //上下移动
            else if (action == "up")
            {
                int num = CMSRequest.GetInt("num");
                if (id < 1 || num < 1)
                {
                    PrintError("参数无效，请选择要移动的配送方式！", true);
                }
                // When the order is anything but lowercase "asc" (the default "Desc", for
                // example), rows appear in reverse of their sort values, so the requested
                // direction is swapped.
                if (GetOrderSort != "asc")
                {
                    Order_SendType.Order_SendType_MoveSort(id, "down", num, Get_LanguageId());
                }
                else
                {
                    Order_SendType.Order_SendType_MoveSort(id, action, num, Get_LanguageId());
                }
                string referrer = CMSRequest.GetUrlReferrer();
                PrintOk("操作成功！", referrer ?? "", false);
            }
            else if (action == "down")
            {
                int num = CMSRequest.GetInt("num");
                if (id < 1 || num < 1)
                {
                    PrintError("参数无效，请选择要移动的配送方式！", true);
                }
                if (GetOrderSort != "asc")
                {
                    Order_SendType.Order_SendType_MoveSort(id, "up", num, Get_LanguageId());
                }
                else
                {
                    Order_SendType.Order_SendType_MoveSort(id, action, num, Get_LanguageId());
                }
                string referrer = CMSRequest.GetUrlReferrer();
                PrintOk("操作成功！", referrer ?? "", false);
            }

            // With no order chosen, the list is sorted by Order_ID descending, so the direction
            // swaps above and in ItemCommand take effect.
            if (Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                GetOrderBy = "Order_ID";
                GetOrderSort = "Desc";
            }
            string where = "WebGroup_Id=" + Get_WebGroupId();
            // The total count is fetched first so that the paged query and the pager links can use
            // it.
            pager.Itemcount = Order_SendType.Order_SendType_SearchCount(where);
            IList<Order_SendTypeInfo> list = Order_SendType.Order_SendType_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, GetOrderBy, GetOrderSort);
            itemcount = list.Count;
            replist.DataSource = list;
            replist.DataBind();
            litPage.Text = pager.AdminPageList;
        }

        protected void replist_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // Any other command name returns at once, with no move and no message.
            if (e.CommandName != "up" && e.CommandName != "down") return;

            int id = Utils.ObjectToInt(e.CommandArgument);
            Order_SendTypeInfo modelInfo = Order_SendType.Order_SendType_GetModel(id);
            if (modelInfo != null)
            {
                // This is the same swap as in Page_Load: in a view that isn't ascending, the
                // on-screen "up" becomes "down" in sort value, and the reverse.
                if (GetOrderSort != "asc")
                {
                    if (e.CommandName.ToLower() == "up")
                    {
                        Order_SendType.Order_SendType_MoveSort(id, "down", Get_LanguageId());
                    }
                    else
                    {
                        Order_SendType.Order_SendType_MoveSort(id, "up", Get_LanguageId());
                    }
                }
                else
                {
                    Order_SendType.Order_SendType_MoveSort(id, e.CommandName.ToLower(), Get_LanguageId());
                }
            }
            string referrer = CMSRequest.GetUrlReferrer();
            PrintOk("操作成功！", referrer ?? "", false);
        }

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows carry the SortUp and SortDown buttons, so header, footer and
            // separator items are skipped.
            if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
            {
                return;
            }

            LinkButton linkbutton = (LinkButton)e.Item.FindControl("SortUp");
            if (e.Item.ItemIndex == 0)
            {
                linkbutton.CssClass = "ItemTop";
                linkbutton.Enabled = false;
            }
            else
            {
                linkbutton.CssClass = "ItemPrev";
                linkbutton.Enabled = true;
                linkbutton.ToolTip = "Order_SendType_Sort_Explain";
            }

            linkbutton = (LinkButton)e.Item.FindControl("SortDown");
            // With itemcount 10, rows 0 to 8 get an enabled ItemNext button and row 9 gets the
            // disabled ItemBottom style; this check is per page, even when more pages follow.
            if (e.Item.ItemIndex >= itemcount - 1)
            {
                linkbutton.CssClass = "ItemBottom";
                linkbutton.Enabled = false;
            }
            else
            {
                linkbutton.CssClass = "ItemNext";
                linkbutton.Enabled = true;
                linkbutton.ToolTip = "ItemNextOrFinal";
            }
        }
    }
}
