/*
 * Shows an admin page that lists, page by page, the ads of one ad plan for the current web group
 * and language, and lets an operator reorder them. On a first load, Page_Load first handles any
 * reorder request in the query string (action sort, up or down). It then loads the plan named by
 * PlanId, binds a page of ads to the repeater, and writes the pager and the add link.
 * replist_ItemDataBound uses the itemcount field set by Page_Load to grey out move buttons at the
 * list edges, and replist_ItemCommand handles those buttons on postback.
 */
using System;
using System.Web;
using Common;
using Data;
using Entity;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace Web.Admin.Package
{
    public class AdList : ManageBasePage
    {
        /// <summary>
        /// Runs before Page_Load, so the permission check comes before any reorder or listing work.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e) { CheckPower("dtJkX5R6wfayl"); //检查权限 
        }

        protected int id; //栏目ID
        /// <summary>
        /// Number of ads bound on the current page; it is set before DataBind because ItemDataBound
        /// needs it to spot the last row.
        /// </summary>
        protected int itemcount;

        protected Entity.AdPlanInfo adplanmodel = null;

        protected Literal litActionName;
        protected Literal litAdd;
        protected HtmlForm Form1;
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks come from the repeater's move buttons and are handled in
            // replist_ItemCommand, so the query-string actions and the listing are skipped here.
            if (IsPostBack)
            {
                return;
            }

            int adid = CMSRequest.GetInt("adid");
            string action = CMSRequest.GetString("action");

            //排序操作
            if (action == "sort")
            {
                int newsort = CMSRequest.GetInt("newsort");
                if (adid < 1 || newsort < 1)
                {
                    PrintError("参数错误", true);
                }
                // Moves the ad to the absolute position newsort; the last argument is true only
                // when the order query value is exactly "desc".
                Data.Ad.Ad_MoveSort(adid, newsort, Get_LanguageId(), CMSRequest.GetString("order") == "desc");
                string url = CMSRequest.GetUrlReferrer();
                PrintOk("操作成功，<a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">点击返回列表</a>", url ?? "", false);
            }
            else if (action == "up")
            {
                int sort = CMSRequest.GetInt("sort");
                if (adid < 1 || sort < 1)
                {
                    PrintError("参数错误", true);
                }
                // When GetOrderSort is "desc" the direction passed is swapped, so an "up" request
                // calls Ad_MoveSort with "down"; the down branch below mirrors this.
                if (GetOrderSort == "desc")
                {
                    Data.Ad.Ad_MoveSort(adid, "down", sort, Get_LanguageId());
                }
                else
                {
                    Data.Ad.Ad_MoveSort(adid, action, sort, Get_LanguageId());
                }
                string url = CMSRequest.GetUrlReferrer();
                PrintOk("操作成功，<a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">点击返回列表</a>", url ?? "", false);
            }
            else if (action == "down")
            {
                int sort = CMSRequest.GetInt("sort");
                if (adid < 1 || sort < 1)
                {
                    PrintError("参数错误", true);
                }
                if (GetOrderSort == "desc")
                {
                    Data.Ad.Ad_MoveSort(adid, "up", sort, Get_LanguageId());
                }
                else
                {
                    Data.Ad.Ad_MoveSort(adid, action, sort, Get_LanguageId());
                }
                string url = CMSRequest.GetUrlReferrer();
                PrintOk("操作成功，<a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">点击返回列表</a>", url ?? "", false);
            }

            //栏目ID
            id = CMSRequest.GetInt("PlanId");

            adplanmodel = Data.AdPlan.AdPlan_GetModel(id);
            if (adplanmodel == null)
            {
                PrintErrorGoBack("广告位不存在", false);
            }

            //载入列表
            string Condition = " WebGroup_Id=" + Get_WebGroupId() + " AND Language_Id=" + Get_LanguageId() + " AND Plan_id=" + id;
            // The total is kept on the pager, which builds AdminPageList from it, and it is also
            // passed to the search as its first argument.
            pager.Itemcount = Data.Ad.Ad_SearchCount(Condition);
            // The list is always fetched by Order_id ascending, whatever GetOrderSort returns.
            IList<AdInfo> mList = Data.Ad.Ad_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, Condition, "Order_id", "asc");
            replist.DataSource = mList;
            itemcount = mList.Count;
            replist.DataBind();
            litPage.Text = pager.AdminPageList;

            litActionName.Text = "[" + adplanmodel.ADPlanName + "]";

            //添加操作
            litAdd.Text = "<a href=\"AdAdd.aspx?PlanId=" + id + "\"><i class=\"icon_addfolder org\"></i>添加</a>";
        }

        #region 页面操作

        protected void replist_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            //排序操作
            if (e.CommandName == "moveUp" || e.CommandName == "moveDown")
            {
                // The direction comes from the command name: "moveUp" lower-cased is "moveup", and
                // removing "move" leaves "up"; "moveDown" gives "down". The command argument is
                // the ad id.
                Data.Ad.Ad_MoveSort(Utils.ObjectToInt(e.CommandArgument), e.CommandName.ToLower().Replace("move", ""), Get_LanguageId());

                string url = CMSRequest.GetUrlReferrer();

                //刷新页面
                PrintOk("操作成功，<a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">点击返回列表</a>", url ?? "", false);
            }
        }

        #endregion

        #region 列表

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton lb = (LinkButton)e.Item.FindControl("Up");
                // On the first row, Up is disabled only on page 1; on later pages it stays enabled
                // with a tooltip saying it moves to the previous page.
                if (e.Item.ItemIndex == 0)
                {
                    if (pager.Pageno == 1)
                    {
                        lb.CssClass = "gray";
                        lb.Enabled = false;
                    }
                    else
                    {
                        lb.CssClass = "blue";
                        lb.Enabled = true;
                        lb.ToolTip = "移到上一页";
                    }
                }
                else
                {
                    lb.CssClass = "blue";
                    lb.Enabled = true;
                    lb.ToolTip = "上移";
                }

                LinkButton lb1 = (LinkButton)e.Item.FindControl("Down");
                // The last row has index itemcount - 1, e.g. 9 for 10 ads. There, Down is disabled
                // only on the final page; on other pages it moves the ad to the next page.
                if (e.Item.ItemIndex >= itemcount - 1)
                {
                    if (pager.Pageno == pager.Pagecount)
                    {
                        lb1.CssClass = "gray";
                        lb1.Enabled = false;
                    }
                    else
                    {
                        lb1.CssClass = "blue";
                        lb1.Enabled = true;
                        lb1.ToolTip = "移到下一页";
                    }
                }
                else
                {
                    lb1.CssClass = "blue";
                    lb1.Enabled = true;
                    lb1.ToolTip = "下移";
                }
            }
        }

        #endregion
    }
}
