/*
 * Admin page that lists the payment types of the current web group, page by page, and lets an
 * operator reorder them. Page_Init checks the "order_paytype" permission before Page_Load runs. On
 * a first (non-postback) request, a "move" query value of sort, up or down is passed to
 * Order_PayType_MoveSort, and PrintOk then points back to the referrer. After that, the page
 * counts and fetches the current page of rows. The repeater's up/down buttons post back to
 * replist_ItemCommand, and replist_ItemDataBound relies on itemcount having been set in Page_Load
 * before DataBind.
 */
using Common;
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
using Entity;
namespace Web.Admin.Order
{
    public class OrderPayTypeList : ManageBasePage
    {
        /// <summary>
        /// Number of rows on the current page, not the overall total; replist_ItemDataBound reads
        /// it to find the last row.
        /// </summary>
        protected int itemcount;
        protected HtmlForm form1;
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("order_paytype");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int itemid = CMSRequest.GetInt("itemid");
                string move = CMSRequest.GetString("move");

                // The "sort" move sends an explicit target sort value, and the last argument is
                // true only when the query value "fix" is exactly "1".
                if (move == "sort")
                {
                    int sort = CMSRequest.GetInt("sort");
                    if (itemid < 1 || sort < 1)
                    {
                        PrintError("修改失败，请修改后重试！", true);
                    }
                    Data.Order_PayType.Order_PayType_MoveSort(itemid, sort, Get_LanguageId(), CMSRequest.GetString("fix") == "1");
                    string refurl = CMSRequest.GetUrlReferrer();
                    PrintOk("操作成功！<a href=\"" + refurl + "\">返回</a>", refurl, false);
                }
                else if (move == "up")
                {
                    int sort = CMSRequest.GetInt("sort");
                    if (itemid < 1 || sort < 1)
                    {
                        PrintError("修改失败，请修改后重试！", true);
                    }
                    // When the list is shown in descending order, a row that moves up on screen
                    // moves down in stored order, so the direction is swapped before the call.
                    if (GetOrderSort == "desc")
                    {
                        Data.Order_PayType.Order_PayType_MoveSort(itemid, "down", sort, Get_LanguageId());
                    }
                    else
                    {
                        Data.Order_PayType.Order_PayType_MoveSort(itemid, move, sort, Get_LanguageId());
                    }
                    string refurl = CMSRequest.GetUrlReferrer();
                    PrintOk("操作成功！<a href=\"" + refurl + "\">返回</a>", refurl, false);
                }
                else if (move == "down")
                {
                    int sort = CMSRequest.GetInt("sort");
                    if (itemid < 1 || sort < 1)
                    {
                        PrintError("修改失败，请修改后重试！", true);
                    }
                    if (GetOrderSort == "desc")
                    {
                        Data.Order_PayType.Order_PayType_MoveSort(itemid, "up", sort, Get_LanguageId());
                    }
                    else
                    {
                        Data.Order_PayType.Order_PayType_MoveSort(itemid, move, sort, Get_LanguageId());
                    }
                    string refurl = CMSRequest.GetUrlReferrer();
                    PrintOk("操作成功！<a href=\"" + refurl + "\">返回</a>", refurl, false);
                }

                // With no sort field chosen, rows are ordered by Order_ID ascending.
                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    GetOrderBy = "Order_ID";
                    GetOrderSort = "asc";
                }
                // The filter limits both the count and the page query to the current web group;
                // the count is computed first and passed into the page query.
                string strWhere = "WebGroup_Id=" + Get_WebGroupId();
                pager.Itemcount = Data.Order_PayType.Order_PayType_SearchCount(strWhere);
                IList<Entity.Order_PayTypeInfo> list = Data.Order_PayType.Order_PayType_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strWhere, GetOrderBy, GetOrderSort);
                // If there are 25 matching rows and 10 per page, page 3 holds 5 rows, so itemcount
                // is 5 and the row at index 4 gets its down button disabled.
                itemcount = list.Count;
                this.replist.DataSource = list;
                this.replist.DataBind();
                litPage.Text = pager.AdminPageList;
            }
        }
        #region
        protected void replist_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // Command names other than "up" and "down" are ignored; the argument is the row's id.
            if (e.CommandName == "up" || e.CommandName == "down")
            {
                int itemid = Utils.ObjectToInt(e.CommandArgument);
                Order_PayTypeInfo info = Data.Order_PayType.Order_PayType_GetModel(itemid);
                // When no model is found for the id, nothing is moved, but the success message is
                // still printed.
                if (info != null)
                {
                    // Applies the same swap as Page_Load for descending order; this overload of
                    // Order_PayType_MoveSort takes no sort value.
                    if (GetOrderSort == "desc")
                    {
                        if (e.CommandName.ToLower() == "up")
                        {
                            Data.Order_PayType.Order_PayType_MoveSort(itemid, "down", Get_LanguageId());
                        }
                        else
                        {
                            Data.Order_PayType.Order_PayType_MoveSort(itemid, "up", Get_LanguageId());
                        }
                    }
                    else
                    {
                        Data.Order_PayType.Order_PayType_MoveSort(itemid, e.CommandName.ToLower(), Get_LanguageId());
                    }
                }
                string refurl = CMSRequest.GetUrlReferrer();
                PrintOk("操作成功！<a href=\"" + refurl + "\">返回</a>", refurl, false);
            }
        }

        #endregion

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton lbtnup = (LinkButton)e.Item.FindControl("lbtnup");
                // ItemIndex restarts at 0 on every page, so the first row of any page gets a
                // greyed, disabled up button.
                if (e.Item.ItemIndex == 0)
                {
                    lbtnup.CssClass = "preview_grey_03";
                    lbtnup.Enabled = false;
                }
                else
                {
                    lbtnup.CssClass = "preview_06";
                    lbtnup.Enabled = true;
                    lbtnup.ToolTip = "上移";
                }
                LinkButton lbtndown = (LinkButton)e.Item.FindControl("lbtndown");
                // The comparison uses itemcount minus one, so only the last bound row on the page
                // has its down button greyed and disabled.
                if ((e.Item.ItemIndex) >= (this.itemcount - 1))
                {
                    lbtndown.CssClass = "preview_grey_04";
                    lbtndown.Enabled = false;
                }
                else
                {
                    lbtndown.CssClass = "preview_05";
                    lbtndown.Enabled = true;
                    lbtndown.ToolTip = "下移";
                }
            }
        }
    }
}
